using WelbeVel.Garage;
using WelbeVel.Serialize;

namespace WelbeVel.AI
{
    /// <summary>
    /// a tank, with its stats saved under ShipID + "_Stats"
    /// </summary>
    public class CharacterShip : GaragePlayer
    {
        public string ShipID;
        public ShipStats Stats = CreateDefaultShipsStats(false);

        public static ShipStats CreateDefaultShipsStats(bool unlocked)
        {
            ShipStats stats = new ShipStats();
            stats.Unlocked = unlocked;
            return stats;
        }

        // takes up the saved stats
        public void ShipStatsChanged()
        {
            string xml = SecurePlayerPrefs.GetString(ShipID + "_Stats", "");
            if (xml != "")
            {
                Stats = SerializeToString.XmlDeserializeFromString<ShipStats>(xml);
            }
        }
    }
}
