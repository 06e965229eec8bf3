/// <summary>
/// ログインボーナス1日分の表示データ
/// </summary>
public class LoginBonusData
{
    public enum Type
    {
        EventTicket = 0,
        Diamond
    }

    /// <summary>
    /// 何日目か (1～7)
    /// </summary>
    public int day;

    /// <summary>
    /// 受取済み
    /// </summary>
    public bool isGet;

    /// <summary>
    /// 本日分
    /// </summary>
    public bool isCurrent;

    /// <summary>
    /// 報酬の種類
    /// </summary>
    public Type type;
}
