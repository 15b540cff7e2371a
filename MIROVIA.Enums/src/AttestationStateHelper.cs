/*
 * Maps each AttestationState to a Chinese display label. One overload takes the enum value; the
 * other takes the member name as text, such as a stored ToString() result.
 */
namespace MIROVIA.Enums
{
    public class AttestationStateHelper
    {
        public static string GetStateName(AttestationState ats)
        {
            switch (ats)
            {
                case AttestationState.WaitCheck:
                    return "等待审核";
                case AttestationState.Nomal:
                    return "未认证";
                case AttestationState.Checked:
                    return "通过审核";
                case AttestationState.UnChecked:
                    return "未通过审核";
                // Reached by integers cast to the enum that fall outside its four members. It
                // returns an empty string, not a label.
                default:
                    return "";
            }
        }
        public static string GetStateName(string ats)
        {
            switch (ats)
            {
                case "WaitCheck":
                    return "等待审核";
                case "Nomal":
                    return "未认证";
                case "Checked":
                    return "通过审核";
                case "UnChecked":
                    return "未通过审核";
                // Matching is exact and case-sensitive, so "waitcheck" or a null string ends up
                // here and returns an empty string.
                default:
                    return "";
            }
        }
    }
}
