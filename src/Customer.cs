/// <summary>
/// 来店時にハートを案内するお客 (値はお客ID)
/// </summary>
public enum Customer
{
    HappyKitchen = 1,
    Chestnut = 2,
    Floor = 3,
    EssenceKitchen = 8
}
