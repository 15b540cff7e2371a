/*
 * Fills the admin landing page with counters: the total and today's figures for news, teachers,
 * students and student orders. Page_Load runs AdminUtility.CheckAdmin first, then binds only on
 * the first request, so postbacks keep the values the Literals hold in view state.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.Enums;
using DomainModel.Entities;
using Utility;

/// <summary>
/// 管理后台默认页面
/// </summary>
public class Lanletia_tab : System.Web.UI.Page
{
    /// <summary>
    /// Controls matching the markup ids; each Literal shows one counter written by Bind.
    /// </summary>
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected Literal ltRegisterTeacherNumber;
    protected Literal ltTeacherCount;
    protected Literal ltRegisterStudentNumber;
    protected Literal ltStudentCount;
    protected Literal ltStudentOrderNumber;
    protected Literal ltStudentOrderCount;
    protected Literal lbDayNewsCountNum;
    protected Literal lbCountNewsNum;
    protected Literal SystemAdminLoginLog;

    #region 页面加载事件
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any count is read, so the counters are only queried after the admin check.
        AdminUtility.CheckAdmin();
        if (!this.Page.IsPostBack)
        {
            Bind();
        }
    }
    #endregion
    #region 绑定数据
    private void Bind()
    {

        // Each service contributes a pair: the overall count and, via GetTedayCount, the count for
        // today.
        lbCountNewsNum.Text = NewsService.Instance().GetNewsCount().ToString();
        lbDayNewsCountNum.Text = NewsService.Instance().GetTedayNewsCount().ToString();



        ltRegisterTeacherNumber.Text = TeacherService.Instance().GetTedayCount().ToString();
        ltTeacherCount.Text = TeacherService.Instance().GetCount().ToString();


        ltRegisterStudentNumber.Text = StudentService.Instance().GetTedayCount().ToString();
        ltStudentCount.Text = StudentService.Instance().GetCount().ToString();


        ltStudentOrderNumber.Text = StudentOrderService.Instance().GetTedayCount().ToString();
        ltStudentOrderCount.Text = StudentOrderService.Instance().GetCount().ToString();
    }
    #endregion
}
