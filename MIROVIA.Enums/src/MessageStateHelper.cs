/*
 * Converts a MessageState, or its member name as text, into a Chinese read-status label. Both
 * overloads carry the same three labels and return "未知" for anything else.
 */
namespace MIROVIA.Enums
{
    public class MessageStateHelper
    {
        public static string GetMessageStateHelper(MessageState ms)
        {
            switch (ms)
            {
                case MessageState.nomal:
                    return "初始化";
                case MessageState.Unread:
                    return "未读";
                case MessageState.ReadOld:
                    return "已读";
                // Reached only by integers cast to MessageState outside 0 to 2.
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// Expects the exact member name, including the lowercase "nomal"; "Nomal" does not match
        /// and returns "未知".
        /// </summary>
        public static string GetMessageStateHelper(string msName)
        {
            switch (msName)
            {
                case "nomal":
                    return "初始化";
                case "Unread":
                    return "未读";
                case "ReadOld":
                    return "已读";
                default:
                    return "未知";
            }
        } 
    }
}
