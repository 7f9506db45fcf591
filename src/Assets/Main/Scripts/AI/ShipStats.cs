namespace WelbeVel.AI
{
    /// <summary>
    /// a tank's saved stats
    /// </summary>
    public class ShipStats
    {
        public bool Unlocked;
    }
}
