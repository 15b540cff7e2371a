/*
 * Grade levels numbered consecutively from 1 to 22. No member is 0, so an uninitialized field
 * holds a value that matches no named grade.
 */
namespace MIROVIA.Enums
{
    public enum GradeState  //年级类型
    {
        幼儿 = 1,
        一年级 = 2,
        二年级 = 3,
        三年级 = 4,
        四年级 = 5,
        五年级 = 6,
        六年级 = 7,
        初一 = 8,
        初二 = 9,
        初三 = 10,
        高一 = 11,
        高二 = 12,
        高三 = 13,
        三校生 = 14,
        自考生 = 15,
        大一 = 16,
        大二 = 17,
        大三 = 18,
        大四 = 19,
        成人 = 20,
        外国人 = 21,
        其它情况 = 22
    }
}
