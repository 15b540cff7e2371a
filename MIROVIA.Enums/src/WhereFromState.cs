/*
 * Six source options with no explicit numbers, valued 0 to 5 in the order declared.
 */
namespace MIROVIA.Enums
{
    public enum WhereFromState
    {
        google,
        百度,
        其他搜索引擎,
        友情链接,
        朋友介绍,
        其它
    }
}
