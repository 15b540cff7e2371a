/*
 * Title ranks numbered 0 to 13. Member 0 means no title yet, so the default value is the no-title
 * member.
 */
namespace MIROVIA.Enums
{
    public enum ProfessionalTitleType
    {
        //职称类别下的枚举类型
        尚无职称等级 = 0,
        幼儿教师 = 1,
        小学二级教师 = 2,
        小学一级教师 = 3,
        小学高级教师 = 4,
        小学特级教师 = 5,
        中学二级教师 = 6,
        中学一级教师 = 7,
        中学高级教师 = 8,
        中学特级教师 = 9,
        大学助教 = 10,
        大学讲师 = 11,
        副教授 = 12,
        正教授 = 13
    }

}
