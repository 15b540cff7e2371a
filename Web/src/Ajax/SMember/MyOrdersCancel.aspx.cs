/*
 * Lets the signed-in student cancel an order over AJAX and replies with a short text. The order
 * must belong to the user ID read from the cookies. Depending on its state, the order is either
 * left unchanged or set to Cancel, saved, and removed from DataCache.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MIROVIA.AF.Cache;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;
using MIROVIA.Services;

namespace Web.Ajax.SMember
{
    /// <summary>
    /// 学生撤消订单
    /// </summary>
    public partial class MyOrdersCancel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["OrderID"] != null)
            {
                if (!string.IsNullOrEmpty(Request["OrderID"].ToString()))
                {
                    //获取订单内码
                    string OrderID = Request["OrderID"].ToString().Replace("MyOrders_", "");

                    // The "MyOrders_" prefix is stripped before this lookup, and Replace removes
                    // every occurrence of it. For example, "MyOrders_57" becomes "57".
                    DomainModel.Entities.StudentOrder studentorder = StudentOrderService.Instance().GetStudentOrderByOrderID(OrderID);
                    if (studentorder == null || studentorder.UserID != UserService.Instance().GetUserIDCookies())
                    {
                        Response.Write("撤消失败");
                        return;
                    }
                    // Orders already cancelled or in 已投递 answer "撤消" without any change. 预约订单
                    // orders answer "成功" without being cancelled. Only the remaining states reach
                    // the write below.
                    if (studentorder.OrderState == OrderState.Cancel)//如果订单状态已撤消
                    {
                        Response.Write("撤消");
                    }
                    else if (studentorder.OrderState == OrderState.已投递)//如果订单状态为已投递
                    {
                        Response.Write("撤消");
                    }
                    else if (studentorder.OrderState == OrderState.预约订单)//如果订单状态是预约订单
                    {
                        Response.Write("成功");
                    }
                    else
                    {
                        studentorder.OrderState = OrderState.Cancel;//设置订单状态为 已撤消

                        PersistenceService.Instance().SaveOrUpdate(studentorder);

                        // The cache entry keyed by the order's ID string is dropped after saving,
                        // so the old state is not served from DataCache.
                        DataCache.Instance().Remove(studentorder.ID.ToString());

                        Response.Write("撤消");
                    }
                    studentorder = null;
                }
                else
                {
                    Response.Write("撤消失败");
                }
            }
            else
            {
                Response.Write("撤消失败");
            }
        }
    }
}
