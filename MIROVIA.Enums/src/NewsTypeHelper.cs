/*
 * Gives the Chinese display label for a NewsType, from either the enum value or its member name as
 * text. Both overloads fall back to the same label as Nomal, so a caller cannot tell an unknown
 * input from the initial category by the result alone.
 */
namespace MIROVIA.Enums
{
    public class NewsTypeHelper
    {
        public static string GetNesTypeName(NewsType nt)
        {
            switch (nt)
            {
                case NewsType.Nomal:
                    return "初始化";
                case NewsType.Notice:
                    return "公告";
                case NewsType.News:
                    return "新闻";
                case NewsType.TeacherWords:
                    return "教员必读";
                case NewsType.ZiShenService:
                    return "接单注意事项";
                case NewsType.ZhuYi:
                    return "请家教注意事项";
                case NewsType.WenTi:
                    return "常见问题";
                // Covers unnamed values such as 4, which sits in the gap between TeacherWords (3)
                // and ZiShenService (5); these return "初始化", just as Nomal does.
                default:
                    return "初始化";
            }
        }
        public static string GetNesTypeName(string NewsTypeName)
        {
            switch (NewsTypeName)
            {
                case "Nomal":
                    return "初始化";
                case "Notice":
                    return "公告";
                case "News":
                    return "新闻";
                case "TeacherWords":
                    return "教员必读";
                case "ZiShenService":
                    return "接单注意事项";
                case "ZhuYi":
                    return "请家教注意事项";
                case "WenTi":
                    return "常见问题";
                // Only exact, case-sensitive member names match. A numeric string like "2", or a
                // null string, also returns "初始化".
                default:
                    return "初始化";
            }
        }

    }
}
