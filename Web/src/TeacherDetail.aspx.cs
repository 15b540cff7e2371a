/*
 * Renders a public teacher profile page. Page_Load sets SEO data and records the current URL. On
 * first load it finds the teacher by the ID query value through PersistenceService, or else by the
 * SNo serial number. It ends the response with an alert when neither value is given, nothing is
 * found, or the record is flagged deleted. The found Teacher then goes through Bind, which fills
 * the literals and links; CheckUserIsRegister, which picks the info table to show from the login
 * cookie; and BindShowHidenDiv, which sets two rows' visibility by teacher standing.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DomainModel.Entities;
using Utility;
using HT.DNTRequest;
using MIROVIA.PageBase;
using MIROVIA.Services;
using MIROVIA.Services.User;
using MIROVIA.AF.Persistence;

namespace Web
{
    public partial class TeacherDetail : MIROVIA.PageBase.PageBase
    {
        /// <summary>
        /// One TeacherService instance kept for the page, used only to build the real name shown in
        /// Bind.
        /// </summary>
        TeacherService uDAL = TeacherService.Instance();
        /// <summary>
        /// Target of the send/apply link; Bind sets it from the viewer's member type.
        /// </summary>
        public string SendEmailURL = string.Empty;
        /// <summary>
        /// Default photo path, replaced in Bind when the teacher has a photo.
        /// </summary>
        protected string PhotoImg = "images/photo.gif";
        /// <summary>
        /// Stays empty for logged-in viewers; for anonymous ones CheckUserIsRegister sets it to the
        /// encoded current URL.
        /// </summary>
        protected string urlReferrer = string.Empty;
        protected string thisUrl = string.Empty;
        protected string NewMessageURL = string.Empty;
        protected string CollectionURL = string.Empty;
        protected string RecommendURl = string.Empty;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any lookup.
            SEOService.Instance().SetSEO(this.Page);
            thisUrl = Request.Url.ToString();
            RecommendURl = Request.Url.ToString();
            if (!Page.IsPostBack)
            {
                // ID takes precedence: SNo is read only when ID is missing or empty.
                string queryStringId = DNTRequest.GetQueryString("ID");
                Teacher model = null;

                if (string.IsNullOrEmpty(queryStringId))
                {
                    string queryStringSnoId = DNTRequest.GetQueryString("SNo");
                    if (string.IsNullOrEmpty(queryStringSnoId))
                    {
                        Jscript.AlertAndRedirect("参数异常", "Default.aspx");
                        // Response.End aborts the request, so none of the code below runs with a
                        // null model.
                        Response.End();
                    }
                    else
                    {
                        model = TeacherService.Instance().GetUserInfoBySarialNumber(queryStringSnoId);
                        if (model == null)
                        {
                            //不存在时
                            Jscript.Alert("数据不存在，或已经被删除");
                            // The alert and back-navigation scripts are registered before ending,
                            // so the visitor returns to the previous page.
                            Jscript.GoHistory(-1);
                            Response.End();
                        }
                        // Only reached when a model was found; a record with IsDel set is treated
                        // exactly like a missing one.
                        if (model.IsDel)
                        {
                            //已经删除
                            Jscript.Alert("数据不存在，或已经被删除");
                            Jscript.GoHistory(-1);
                            Response.End();
                        }

                    }
                }
                else
                {
                    // Looks the record up by key using the raw query text and casts the result to
                    // Teacher.
                    model = (Teacher)PersistenceService.Instance().Get(typeof(Teacher), queryStringId);
                    if (model == null)
                    {
                        //不存在时
                        Jscript.Alert("数据不存在，或已经被删除");
                        Jscript.GoHistory(-1);
                        Response.End();
                    }
                    if (model.IsDel)
                    {
                        //已经删除
                        Jscript.Alert("数据不存在，或已经被删除");
                        Jscript.GoHistory(-1);
                        Response.End();
                    }
                }


                // Bind writes ltTStanding first, and BindShowHidenDiv may overwrite it afterwards,
                // so this order matters.
                Bind(model);

                CheckUserIsRegister();
                BindShowHidenDiv(model);
            }

        }

        private void Bind(Teacher model)
        {
            // Both the message link and the collection link are keyed by the teacher's user name,
            // not the ID.
            NewMessageURL = MessageService.Instance().GetNewMessageUrl(model.UserName);
            CollectionURL = CollectionService.Instance().GetCollectionUrl(model.UserName);
            // Decoding before encoding keeps values stored already encoded from being encoded
            // twice: "a&amp;b" decodes to "a&b" and encodes back to "a&amp;b" instead of
            // "a&amp;amp;b".
            ltPhoneNumber.Text = Server.HtmlEncode(Server.HtmlDecode(model.PhoneNumber));
            ltTelePhoneNumber.Text = Server.HtmlEncode(Server.HtmlDecode(model.TelePhoneNumber));
            // An empty QQ number shows nothing; otherwise the text built from it by UserService is
            // shown.
            ltQQNumber.Text = string.IsNullOrEmpty(model.QQNumber) ? string.Empty : UserService.Instance().GetOnlineQQCode(model.QQNumber);

            // Only Checked shows the badge image; every other state shows 未认证 (not verified).
            ltAttestationState.Text = model.AttestationState == MIROVIA.Enums.AttestationState.Checked ? "<img src=\"images/shenfenzheng.png\" alt=\"认证教员\"/>" : "未认证";
            // For a verified teacher, a commit time before 2000-01-01 is treated as unset and
            // shows nothing. A later commit date shows "，认证时间：" followed by its short date.
            ltAttestationStateTime.Text = model.AttestationState == MIROVIA.Enums.AttestationState.Checked ? (model.AttestationStateCommitDateTime < DateTime.Parse("2000-1-1") ? "" : "，认证时间：" + model.AttestationStateCommitDateTime.ToShortDateString()) : "";
            PhotoImg = string.IsNullOrEmpty(model.Photo) ? "images/photo.gif" : model.Photo.ToString();
            HyperLink1.NavigateUrl = CollectionService.Instance().GetCollectionUrl(model.UserName);
            HyperLink1.Target = "_blank";
            // This is the member type of the viewer, not of the teacher being shown.
            MIROVIA.Enums.MemberType memberType = UserService.Instance().GetCurrentUserMemberType();

            // S and any other logged-in type both get the apply URL for this teacher's ID; only
            // None gets the current page URL back.
            if (memberType == MIROVIA.Enums.MemberType.S)
            {
                SendEmailURL = MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString());
            }
            else if (memberType == MIROVIA.Enums.MemberType.None)
            {
                SendEmailURL = Request.Url.ToString();
            }
            else
            {
                SendEmailURL = MessageService.Instance().GetApplicationTeacherUrl(model.ID.ToString());
            }
            // The string returned by Add, called with the teacher ID, is what the page shows as
            // the see count.
            ltSeeCount.Text = SeeUserInfoCountService.Instance().Add(model.ID);
            ltLoginCount.Text = Server.HtmlDecode(model.LoginCount.ToString());
            ltLastLoginTime.Text = Server.HtmlDecode(model.LastModified.ToShortDateString());
            ltSarialNumber.Text = Server.HtmlDecode(model.SarialNumber.ToString());
            ltSarialNumber2.Text = Server.HtmlDecode(model.SarialNumber.ToString());
            ltUserName.Text = Server.HtmlEncode(Server.HtmlDecode(model.UserName));
            // The real name comes from TeacherService rather than straight from the model.
            ltRealName.Text = uDAL.GetRealName(model);
            ltGender.Text = model.Gender ? "男" : "女";
            // NativePlace is passed to ProvinceService, and the name it returns is shown.
            ltTNativePlace.Text = ProvinceService.Instance().GetPovinceName(model.NativePlace);
            ltBirthday.Text = model.Birthday.ToString();
            ltTSchool.Text = Server.HtmlEncode(Server.HtmlDecode(model.School.ToString())); ;
            ltTEducationDegree.Text = Server.HtmlEncode(Server.HtmlDecode(model.EducationDegree));
            ltTProfession.Text = Server.HtmlEncode(Server.HtmlDecode(model.Profession));
            ltTStanding.Text = Server.HtmlEncode(Server.HtmlDecode(model.Standing));
            ltTTeachScience.Text = Server.HtmlEncode(Server.HtmlDecode(model.TeachScience));
            ltTTeachingAge.Text = Server.HtmlDecode(model.TeachingAge.ToString());
            ltTProfessionalTitle.Text = Server.HtmlEncode(Server.HtmlDecode(model.ProfessionalTitle));
            ltTLiveAddress.Text = Server.HtmlEncode(Server.HtmlDecode(model.LiveAddress));
            ltTWorkAddress.Text = Server.HtmlEncode(Server.HtmlDecode(model.WorkAddress.ToString()));
            ltTCanTeachScience.Text = CanTeachScienceService.Instance().GetGetCanTeachScienceAllName(model.CanTeachScience);
            // These long text fields are HTML-decoded and then passed through Utility's SqlDecode
            // and SqlEncode, with no final HtmlEncode as in the fields above.
            ltTOnselfDescription.Text = Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.OnselfDescription.ToString())));
            ltTCertification.Text = Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.Certification.ToString())));
            ltTCanTeachAddress.Text = Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.CanTeachAddress.ToString())));
            ltTCanTeachDetailsAddress.Text = Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.CanTeachDetailsAddress.ToString())));
            ltTCanTeachType.Text = Server.HtmlEncode(Server.HtmlDecode(model.CanTeachType.ToString()));
            ltTTeachResume.Text = Utility.Utility.SqlEncode(Utility.Utility.SqlDecode(Server.HtmlDecode(model.TeachResume.ToString())));

            // A null or empty asking price shows 面议 (negotiable); any other value is HTML-encoded
            // and shown.
            if (string.IsNullOrEmpty(model.AskForMoney))
            {
                ltTAskForMoney.Text = "面议";
            }
            else
            {
                ltTAskForMoney.Text = Server.HtmlEncode(model.AskForMoney.ToString());
            }
        }

        /// <summary>
        /// 根据教员类型，显示隐藏层
        /// </summary>
        /// <param name="model"></param>
        private void BindShowHidenDiv(Teacher model)
        {
            // Only 专业教师 shows the two extra rows, and the other listed standings hide them. A
            // standing not listed here leaves their visibility as the markup set it.
            switch (model.TeacherStanding)
            {
                case MIROVIA.Enums.TeacherStanding.专业教师:
                    {
                        TeacherShowDiv_1.Visible = true;
                        TeacherShowDiv_2.Visible = true;
                        break;
                    }
                case MIROVIA.Enums.TeacherStanding.专业人士其它:
                    {
                        TeacherShowDiv_1.Visible = false;
                        TeacherShowDiv_2.Visible = false;
                        ltTStanding.Text = string.Empty;
                        // For 专业人士其它, the standing text written by Bind is replaced by the
                        // teacher's OtherStanding.
                        ltTStanding.Text = Server.HtmlEncode(model.OtherStanding.ToString());
                        break;
                    }
                case MIROVIA.Enums.TeacherStanding.名校大学生:
                    {
                        TeacherShowDiv_1.Visible = false;
                        TeacherShowDiv_2.Visible = false;
                        break;
                    }
                case MIROVIA.Enums.TeacherStanding.海归外籍人士:
                    {
                        TeacherShowDiv_1.Visible = false;
                        TeacherShowDiv_2.Visible = false;
                        break;
                    }
                case MIROVIA.Enums.TeacherStanding.No1教员:
                    {
                        TeacherShowDiv_1.Visible = false;
                        TeacherShowDiv_2.Visible = false;
                        break;
                    }
            }
        }

        private void CheckUserIsRegister()
        {
            //已经经过登录
            string userCookie = UserService.Instance().GetUserIDCookies();
            // Any non-empty user ID cookie counts as logged in; the cookie is not checked against
            // a user here.
            if (!string.IsNullOrEmpty(userCookie))
            {
                // The full info table and the alternative table are always shown one at a time,
                // never together.
                TeacherInfoShowDiv.Visible = true;
                OthersInfoShow.Visible = false;
                urlReferrer = string.Empty;
            }
            else
            {
                TeacherInfoShowDiv.Visible = false;
                OthersInfoShow.Visible = true;
                // URL-encoded so the full address survives as a single value inside another URL.
                urlReferrer = Server.UrlEncode(Request.Url.ToString());
            }
        }
    }
}
