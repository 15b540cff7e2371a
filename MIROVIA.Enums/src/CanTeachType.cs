/*
 * Three teaching modes numbered 0 to 2; default(CanTeachType) is 本人上门.
 */
namespace MIROVIA.Enums
{
    public enum CanTeachType
    {
        本人上门 = 0,
        学生上门 = 1,
        网上辅导 = 2
    }
}
