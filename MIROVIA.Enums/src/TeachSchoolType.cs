/*
 * School kinds numbered 99999 followed by 1 to 12, so 大学 is 9999910, not 1000000.
 */
namespace MIROVIA.Enums
{
    public enum TeachSchoolType
    {
        幼儿园 = 999991,
        小学 = 999992,
        普通初中 = 999993,
        重点初中 = 999994,
        私立初中 = 999995,
        普通高中 = 999996,
        区重点高中 = 999997,
        市重点高中 = 999998,
        私立高中 = 999999,
        大学 = 9999910,
        专业培训机构 = 9999911,
        其他学校 = 9999912
    }
}
