using UnityEngine;

namespace WelbeVel.Garage
{
    /// <summary>
    /// a tank as the garage shows it
    /// </summary>
    public class GaragePlayer : MonoBehaviour
    {
    }
}
