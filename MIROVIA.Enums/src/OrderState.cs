namespace MIROVIA.Enums
{
    public enum OrderState
    {
        /// <summary>
        /// Implicit values 0–4; member names double as string keys in OrderStateHelper.
        /// </summary>
        Nomal,//初始化
        Ongoing,//进行中
        Succeed,//成功
        Cancel,//被撤消
        Close,//关闭
        等待审核,
        待付款,
        预约订单,
        已投递,
        删除订单
    }
}
