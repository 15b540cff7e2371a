/*
 * Plain values 0 to 3 without [Flags]; NoMentionFee (3) equals WinningSMS | MentionSuccSMS.
 */
namespace MIROVIA.Enums
{
    public enum UserPowerState
    {
        初始化=0,
        WinningSMS=1,               //获取订单时，发送中标手机短信
        MentionSuccSMS=2,           //成功预约时，发送成功预约手机短信
        NoMentionFee=3              //提交获取订单没有提成费
    }
}
