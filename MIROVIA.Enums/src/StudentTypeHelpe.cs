/*
 * Maps a StudentType member name to a Chinese form of address. Unknown, null or differently cased
 * names get "同学", the same label as student.
 */
namespace MIROVIA.Enums
{
    public class StudentTypeHelpe
    {
        public static string GetStudentTypeCHName(string typeName){
            switch (typeName)
			{
				case "student":
					return "同学";
                case "mister":
					return "先生";
				case "madam":
					return "女士";
				case "other":
					return "其他";
				default:
					return "同学";
			}
        }
	}
}
