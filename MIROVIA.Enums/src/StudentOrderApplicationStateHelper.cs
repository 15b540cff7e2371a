/*
 * Maps a StudentOrderApplicationState, given either as the enum or as its member name text, to a
 * Chinese label, returning "未知" for anything else. Both overloads carry the same five labels, so a
 * new member needs a case added to each of them.
 */
namespace MIROVIA.Enums
{
    public class StudentOrderApplicationStateHelper
    {
        public static string GetStudentOrderApplicationStateHelper(StudentOrderApplicationState soas)
        {
            switch (soas)
            {
                case StudentOrderApplicationState.Nomal:
                    return "初始化";
                case StudentOrderApplicationState.Applying:
                    return "申请中";
                case StudentOrderApplicationState.Refuse:
                    return "被拒绝";
                case StudentOrderApplicationState.Succes:
                    return "成功";
                case StudentOrderApplicationState.Cancel:
                    return "已撤消";
                // Reached only by integers cast to the enum outside 0 to 4, such as
                // (StudentOrderApplicationState)5.
                default:
                    return "未知";
            }
        }
        /// <summary>
        /// The text must be spelled exactly as the member is, "Succes" with a single s; "Success",
        /// or a null string, returns "未知".
        /// </summary>
        public static string GetStudentOrderApplicationStateHelper(string stateName)
        {
            switch (stateName)
            {
                case "Nomal":
                    return "初始化";
                case "Applying":
                    return "申请中";
                case "Refuse":
                    return "被拒绝";
                case "Succes":
                    return "成功";
                case "Cancel":
                    return "已撤消";
                default:
                    return "未知";
            }
        }
    }
}
