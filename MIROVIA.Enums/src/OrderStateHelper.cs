/*
 * Converts an OrderState, or its member name as text, into a Chinese label. For the five
 * Latin-named members the label is a translation, and Cancel reads as "已撤消". For the five
 * Chinese-named members the label is the member name itself. Any input that matches no case
 * returns "未知".
 */
namespace MIROVIA.Enums
{
    public class OrderStateHelper
    {
        public static string GetOrderStateName(OrderState os)
        {
            switch (os)
            {
                case OrderState.Nomal:
                    return "初始化";
                case OrderState.Ongoing:
                    return "进行中";
                case OrderState.Succeed:
                    return "成功";
                case OrderState.Cancel:
                    return "已撤消";
                case OrderState.Close:
                    return "关闭";
                // From here down, each label is identical to the member's own name, so ToString()
                // on these members already gives the same text.
                case OrderState.等待审核:
                    return "等待审核";
                case OrderState.待付款:
                    return "待付款";
                case OrderState.预约订单:
                    return "预约订单";
                case OrderState.已投递:
                    return "已投递";
                case OrderState.删除订单:
                    return "删除订单";
                default:
                    // Reached by integers cast to OrderState outside 0 to 9; for example,
                    // (OrderState)10 returns "未知".
                    return "未知";
            }
        }
        public static string GetOrderStateName(string stateName)
        {
            switch (stateName)
            {
                case "Nomal":
                    return "初始化";
                case "Ongoing":
                    return "进行中";
                case "Succeed":
                    return "成功";
                case "Cancel":
                    return "已撤消";
                case "Close":
                    return "关闭";
                // Chinese member names must match character for character, and the Latin cases
                // above are case-sensitive as well.
                case "等待审核":
                    return "等待审核";
                case "待付款":
                    return "待付款";
                case "预约订单":
                    return "预约订单";
                case "已投递":
                    return "已投递";
                case "删除订单":
                    return "删除订单";
                default:
                    return "未知";
            }
        }
    }
}
