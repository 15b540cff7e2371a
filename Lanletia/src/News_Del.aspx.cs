/*
 * Deletes one News record chosen by the id query value, for admins holding the 新闻公告管理 power, then
 * returns to News_Index.aspx with an alert. It acts only on the first request. A missing id, a
 * request rejected by AdminUtility.IsFromSite or a non-numeric id all get the 参数出错 alert and
 * redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class Lanletia_News_Del : System.Web.UI.Page
{   
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!MIROVIA.Services.SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.新闻公告管理))
        {
            Response.Redirect("err.htm");
        }
        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                if (Utility.Utility.IsNum(Request.QueryString["id"].ToString()) == true)
                {
                    DomainModel.Entities.News objNews = new DomainModel.Entities.News();
                    // The empty News object travels with the parsed id, and int.Parse is reached
                    // only once IsNum has accepted the text.
                    MIROVIA.AF.Persistence.PersistenceService.Instance().Del<DomainModel.Entities.News>(objNews, int.Parse(Utility.Utility.SqlIn(Request.QueryString["id"].ToString())));
                    Utility.Jscript.AlertAndRedirect("删除成功!", "News_Index.aspx");
                    Response.End();
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "News_Index.aspx");
                    Response.End();
                }

            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "News_Index.aspx");
                Response.End();
            }

        }
    }
}
