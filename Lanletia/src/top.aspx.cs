/*
 * Header page that runs the admin check and then, on first load, shows today's date with the
 * weekday name and the user name of the SystemAdmin held in session.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.Services;
using System.Globalization;
using DomainModel.Entities;

public partial class Lanletia_top : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected System.Web.UI.WebControls.Literal lbSystemTime;
    protected System.Web.UI.WebControls.Literal lbThisAdmin;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!this.Page.IsPostBack)
        {
            Bind();
        }
    }

    protected void Bind()
    {
        // The "dddd" format with the zh-cn culture gives the weekday name in Chinese; two
        // non-breaking spaces separate it from the date.
        this.lbSystemTime.Text = DateTime.Now.ToString("yyyy年MM月dd日") + "&nbsp;&nbsp;" + DateTime.Now.ToString("dddd", new CultureInfo("zh-cn"));
        // The cast expects Session["SystemAdmin"] to hold a SystemAdmin object for the signed-in
        // admin.
        this.lbThisAdmin.Text = ((SystemAdmin)Session["SystemAdmin"]).UserName.ToString();
    }
}
