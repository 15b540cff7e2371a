/*
 * The two members have no explicit numbers: 网站公开简历 is 0 and 网站不公开简历 is 1.
 */
namespace MIROVIA.Enums
{
    public enum ResumeStatus
    {
        网站公开简历,
        网站不公开简历
    }
}
