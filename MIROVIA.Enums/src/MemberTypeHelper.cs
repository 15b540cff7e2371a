/*
 * Turns a MemberType, or its member name as text, into a Chinese label. Both overloads share the
 * same three labels and fall back to "未知".
 */
namespace MIROVIA.Enums
{
    public class MemberTypeHelper
    {
        public static string GetMemberTypeName(MemberType mt)
        {
            switch (mt)
            {
                case MemberType.None:
                    return "初始化";
                case MemberType.S:
                    return "学员";
                case MemberType.T:
                    return "教员";
                // Reached only by integers cast to MemberType outside 0 to 2.
                default:
                    return "未知";
            }
        }
        public static string GetMemberTypeName(string mt)
        {
            switch (mt)
            {
                case "None":
                    return "初始化";
                case "S":
                    return "学员";
                case "T":
                    return "教员";
                // Matching is exact and case-sensitive, so a null or empty string, or a lowercase
                // name like "t", returns the fallback label.
                default:
                    return "未知";
            }
        }

    }
}
