/*
 * Six standings numbered 0 to 5; 0, 不限, is the default value.
 */
namespace MIROVIA.Enums
{
    public enum TeacherStanding
    {
        不限 = 0,
        名校大学生 = 1,
        专业教师 = 2,
        海归外籍人士 = 3,
        专业人士其它 =4,
        No1教员=5
    }
}
