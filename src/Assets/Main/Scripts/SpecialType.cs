/*
 * Lists the special items; Account saves one count per value.
 */
namespace WelbeVel
{
    /// <summary>
    /// 特殊道具
    /// </summary>
    public enum SpecialType
    {
        Flamethrower,
        InstantRepair,
        Airstrike
    }
}
