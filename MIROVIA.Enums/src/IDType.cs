/*
 * The four members have no explicit numbers, so T is 0, S is 1, O is 2 and SA is 3.
 */
namespace MIROVIA.Enums
{
    //IDType,T是教员/S是学员
    public enum IDType
    {
        T,
        S,
        O,
        SA
    }
}
