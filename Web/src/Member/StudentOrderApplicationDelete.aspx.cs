/*
 * Withdraws a student's booking application by passing the request's SerialNo, together with the
 * current teacher's serial number, to StudentOrderApplicationService.Del. The browser is then
 * alerted and sent to /member/OrderApplication.aspx.
 */
using System;
using MIROVIA.Services;
using Utility;
using MIROVIA.PageBase;


namespace Web.Member
{
    /// <summary>
    /// 撤销学员预约申请delete
    /// </summary>
    public class StudentOrderApplicationDelete : System.Web.UI.Page
    {
        #region

        protected void Page_Load(object sender, EventArgs e)
        {
            // Without a SerialNo the page returns before any service is touched and shows no
            // alert.
            if (string.IsNullOrEmpty(Request["SerialNo"]))
            {
                return;
            }
            TeacherService teacherService = TeacherService.Instance();
            string teacherSerialNo = teacherService.GetTeacherSerialNo();

            string serialNo = Request["SerialNo"];
            StudentOrderApplicationService applicationService = StudentOrderApplicationService.Instance();
            applicationService.Del(serialNo, teacherSerialNo);
            Jscript.AlertAndRedirect("撤消成功", "/member/OrderApplication.aspx");
        }

        #endregion
    }
}
