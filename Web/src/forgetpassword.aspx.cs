/*
 * Runs the two-step password recovery for teachers and students. A user name posted from Panel2 is
 * handed to ForgetPasswordService.ForgotPassWord. A later request with p=1 and type, username, key
 * and fid is checked against the stored ForgetPassword record, which is then marked used, and the
 * type and user name are kept in view state for Submit1, which validates the new password and
 * saves its MD5 hash. Panels 1 to 4 are shown one at a time, picked by the p value, and Panel4
 * with lterror carries every error. View state itself is kept on the server, in the cache and
 * under App_Data/ViewState, with only its key sent to the browser.
 */
using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.Enums;
using System.IO;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;

namespace Web
{
    public class forgetpassword : System.Web.UI.Page
    {


        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText pwd1;
        protected global::System.Web.UI.HtmlControls.HtmlInputText pwd2;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.HtmlControls.HtmlInputText userName;
        protected global::System.Web.UI.HtmlControls.HtmlInputSubmit Submit2;
        protected global::System.Web.UI.WebControls.Panel Panel3;
        protected global::System.Web.UI.WebControls.Panel Panel4;
        protected global::System.Web.UI.WebControls.Literal lterror;

        protected void Page_Load(object sender, System.EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            // Panel choice and link checks run only on the first GET; on postbacks the panels keep
            // their view-state visibility and the button handlers change it.
            if (!this.Page.IsPostBack)
            {
                // ControlPanelShow runs first so that ChangePwd, for a p=1 request, can override
                // its choice and switch to Panel4 through ShowError when the parameters fail.
                this.ControlPanelShow();
                this.ChangePwd();
            }
            
        }

        /// <summary>
        /// 显示页面相应面板
        /// </summary>
        private void ControlPanelShow()
        {

            // A missing or empty p, like any value other than 1 to 4, shows Panel2, the user name
            // form.
            if (Request["p"] == null)
            {
               
                this.Panel1.Visible = false;
                this.Panel2.Visible = true;
                this.Panel3.Visible = false;
                this.Panel4.Visible = false;
            }
            else if (string.IsNullOrEmpty(Request["p"].ToString()))
            {
                this.Panel1.Visible = false;
                this.Panel2.Visible = true;
                this.Panel3.Visible = false;
                this.Panel4.Visible = false;
            }
            else
            {
                // p=1 shows the new-password form, 3 the panel Submit2 shows after a successful
                // request, and 4 the error panel.
                switch (Request["p"].ToString())
                {

                    case "1":
                        this.Panel1.Visible = true;
                        this.Panel2.Visible = false;
                        this.Panel3.Visible = false;
                        this.Panel4.Visible = false;
                        break;
                    case "2":
                        this.Panel1.Visible = false;
                        this.Panel2.Visible = true;
                        this.Panel3.Visible = false;
                        this.Panel4.Visible = false;
                        break;
                    case "3":
                        this.Panel1.Visible = false;
                        this.Panel2.Visible = false;
                        this.Panel3.Visible = true;
                        this.Panel4.Visible = false;
                        break;
                    case "4":
                        this.Panel1.Visible = false;
                        this.Panel2.Visible = false;
                        this.Panel3.Visible = false;
                        this.Panel4.Visible = true;
                        break;
                    default:
                        this.Panel1.Visible = false;
                        this.Panel2.Visible = true;
                        this.Panel3.Visible = false;
                        this.Panel4.Visible = false;
                        break;
                }
            }
        }

        private void ChangePwd()
        {
            // Only p=1 is validated here; any other p keeps the panel ControlPanelShow chose.
            if (Request["p"] != null && Request["p"].ToString() == "1")
            {

                // Each missing parameter becomes an empty string, so the single check below
                // rejects absent and blank values alike.
                string type = Request["type"] == null ? string.Empty : Request["type"].ToString();
                string username = Request["username"] == null ? string.Empty : Request["username"].ToString();
                string key = Request["key"] == null ? string.Empty : Request["key"].ToString();
                string fid = Request["fid"] == null ? string.Empty : Request["fid"].ToString();

                if (string.IsNullOrEmpty(type) || string.IsNullOrEmpty(username) || string.IsNullOrEmpty(key) || string.IsNullOrEmpty(fid))
                {
                    ShowError("传入参数有异常，请重新找回！");
                    return;
                }
                int id = 0;
                // fid is the numeric id of the stored ForgetPassword record; a non-numeric value
                // such as "abc" goes to the error panel.
                if (!int.TryParse(fid, out id))
                {
                    ShowError("传入参数有异常，请重新找回！");
                    return;
                }

                ForgetPassword fp = ForgetPasswordService.Instance().Get(id);

                // The record must exist and match both the MD5key and the user name from the
                // request, so a valid fid paired with another user name is refused.
                if (fp == null || fp.MD5key != key || fp.UserName != username)
                {
                    ShowError("传入参数与网站提供的链接参数不符！");
                    return;
                }
                // A record already marked used, including one used to reach this form earlier, is
                // refused.
                if (fp.IsUse)
                {
                    ShowError("此链接已经找回过密码不能再使用！");
                    return;
                }

                // A record stays valid for one day from SendTime: sent at 10:00, it is accepted
                // until 10:00 the next day and refused at 10:01.
                if (DateTime.Now > fp.SendTime.AddDays(1.0))
                {
                    ShowError("此链接没有在规定的时间内修改密码，已经失效请重新找回！");
                    return;
                }
                // The checked user name and type travel in view state to Submit1_ServerClick,
                // which reads them from there rather than from the query string.
                this.ViewState["UserName"] = username;
                this.ViewState["type"] = type;
                // The record is marked used and saved as soon as the request is accepted, before a
                // new password is entered, so opening the same parameters again stops at the IsUse
                // check.
                fp.IsUse = true;
                ForgetPasswordService.Instance().Save (fp);

                this.Panel1.Visible = true; 
                this.Panel2.Visible = false;
                this.Panel3.Visible = false;
                this.Panel4.Visible = false;

            }
        }
      

        /// <summary>
        /// 修改密码处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            // Submit1 depends on the view state written by ChangePwd; a missing or empty type or
            // user name means the form was not reached through an accepted p=1 request.
            if (this.ViewState["type"] == null)
            {
                ShowError("数据异常，请重新找回！");
                return;
            }
            if (string.IsNullOrEmpty(this.ViewState["type"].ToString()))
            {
                ShowError("数据异常，请重新找回！");
                return;
            }
            if (this.ViewState["UserName"] == null)
            {
                ShowError("数据异常，请重新找回！");
                return;
            }
            if (string.IsNullOrEmpty(this.ViewState["UserName"].ToString()))
            {
                ShowError("数据异常，请重新找回！");
                return;
            }
            string username = this.ViewState["UserName"].ToString();
            string type = this.ViewState["type"].ToString();


            // Both fields must be 6 to 25 characters and equal; these failures only raise a
            // browser alert and focus a field, leaving the form on screen, unlike the ShowError
            // paths.
            if ((string.IsNullOrEmpty(this.pwd1.Value)))
            {
                Jscript.Alert("新密码不能为空", this.Page);
                this.pwd1.Focus();
                return;
            }

            if ((this.pwd1.Value.Length > 25) || (this.pwd1.Value.Length < 6))
            {
                Jscript.Alert("新密码的长度不对，应在6-25位之间！", this.Page);
                this.pwd1.Focus();
                return;
            }


            if ((string.IsNullOrEmpty(this.pwd2.Value)))
            {
                Jscript.Alert("确认密码不能为空", this.Page);
                this.pwd2.Focus();
                return;
            }


            if ((this.pwd2.Value.Length > 25) || (this.pwd2.Value.Length < 6))
            {
                Jscript.Alert("确认密码的长度不对，应在6-25位之间！", this.Page);
                this.pwd2.Focus();
                return;
            }
            if (!this.pwd1.Value.Equals(this.pwd2.Value))
            {
                Jscript.Alert("两次输入的密码不一致", this.Page);
                this.pwd1.Focus();
                return;
            }

            // type selects the account: "teacher" updates Teacher.LoginPassword, "student" updates
            // Student.Password, and anything else reaches the error panel.
            if (type == "teacher")
            {
                Teacher entity = TeacherService.Instance().GetUserInfoByUserName(username);

                if (entity == null)
                {
                    ShowError("数据异常！");
                    return;
                }
                // Only the MD5 hash from Utility.Utility.MD5 is stored, never the typed password.
                entity.LoginPassword = Utility.Utility.MD5(this.pwd1.Value);
                PersistenceService.Instance().SaveOrUpdate(entity);
                entity = null;
                Jscript.AlertAndRedirect("修改成功，请重新登录！", "/login.aspx");

            }
            else if (type == "student")
            {
                Student sudent = StudentService.Instance().GetStudentByUserName(username);
                if (sudent == null)
                {
                    ShowError("数据异常！");
                    return;
                }
                // Same hashing and save as the teacher branch, applied to the Student entity.
                sudent.Password = Utility.Utility.MD5(this.pwd1.Value);
                PersistenceService.Instance().SaveOrUpdate(sudent);
                sudent = null ;
                Jscript.AlertAndRedirect("修改成功，请重新登录！", "/login.aspx");
            }
            else
            {
                ShowError("系统异常-forgetpassword.aspx-265！");
            }
        }

        /// <summary>
        /// 找回密码处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Submit2_ServerClick(object sender, System.EventArgs e)
        {
            // A false result from ForgotPassWord and any exception it throws both land on the
            // error panel, the exception's message shown as is.
            string username = this.userName.Value;
            if (string.IsNullOrEmpty(username))
            {
                Jscript.Alert("请填写用户名！", this.Page);
                return;
            }
            try
            {
                bool result = ForgetPasswordService.Instance().ForgotPassWord(username);
                if (result)
                {
                    this.Panel1.Visible = false;
                    this.Panel2.Visible = false;
                    this.Panel3.Visible = true;
                    this.Panel4.Visible = false;
                }
                else
                {
                  ShowError("系统异常-forgetpassword.aspx-299");
                }
            }
            catch (Exception ex)
            {
                ShowError(ex.Message);
            }
        }


        /// <summary>
        /// Hides every form panel and shows Panel4 with the message in lterror; every caller
        /// returns right after it.
        /// </summary>
        private void ShowError(string message)
        {
            this.Panel1.Visible = false;
            this.Panel2.Visible = false;
            this.Panel3.Visible = false;
            this.Panel4.Visible = true;
            lterror.Text = message;
        }



        #region Override 重新 ViewState

        /// <summary>
        /// 从缓存或文件读取 ViewState.
        /// </summary>
        /// <returns></returns>
        protected override object LoadPageStateFromPersistenceMedium()
        {
            // The base persister hands back, wrapped in a Pair, what
            // SavePageStateToPersistenceMedium gave it; only the key string was stored, so
            // whichever half is set holds it.
            Pair p = (Pair)base.LoadPageStateFromPersistenceMedium();

            //cache
            string key = (string)(p.Second ?? p.First);
            // The cache is tried first; an evicted or absent entry falls back to the file written
            // on save, and File.ReadAllText throws if that file is gone too.
            string data = (string)Cache[key];
            if (data == null)
            {
                string fileName = Path.Combine(Request.PhysicalApplicationPath , "App_Data/ViewState/" + key);
                data = File.ReadAllText(fileName);
            }
            //解析ViewState
            return new ObjectStateFormatter().Deserialize(data);
        }

        /// <summary>
        /// ViewState 保存到文件和缓存
        /// </summary>
        /// <param name="state"></param>
        protected override void SavePageStateToPersistenceMedium(object state)
        {
            // The whole page state is serialized with ObjectStateFormatter, the same formatter
            // that reads it back on load, and afterwards only the key is passed to the base
            // persister, so the page carries the key instead of the state.
            string stateString = new ObjectStateFormatter().Serialize(state);
            // The key is the current tick count plus this page's hash code, summed as numbers
            // before ToString: 638000000000000000 plus 12345 gives "638000000000012345".
            string key = (DateTime.Now.Ticks + this.GetHashCode()).ToString();

            //File
            string fileName = Path.Combine(Request.PhysicalApplicationPath, "App_Data/ViewState/" + key);
            // The file is written before the cache entry, so it exists as the fallback for a cache
            // miss on load.
            File.WriteAllText(fileName, stateString);

            //cache
            Cache.Insert(key, stateString);


            //只保留缓存的Key
            base.SavePageStateToPersistenceMedium(key);
        }

        #endregion

    }
}
