/*
 * Read-only access to the WebUrl and PromotionUrl entries in appSettings. Each property reads the
 * configuration on every call and returns null if its key is absent.
 */
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


/// <summary>
/// 配置信息
/// </summary>
public class ConfigData
{
    /// <summary>
    /// 主域名
    /// </summary>
    public static string WebUrl
    {
        get { return ConfigurationManager.AppSettings["WebUrl"]; }
    }
    /// <summary>
    /// 推广平台域名
    /// </summary>
    public static string PromotionUrl
    {
        get { return ConfigurationManager.AppSettings["PromotionUrl"]; }
    }

}
