/*
 * On first load, deletes a message by its ID query value and writes OK. When the ID is missing or
 * empty it writes NO, so the AJAX caller always gets one of two text results.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;

namespace Web.Ajax
{
    public partial class MessageDel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                if (Request["ID"] != null)
                {
                    if (!string.IsNullOrEmpty(Request["ID"].ToString()))
                    {
                        // An exception from Del is not caught, so OK is written only after the
                        // delete returns.
                        MIROVIA.Services.MessageService.Instance().Del(Request["ID"].ToString());
                        Response.Write("OK");
                        return;
                    }
                    else
                    {
                        Response.Write("NO");
                    }
                }
                else {
                    Response.Write("NO");
                }
            }
        }
    }
}
