namespace MIROVIA.Enums
{
    public class OrderStateHelper
    {
        /// <summary>
        /// Labels for order states; keep this in step with the string overload when a state is
        /// added.
        /// </summary>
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
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// Keys are the exact member names, e.g. "Ongoing"; renaming an OrderState member silently
        /// sends stored names to "未知".
        /// </summary>
        public static string GetOrderStateName(string s)
        {
            switch (s)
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
                default:
                    return "未知";
            }
        }
    }
}
