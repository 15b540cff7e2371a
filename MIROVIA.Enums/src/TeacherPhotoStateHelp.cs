/*
 * Produces the Chinese label for a TeacherPhotoState from either the enum or its member name.
 * Cancel is shown as "审核不通过", and any input that matches no case gives "未知".
 */
namespace MIROVIA.Enums
{
    public class TeacherPhotoStateHelp
    {
        public static string GetTeacherPhotoStateName(TeacherPhotoState tps)
        {
            switch (tps)
            {
                case TeacherPhotoState.Nomal:
                    return "初始化";
                case TeacherPhotoState.WaitCheck:
                    return "等待审核";
                case TeacherPhotoState.Approved:
                    return "审核通过";
                case TeacherPhotoState.Cancel:
                    return "审核不通过";
                // Reached only by integers cast to TeacherPhotoState outside 0 to 3.
                default:
                    return "未知";
            }
        }


        /// <summary>
        /// Matching is exact and case-sensitive on member names, so a null string or "approved"
        /// returns "未知".
        /// </summary>
        public static string GetTeacherPhotoStateName(string tps)
        {
            switch (tps)
            {
                case "Nomal":
                    return "初始化";
                case "WaitCheck":
                    return "等待审核";
                case "Approved":
                    return "审核通过";
                case "Cancel":
                    return "审核不通过";
                default:
                    return "未知";
            }
        }
    }
}
