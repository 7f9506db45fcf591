namespace WelbeVel.Garage
{
    /// <summary>
    /// the garage shop; the scene names its object "Shop"
    /// </summary>
    public class GarageMenu : ItemSelect<GaragePlayer>
    {
    }
}
