/*
 * Delete endpoint for sent-mail records, driven entirely by the query string of a GET. After the
 * admin session check, it requires an id and a referrer from this site, deletes through
 * SendMailService, and returns to the index with a message. Every path ends with Response.End.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


public partial class Lanletia_Send_Mail_Del : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();

        if (!this.Page.IsPostBack)
        {

            // IsFromSite fails when the referrer is missing or has a different host or port, so a
            // link followed from outside the site takes the error path.
            if (Request.QueryString["id"] != null && AdminUtility.IsFromSite())
            {
                // An empty id value, as in "?id=", is rejected before the service is called.
                if (!string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                {
                    MIROVIA.Services.SendMailService service = MIROVIA.Services.SendMailService.Instance();
                    try
                    {
                        service.Del(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    Utility.Jscript.AlertAndRedirect("删除成功!", "Send_Mail_Index.aspx");
                    Response.End();
                }
                else
                {
                    Utility.Jscript.AlertAndRedirect("参数出错!", "Send_Mail_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Utility.Jscript.AlertAndRedirect("参数出错!", "Send_Mail_Index.aspx");
                Response.End();
            }
        }

    }
}
