/*
 * Handles an AJAX request in which the logged-in student accepts or rejects one teacher's
 * application on the student's own order, and writes a plain-text result to the response. The Flag
 * request value picks the action. Both actions first call GetRequest, which copies OrderID and
 * studentOrderApplicationID from the request into two page fields that the actions then read.
 * Agree checks that the order belongs to the cookie user, is Ongoing and has no application
 * already in Succes state. It then marks the chosen application Succes, sets the order's other
 * non-cancelled applications to Refuse, moves the order to 待付款 and saves everything in one call.
 * Refuse changes only the one application, and the body is "OK" on success or a message otherwise.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;

using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
//学员同意或者拒绝教员的申请 学员操作


namespace Web.Ajax.SMember
{
    public class ApplicationAgreeOrRefuse : System.Web.UI.Page
    {
        //订单ID
        private string orderID = string.Empty;
        //学员申请
        private string studentOrderApplicationID = string.Empty;
        /// <summary>
        /// A missing Flag, or any value other than exactly Agree or Refuse (the comparison is
        /// case-sensitive), leaves the response body empty.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Request["Flag"] != null && !string.IsNullOrEmpty(Request["Flag"].ToString()))
            {
                string flag = Request["Flag"].ToString();
                switch (flag)
                {
                    //同意
                    case "Agree":
                        Agree();
                        break;
                    //拒绝
                    case "Refuse":
                        Refuse();
                        break;
                    default:
                        break;
                }
            }
        }

        //学员同意申请
        private void Agree()
        {
            // Each branch below assigns msg once, and the single Response.Write at the end sends
            // it, so the nested if/else stands in for early returns.
            string msg = string.Empty;
            if (GetRequest())
            {
                //取订单
                StudentOrder order = StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
                // The order's UserID must equal the user ID from the cookie, so a student can act
                // only on their own orders; a missing order and another user's order get the same
                // message.
                if (order == null || order.UserID != UserService.Instance().GetUserIDCookies())
                {
                    msg = "订单数据异常";
                }
                else
                {
                    //取申请
                    StudentOrderApplication application = StudentOrderApplicationService.Instance().Get(studentOrderApplicationID);
                    if (application == null)
                    {
                        msg = "申请数据异常";
                    }
                    else
                    {
                        //取订单中的所有申请
                        IList applicationList = StudentOrderApplicationService.Instance().GetApplicationsByOrderID(orderID);
                        // The full list of the order's applications is needed twice: for the
                        // already-agreed check and to reset every sibling application in the same
                        // save.
                        if (applicationList == null)
                        {
                            msg = "申请数据异常";
                        }
                        else
                        {
                            if (applicationList.Count < 1)
                            {
                                msg = "申请数据异常";
                            }
                            else
                            {
                                //订单状态必须是待确定
                                if (order.OrderState != OrderState.Ongoing)
                                {
                                    // Any state other than Ongoing blocks a new agreement,
                                    // whatever that state is.
                                    msg = "订单已经成功，不可以再同意其他教员的申请了！";
                                }
                                else
                                {

                                    //只要没有对应申请状态为已同意的教员，该Order都可以被选择。

                                    bool alreadyAgreed = false;
                                    //如果之前已经有人被同意了
                                    foreach (StudentOrderApplication item in applicationList)
                                    {
                                        // The loop does not stop at the first match; one Succes
                                        // application anywhere in the order is enough to block.
                                        if (item.StudentOrderApplicationState == StudentOrderApplicationState.Succes)
                                        {
                                            alreadyAgreed = true;
                                        }
                                    }
                                    //说明之前已经有人在等待付款
                                    if (alreadyAgreed)
                                    {
                                        msg = "您之前已经有同意的教员了，不可以再同意其他教员的申请了！";
                                    }
                                    else if (application.OrderID != order.OrderID)
                                    {
                                        // The application ID and the order ID arrive as separate
                                        // request values, so this rejects an application that
                                        // belongs to a different order.
                                        msg = "申请数据异常";
                                    }
                                    else if (application.StudentOrderApplicationState == StudentOrderApplicationState.Cancel)
                                    {
                                        // An application in Cancel state cannot be accepted.
                                        msg = "申请已被教员撤消不能操作";
                                    }
                                    else
                                    {
                                        //修改申请状态，只同意这个申请
                                        foreach (StudentOrderApplication item in applicationList)
                                        {
                                            // The state is set on the matching item of
                                            // applicationList, which is the collection saved
                                            // below, and that item becomes the order's accepted
                                            // application.
                                            if (item.ID == studentOrderApplicationID)
                                            {
                                                item.StudentOrderApplicationState = StudentOrderApplicationState.Succes;
                                                order.StudentOrderApplication = item;
                                            }
                                            else if (item.StudentOrderApplicationState != StudentOrderApplicationState.Cancel)
                                            {
                                                // Cancelled applications keep their Cancel state,
                                                // and every other sibling is set to Refuse. Example:
                                                // with A chosen, B pending and C in Cancel, A
                                                // becomes Succes, B becomes Refuse and C stays
                                                // Cancel.
                                                item.StudentOrderApplicationState = StudentOrderApplicationState.Refuse;
                                            }
                                        }
                                        //修改订单状态
                                        order.OrderState = OrderState.待付款;
                                        // The new ArrayList holds the same items, so the order can
                                        // be appended without adding it to the list the service
                                        // returned, and all applications plus the order go into
                                        // one SaveOrUpdateAll call.
                                        IList saveList = new ArrayList(applicationList);
                                        saveList.Add(order);
                                        PersistenceService.Instance().SaveOrUpdateAll(saveList);

                                        // "OK" is the success token the calling script gets; every
                                        // other outcome writes a message instead.
                                        msg = "OK";
                                    }
                                }
                            }
                        }
                    }
                }

            }
            else
            {
                // Reached when either OrderID or studentOrderApplicationID is missing or empty.
                msg = "参数异常";
            }

            Response.Write(msg);
        }

        //学员拒绝申请
        private void Refuse()
        {

            string msg = string.Empty;
            if (GetRequest())
            {
                //取申请
                StudentOrderApplication application = StudentOrderApplicationService.Instance().Get(studentOrderApplicationID);
                StudentOrder order = StudentOrderService.Instance().GetStudentOrderByOrderID(orderID);
                // Ownership and the match between application and order are checked in one
                // condition. Unlike Agree, the order's state is not examined here.
                if (application == null || order == null || application.OrderID != order.OrderID || order.UserID != UserService.Instance().GetUserIDCookies())
                {
                    msg = "申请数据异常";
                }
                else
                {

                    if (application.StudentOrderApplicationState == StudentOrderApplicationState.Cancel)
                    {
                        msg = "申请已被教员撤消不能操作";
                    }
                    else
                    {
                        //如果已经是拒绝的
                        if (application.StudentOrderApplicationState == StudentOrderApplicationState.Refuse)
                        {
                            // Refusing an application that is already refused returns OK again
                            // without writing anything.
                            msg = "OK";
                        }
                        else
                        {
                            //修改申请状态
                            application.StudentOrderApplicationState = StudentOrderApplicationState.Refuse;
                            // Only this application is saved; the order and its other applications
                            // stay as they are.
                            PersistenceService.Instance().SaveOrUpdate(application);
                            msg = "OK";
                        }
                    }
                }

            }
            else
            {
                msg = "参数异常";
            }
            Response.Write(msg);
        }

        /// <summary>
        /// Reads both values through Request's indexer, which searches the query string, form,
        /// cookies and server variables, and returns true only when both are non-empty. An empty or
        /// missing value leaves that field unchanged, and on a fresh page instance that means
        /// string.Empty.
        /// </summary>
        private bool GetRequest()
        {
            if (Request["OrderID"] != null && !string.IsNullOrEmpty(Request["OrderID"].ToString()))
            {
                orderID = Request["OrderID"].ToString();
            }
            if (Request["studentOrderApplicationID"] != null && !string.IsNullOrEmpty(Request["studentOrderApplicationID"].ToString()))
            {
                studentOrderApplicationID = Request["studentOrderApplicationID"].ToString();
            }
            return !string.IsNullOrEmpty(orderID) && !string.IsNullOrEmpty(studentOrderApplicationID);
        }
    }
}
