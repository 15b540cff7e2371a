/*
 * Collects a teacher's teaching profile and saves it to the stored Teacher record. On the first
 * load, a user-ID cookie is required. Bind then loads the Teacher and fills the subject, area,
 * teaching-type, resume-status and source choices. On submit, baseBind reloads the record. The
 * hidden comma lists and required fields are then validated one by one, the form values are copied
 * onto the Teacher, and PersistenceService.Update saves it. Any failed lookup or check stops with
 * an alert before anything is written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Web
{
    public partial class Register4 : MIROVIA.PageBase.PageBase
    {
        #region user model
        /// <summary>
        /// Starts as an empty Teacher. baseBind replaces it with the stored record, and both Bind
        /// and R4Submit_Click call baseBind first because field values are not carried across
        /// postbacks.
        /// </summary>
        private DomainModel.Entities.Teacher userInfoModel = new DomainModel.Entities.Teacher();
        #endregion
        protected void Page_Load(object sender, EventArgs e)
        {
            // SEO settings are applied on every request, postbacks included.
            MIROVIA.Services.SEOService.Instance().SetSEO(this.Page);
            if (!this.Page.IsPostBack)
            {
                if (String.IsNullOrEmpty((MIROVIA.Services.UserService.Instance().GetUserIDCookies())))
                {
                    Utility.Jscript.AlertAndRedirect("请先填写用户名和密码，再来完成下面的内容！", "Register3.aspx");
                    // Response.End ends the request at this point, so nothing after it runs.
                    Response.End();
                }
                else
                {
                    int UserID = 0;
                    if (int.TryParse(MIROVIA.Services.UserService.Instance().GetUserIDCookies(), out UserID))
                    {
                        Utility.Jscript.AlertAndRedirect("请先填写用户名和密码，再来完成下面的内容！", "Register3.aspx");
                        Response.End();
                    }
                    else
                    {
                        this.ViewState["UserID"] = MIROVIA.Services.UserService.Instance().GetUserIDCookies();
                        Bind();
                    }

                }

            }
        }


        protected void Bind()
        {
            // baseBind must run first, because the area list below is filtered by the ProvinceID
            // of the loaded Teacher.
            baseBind();

            IList<object> _CanTeachScience = MIROVIA.AF.Persistence.PersistenceService.Instance().GetAll(typeof(DomainModel.Entities.CanTeachScience));
            // A null subject list redirects to Default.aspx and ends the request. An empty list
            // simply leaves the list box unbound.
            if (_CanTeachScience == null) { Utility.Jscript.AlertAndRedirect("系统异常-register4 78", "Default.aspx"); Response.End(); }
            if (_CanTeachScience.Count > 0)
            {
                this.lbCanTeachScience.DataSource = _CanTeachScience;
                this.lbCanTeachScience.DataTextField = "CanTeachScienceName";
                this.lbCanTeachScience.DataValueField = "ID";
                this.lbCanTeachScience.DataBind();

            }
            //以下是 可授课区域   当前城市下的所有地区
            IList<object> _CanTeachAddress = MIROVIA.AF.Persistence.PersistenceService.Instance().GetDataByHQL("from CanTeachAddress c Where c.ProvinceID='" + this.userInfoModel.ProvinceID.ToString() + "'");
            // Only areas whose ProvinceID matches the teacher's ProvinceID are offered.
            if (_CanTeachAddress != null)
            {
                this.lbCanTeachAddress.DataSource = _CanTeachAddress;
                this.lbCanTeachAddress.DataTextField = "CanTeachAddressName";
                this.lbCanTeachAddress.DataValueField = "ID";
                this.lbCanTeachAddress.DataBind();
            }
            //老师指导    cblCanTeachType
            foreach (string teachertype in Enum.GetNames(typeof(MIROVIA.Enums.CanTeachType)))
            {
                // Teaching types, resume statuses and sources are listed by enum member name, used
                // as both text and value. This lets R4Submit_Click turn a selected value back into
                // the enum with Enum.Parse.
                this.cblCanTeachType.Items.Add(new ListItem(teachertype, teachertype));
            }
            //简历详细             rblResumeStatus
            foreach (string ResumeStatus in Enum.GetNames(typeof(MIROVIA.Enums.ResumeStatus)))
            {
                this.rblResumeStatus.Items.Add(new ListItem(ResumeStatus, ResumeStatus));
            }
            foreach (string key in Enum.GetNames(typeof(MIROVIA.Enums.WhereFromState)))
            {
                this.ddlWhereFrom.Items.Add(new ListItem(key, key));
            }
            // A blank prompt item goes in at index 0. An empty selected value is later stored as
            // WhereFromState.其它.
            this.ddlWhereFrom.Items.Insert(0, new ListItem("-请选择来路-", ""));

        }

        protected void baseBind()
        {
            // Looks up the Teacher keyed by the user-ID cookie value. If no record is found, the
            // page redirects to Default.aspx and ends the request.
            userInfoModel = (DomainModel.Entities.Teacher)MIROVIA.AF.Persistence.PersistenceService.Instance().Get(typeof(DomainModel.Entities.Teacher), MIROVIA.Services.UserService.Instance().GetUserIDCookies());
            if (userInfoModel == null) { Utility.Jscript.AlertAndRedirect("系统异常-register4 78", "Default.aspx"); Response.End(); }
        }

        protected void R4Submit_Click(object sender, ImageClickEventArgs e)
        {
            baseBind();
            // The hidden field holds a comma-separated list, and empty entries are dropped, so
            // "3,7," counts as 2 subjects. Between 1 and 15 subjects are accepted.
            int scienceCount = this.CanTeachScience.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
            if (scienceCount < 1 || scienceCount > 15)
            {
                Utility.Jscript.Alert("可教授科目 请保持在1-15个之间");
                return;

            }
            // Each check shows an alert and returns without saving, so only the first failing
            // check is reported.
            if (this.Certification.Value == "")
            {
                Utility.Jscript.Alert("所获证书");
                return;

            }

            if (string.IsNullOrEmpty(OnselfDescription.Value))
            {
                Utility.Jscript.Alert("自我描述");
                return;
            }


            // The same counting rule applies to areas, with 1 to 18 allowed.
            int addressCount = this.CanTeachAddress.Value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
            if (addressCount < 1 || addressCount > 18)
            {
                Utility.Jscript.Alert("可授课区域 请保持在1-18个之间");
                return;

            }
            if (string.IsNullOrEmpty(this.rblResumeStatus.SelectedValue))
            {
                Utility.Jscript.Alert("简历状态");
                return;
            }
            //注册4 的Validation完成
            string canTeachScience = this.CanTeachScience.Value;
            // The last character of the list is dropped, so "3,7," is stored as "3,7". The count
            // check above guarantees the string has at least one character.
            this.userInfoModel.CanTeachScience = canTeachScience.Substring(0, canTeachScience.Length - 1);
            this.userInfoModel.OthersTeachScience = this.OthersTeachScience.Value;
            // The long text fields are limited with LeftStr to 1000 or 1200 characters before they
            // are stored.
            this.userInfoModel.Certification = Utility.Utility.LeftStr(this.Certification.Value, 1000);
            this.userInfoModel.OnselfDescription = Utility.Utility.LeftStr(this.OnselfDescription.Value, 1200);
            // The area list is cut to 200 characters with LeftStr, and then its final character is
            // removed.
            string canTeachAddress = Utility.Utility.LeftStr(this.CanTeachAddress.Value, 200);
            this.userInfoModel.CanTeachAddress = canTeachAddress.Substring(0, canTeachAddress.Length - 1);
            this.userInfoModel.CanTeachDetailsAddress = Utility.Utility.LeftStr(this.CanTeachDetailsAddress.Value, 1200);
            this.userInfoModel.TeachResume = this.TeachResume.Value;
            string canTeachType = "";
            // Selected teaching types are joined as "A,B," and the trailing comma is trimmed
            // afterwards. When nothing is selected, an empty string is stored.
            foreach (ListItem item in this.cblCanTeachType.Items)
            {
                if (item.Selected)
                {
                    canTeachType = canTeachType + item.Value + ",";
                }
            }
            canTeachType = canTeachType.Length > 0 ? canTeachType.Substring(0, canTeachType.Length - 1) : canTeachType;
            this.userInfoModel.CanTeachType = canTeachType;
            this.userInfoModel.AskForMoney = this.AskForMoney.Value;
            // The radio value is an enum name written by Bind, so Enum.Parse turns it back into a
            // ResumeStatus. The earlier check ensures that a value is selected.
            this.userInfoModel.ResumeStatus = (MIROVIA.Enums.ResumeStatus)Enum.Parse(typeof(MIROVIA.Enums.ResumeStatus), this.rblResumeStatus.SelectedValue);
            if (this.ddlWhereFrom.SelectedValue == "")
            {
                this.userInfoModel.WhereFrom = MIROVIA.Enums.WhereFromState.其它;//默认值
            }
            else
            {
                this.userInfoModel.WhereFrom = (MIROVIA.Enums.WhereFromState)Enum.Parse(typeof(MIROVIA.Enums.WhereFromState), this.ddlWhereFrom.SelectedValue);
            }
            // All changes are written in a single Update of the Teacher record. The visitor then
            // gets a success alert and is sent to Default.aspx.
            MIROVIA.AF.Persistence.PersistenceService.Instance().Update(this.userInfoModel);
            Utility.Jscript.AlertAndRedirect("注册成功！", "Default.aspx");
            Response.End();
        }
    }
}
