/*
 * Identity document kinds numbered 0 to 2, with 0 as the initial, unset member.
 */
namespace MIROVIA.Enums
{
    public enum IDCardType
    {
        初始化 = 0,
        身份证 = 1,
        学生证 = 2

    }

}
