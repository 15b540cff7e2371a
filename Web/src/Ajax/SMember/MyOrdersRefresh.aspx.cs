/*
 * Stamps an order with the current time as its RefreshTime and persists it, writing "OK" once
 * saved. A missing or empty orderID produces an empty response and touches nothing; an id matching
 * no order writes an error message and skips the save.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
namespace Web.Ajax.SMember
{
    public partial class MyOrdersRefresh : System.Web.UI.Page
    {
        private string orderID = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["orderID"] != null)
            {
                if (!string.IsNullOrEmpty(Request["orderID"].ToString()))
                {
                    orderID = Request["orderID"].ToString();
                    // orderID is passed to the lookup as received; a null result is the only
                    // failure case handled here.
                    StudentOrder model = StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
                    if (model == null)
                    {
                        Response.Write("系统数据异常！");
                        return;
                    }
                    // DateTime.Now is the server's local time; SaveOrUpdate then writes the
                    // changed entity back.
                    model.RefreshTime = System.DateTime.Now;
                    PersistenceService.Instance().SaveOrUpdate(model);
                    Response.Write("OK");
                }
            }
        }
    }
}
