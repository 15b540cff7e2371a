/*
 * Cancels one of the current teacher's applications, identified by the ID request value, and
 * replies with plain text. It loads the application and requires the teacher's SarialNumber to
 * equal its TeacherSerialNo. Only then does it move an Applying application to Cancel and save it
 * through PersistenceService. An application in any other state is left as it is, and its state is
 * reported back.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using MIROVIA.Enums;

namespace Web.Ajax.Member
{
    /// <summary>
    /// 投递简历撤消执行页面
    /// </summary>
    public partial class StudentOrderApplicationCancel : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // A missing or empty ID writes nothing, so the caller gets an empty body.
            if ((Request["ID"] != null) && (!string.IsNullOrEmpty(Request["ID"])))
            {
                //获取简历投递内码
                StudentOrderApplication studentOrderApp = StudentOrderApplicationService.Instance ().Get (Request["ID"].ToString ());
                if (studentOrderApp == null)
                {
                    Response.Write("操作失败");
                    return;
                }
                Teacher CurrentTeacher = TeacherService.Instance().GetCurrentUser();
                if (CurrentTeacher.SarialNumber != studentOrderApp.TeacherSerialNo)
                {
                    Response.Write("操作失败");
                    return;
                }
                // Only Applying can be cancelled. For example, an application already in Cancel
                // skips the save and gets the helper's text for that state instead of "撤消".
                if (studentOrderApp.StudentOrderApplicationState == StudentOrderApplicationState.Applying)//是：投递状态为已投递
                {
                    studentOrderApp.StudentOrderApplicationState = StudentOrderApplicationState.Cancel;//设置简历投递的状态为已撤销

                    PersistenceService.Instance().SaveOrUpdate(studentOrderApp);
                   
                    Response.Write("撤消");//则将其划入已撤消
                }
                else
                {
                    Response.Write(StudentOrderApplicationStateHelper.GetStudentOrderApplicationStateHelper(studentOrderApp.StudentOrderApplicationState));
                }
                studentOrderApp = null;
            }
        }
    }
}
