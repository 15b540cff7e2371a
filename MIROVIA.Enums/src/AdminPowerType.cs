/*
 * Numbers twenty administrative sections from 1 through 20. No member is 0, so
 * default(AdminPowerType) matches none of them.
 */
namespace MIROVIA.Enums
{
    public enum AdminPowerType
    {
        管理员管理列表 = 1,
        管理员管理信息修改 = 2,
        用户列表 = 3,
        学历管理 = 4,
        教员身份管理 = 5,
        教员学校管理 = 6,
        可教授科目类别管理 = 7,
        可教授科目管理 = 8,
        可授课区域管理 = 9,
        新闻公告管理 = 10,
        新闻关键字管理 = 11,
        任职学校类别管理 = 12,
        站内信管理 = 13,
        学员管理 = 14,
        教员管理 = 15,
        地区管理 = 16,
        会员认证管理 = 17,
        友情连接管理 = 18,
        推广链接管理 = 19,
        SEO管理 = 20
    }
}
