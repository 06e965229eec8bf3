/// <summary>
/// ダイアログのボタン構成
/// </summary>
public enum DialogStyle
{
    YesNo = 0,
    NoYes,
    OK,
    Share,
    Events,
    Nothing
}
