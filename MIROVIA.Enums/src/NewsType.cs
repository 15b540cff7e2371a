/*
 * Category codes that skip 4, so casting 4 to NewsType gives an unnamed value.
 */
namespace MIROVIA.Enums
{
    /// <summary>
    /// 类别枚举
    /// </summary>
    public enum NewsType
    {
        Nomal = 0,
        Notice = 1,
        News = 2,
        TeacherWords = 3,
        ZiShenService = 5,
        ZhuYi = 6,
        WenTi = 7
    }
}
