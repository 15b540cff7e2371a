/*
 * Static helpers shared by the admin pages. CheckAdmin sends a lapsed admin session back to the
 * login page, and IsFromSite checks that the referrer is this site before a delete runs. The
 * formatters turn raw bound values (a delete flag, a province ID, a city ID) into display text for
 * list templates. They take object so binding expressions can pass database values straight in,
 * and they return an empty string on null or unparsable input instead of throwing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

/// <summary>
///AdminUtility 的摘要说明
/// </summary>
public class AdminUtility
{
	/// <summary>
	/// Admin pages call this before anything else. A missing SystemAdmin session entry means the
	/// login has lapsed, and Utility.Jscript.LoginOut is called with a re-login message and the
	/// login page as its target.
	/// </summary>
	public static void CheckAdmin()
	{
        if (System.Web.HttpContext.Current.Session["SystemAdmin"] == null)
        {
            Utility.Jscript.LoginOut("长时间未操作，请重新登录！", "/login.aspx");
        }
	}

    /// <summary>
    /// 请求是否来自本站页面（来源页的主机和端口与本请求地址的相同），删除页只接受本站发起的请求
    /// </summary>
    public static bool IsFromSite()
    {
        HttpRequest request = HttpContext.Current.Request;
        // Authority is host plus port, so a referrer on the same host but a different port fails.
        // A request with no Referer header, such as a typed URL, also fails.
        return request.UrlReferrer != null && string.Equals(request.UrlReferrer.Authority, request.Url.Authority, StringComparison.OrdinalIgnoreCase);
    }

    #region 是否被删 + public static string GetIsDelName(object IsDel)
    /// <summary>
    /// 是否被删
    /// </summary>
    public static string GetIsDelName(object IsDel)
    {
        if (IsDel == null)
        {
            return "";
        }
        // Example: "False", "FALSE" or "0" give an empty string. "True", "1" or any other text,
        // such as "abc", give the red deleted marker.
        if (IsDel.ToString().ToLower() == "false" || IsDel.ToString().ToLower() == "0")
        {
            return "";
        }
        else
        {
            return "<font style=\"color:red;\">已删</font>";
        }
    }
    #endregion

    #region 省份名称 + public static string GetProvinceName(object pID)
    /// <summary>
    /// 省份名称
    /// </summary>
    /// <param name="pID">省份ID</param>
    public static string GetProvinceName(object pID)
    {
        if (pID == null)
        {
            return string.Empty;
        }
        int tmp = 0;
        // Non-numeric input such as "abc" returns empty without calling the service.
        if(int.TryParse(pID.ToString(),out tmp))
        {
            return MIROVIA.Services.ProvinceService.Instance().GetPovinceName(tmp);
        }
        return string.Empty;
    }
    #endregion

    #region 城市名称 + public static string GetCityName(object cID)
    /// <summary>
    /// 城市名称
    /// </summary>
    public static string GetCityName(object cID)
    {
        if (cID == null)
        {
            return string.Empty;
        }
        int tmp = 0;
        if (int.TryParse(cID.ToString(), out tmp))
        {
            return MIROVIA.Services.CityService.Instance().GetCityName(tmp);
        }
        return string.Empty;
    }
    #endregion
}
