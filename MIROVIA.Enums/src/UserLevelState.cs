/*
 * Four levels with no explicit numbers, Normal through VIP3, valued 0 to 3.
 */
namespace MIROVIA.Enums
{
    public enum UserLevelState
    {
        Normal,
        VIP1,
        VIP2,
        VIP3
    }
    
}
