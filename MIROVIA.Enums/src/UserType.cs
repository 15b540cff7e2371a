/*
 * User roles numbered 0 to 3, with 0 as the initial member.
 */
namespace MIROVIA.Enums
{
    public enum UserType
    {
        初始化 = 0,
        家长 = 1,
        教员 = 2,
        其他 = 3
    }
}
