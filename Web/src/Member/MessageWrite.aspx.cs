/*
 * Lets a teacher write and send a message. On first load, the MessageWriteState query value
 * chooses how the form is prefilled: New (and any undefined value) takes the receiver from the
 * query, and ReplyTo quotes a received message. The other states leave the form empty. Submit
 * validates the fields, resolves the receiver's ID, builds a Message from the current teacher as
 * sender, hands it to MessageService.Sender and returns to the inbox. The class is not partial, so
 * its controls are declared here.
 */
using System;
using MIROVIA.Services;
using MIROVIA.Enums;
using DomainModel.Entities;
using Utility;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Cache;

namespace Web.Member
{
    /// <summary>
    /// MessageWrite 的摘要说明。
    /// </summary>
    public class MessageWrite : System.Web.UI.Page
    {
        /// <summary>
        /// These fields are bound to the page's controls by matching ID, so renaming one requires
        /// the same change in the markup.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText Receiver;
        protected global::System.Web.UI.HtmlControls.HtmlInputText subject;
        protected global::System.Web.UI.HtmlControls.HtmlTextArea body ;
        protected System.Web.UI.HtmlControls.HtmlInputSubmit Submit1;

        /// <summary>
        /// Set only during the first load; it is not kept in ViewState and has no value on
        /// postback.
        /// </summary>
        private MessageWriteState messageWriteState;
        protected string _Title = ConfigData.Title;


        protected void Page_Load(object sender, System.EventArgs e)
        {
            if ((!this.IsPostBack))
            {
                if (Request["MessageWriteState"] != null && !string.IsNullOrEmpty(Request["MessageWriteState"]))
                {
                    try
                    {
                        // Enum.Parse accepts names and numbers. A number that is not defined (e.g.
                        // "99") reaches the default branch and gets BaseBind, while unknown text
                        // throws and is caught below.
                        messageWriteState = (MessageWriteState)Enum.Parse(typeof(MessageWriteState), Request["MessageWriteState"]);
                        switch (messageWriteState)
                        {
                            case MessageWriteState.New:
                                BaseBind();
                                break;
                            case MessageWriteState.ReplyTo:
                                ReplayToBind();
                                break;
                            case MessageWriteState.OnlineApplication:
                                OnlineApplicationBind();
                                break;
                            case MessageWriteState.Nomal:
                                break;
                            default :
                                BaseBind();
                                break;
                        }
                    }
                    catch(Exception  ex)
                    {
                        // Every failure during binding, including an invalid state name or a
                        // current user who is not a Teacher, ends with the exception text and a
                        // redirect to the inbox.
                        Jscript.AlertAndRedirect(ex.Message.ToString(), "MessagesRecevi.aspx");
                    }
                }
            }
        }

        /// <summary>
        /// 绑定基础信件编辑框
        /// </summary>
        private void BaseBind()
        {
            // New messages need a receiver name in the query. Without one, the user is sent back a
            // page in the browser history.
            string receiver =Request["Receiver"]==null ? string.Empty:Request["Receiver"];
            if (string.IsNullOrEmpty(receiver))
            {
                Utility.Jscript.Alert("接收人不能为空！");
                Utility.Jscript.GoHistory(-1);
                return;
            }
            this.Receiver.Value = receiver;
        }

        /// <summary>
        /// 绑定信件回复信息
        /// </summary>
        private void ReplayToBind()
        {
            if (Request["ReplayToMessageID"] ==null )
            {
                Utility.Jscript.Alert("回复信件不可以为空！");
                Utility.Jscript.GoHistory(-1);
                return;
            }

            // A present but empty ID is rejected with the same alert as a missing one.
            if (string.IsNullOrEmpty(Request["ReplayToMessageID"]))
            {
                Utility.Jscript.Alert("回复信件不可以为空！");
                Utility.Jscript.GoHistory(-1);
                return;
            }
            string ReplayToMessageID = Request["ReplayToMessageID"];
            MessageService ser = MessageService.Instance ();
            Message msg = ser.Get(ReplayToMessageID);

            if (msg == null)
            {
                Utility.Jscript.Alert("回复信件不存在或是已经被删除！");
                Utility.Jscript.GoHistory(-1);
                return;
            }

            if (msg.IsDel)
            {
                Utility.Jscript.Alert("回复信件已经被删除！");
                Utility.Jscript.GoHistory(-1);
                return;
            }

            // The cast throws if the current user entity is not a Teacher; the catch in Page_Load
            // handles that.
            Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();

            if (teacher == null)
            {

                Utility.Jscript.AlertAndRedirect("您还未登录或长时间未操作，请重新登录！", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));

                return;
            }
            // A reply is allowed only to a message received by this teacher, compared by user
            // name.
            if (msg.Receiver != teacher.UserName)
            {
                Utility.Jscript.Alert("您回复的信件不是您自己的！");
                Utility.Jscript.GoHistory(-1);
                return;
            }

            // An unread message cannot be replied to, so the user has to open it first;
            // MessageDetail marks it read.
            if (msg.State == MessageState.Unread)
            {
                Utility.Jscript.Alert("未读信息不可以直接回复！");
                Utility.Jscript.GoHistory(-1);
                return;
            }

            this.Receiver.Value = msg.Sender;
            // For example, a message from "amy" titled "Hi" becomes the subject "Re：amy：Hi", and
            // the original sender becomes the receiver.
            this.subject.Value = "Re：" + msg.Sender + "：" + msg.Subject;
            // Five blank lines leave room to type above a separator line. The original body is
            // then decoded in the reverse order of Submit1's encoding: HTML first, then the
            // Utility SQL encoding.
            this.body.Value = "\n\n\n\n\n" + "----------------------" + "\n" + "Re：" + "\n" + Utility.Utility.SqlDecode(Server.HtmlDecode(msg.Body));
            body.Focus();
        }

        private void OnlineApplicationBind()
        {
           
        }


        protected void Submit1_ServerClick(object sender, System.EventArgs e)
        {
            string receiver = string.Empty;
            string sub = string.Empty;
            string mail = string.Empty;
            string iscopy = string.Empty;

            // Empty receiver, subject or body values end the handler silently, without an alert.
            receiver = this.Receiver.Value.Trim();
            sub = this.subject.Value.Trim();
            mail = this.body.Value.Trim();

            // Only the value "1" marks the message as a copy; anything else, or no value, sends a
            // normal message.
            if (Request["iscopy"] != null && !string.IsNullOrEmpty(Request["iscopy"]))
            {
                iscopy = Request["iscopy"];
            }

            if (string.IsNullOrEmpty(receiver))
            {
                return;
            }
            else if (string.IsNullOrEmpty(sub))
            {
                return;
            }
            else if (string.IsNullOrEmpty(mail))
            {
                return;
            }
            else if (!UserService.Instance().IsExistsUserName(receiver))
            {
                Jscript.Alert("不存在接收人", this.Page);
                return;
            }
            else if (sub.Length > 200)
            {
                Jscript.Alert("主题超长，长度最长只能为100汉字", this.Page);
                return;
            }
            else if (mail.Length > 2000)
            {
                Jscript.Alert("内容超长，长度最长只能为1000汉字", this.Page);
                return;
            }

            //开始发送信息
            string receiverID = UserService.Instance().GetUserID(receiver);
            // Even after IsExistsUserName has passed, an empty ID lookup still stops the send.
            if (string.IsNullOrEmpty(receiverID))
            {
                Jscript.Alert("接收人不存在", this.Page);
                return;

            }
            Teacher teacher = (Teacher)UserService.Instance().GetCurrentUserEntiti();
            if (teacher == null)
            {
                Jscript.AlertAndRedirect("您还未登录，请重新登录！", UserService.Instance().GetGoToLoginUrl(Request.Url.ToString()));
                return;
            }

            Message msg = new Message();
            
            // The body is stored SQL-encoded and then HTML-encoded. ReplayToBind and MessageDetail
            // decode it, while the subject is stored as typed.
            msg.Body = Server.HtmlEncode(Utility.Utility.SqlEncode(mail));
            
           if (iscopy == "1")
            {
                msg.Iscopy = true;
            }
            else
            {
                msg.Iscopy = false ;
            }
            msg.LastModified = System.DateTime.Now;
            msg.Receiver = receiver;
            msg.ReceiverID = receiverID;
            msg.Sender = teacher.UserName;
            msg.SenderID = teacher.ID.ToString() ;
            // New messages start Unread, so the receiver cannot reply until they have opened the
            // message.
            msg.State = MessageState.Unread;
            msg.Subject =  sub;

            MessageService.Instance().Sender(msg);

            
            msg = null;

            //发送成功！
            Response.Redirect("MessagesRecevi.aspx");
        }
    }



}
