/*
 * Shows one site message, picked by the ID query value, only to the user who owns it: the sender
 * when the message is a copy, otherwise the receiver. Bind fills the body, sender and subject
 * literals, marks the message read and keeps its ID in view state. The reply button later reads
 * that ID to build the reply link.
 */
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Web.SMember
{
    public partial class MessageDetail : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only on the first request, and on postback the button handlers rely on
            // the ID kept in view state.
            if (!Page.IsPostBack)
            {
                if (Request["ID"] != null)
                {
                    if (!String.IsNullOrEmpty(Request["ID"]))
                    {
                        this.Bind(Request["ID"]);
                    }
                    else
                    {

                        Utility.Jscript.AlertAndRedirect("参数异常！", "MessagesRecevi.aspx");
                    }

                }
                else
                {

                    Utility.Jscript.AlertAndRedirect("参数异常！", "MessagesRecevi.aspx");
                }

            }

        }

        private void Bind(string ID)
        {
            if (String.IsNullOrEmpty(ID))
            {
                return;
            }
            DomainModel.Entities.Message MessageInfo = MIROVIA.Services.MessageService.Instance().Get(ID);
            // Ownership is compared against the user ID cookie, so a missing message and someone
            // else's message get the same not-found alert.
            if (MessageInfo == null || (MessageInfo.Iscopy ? MessageInfo.SenderID : MessageInfo.ReceiverID) != MIROVIA.Services.UserService.Instance().GetUserIDCookies())
            {
                Utility.Jscript.AlertAndRedirect("不存在此站内信，或已经被删除！", "MessagesRecevi.aspx");
                return;
            }
            // The body is HTML-decoded and written as markup, so stored HTML renders, and system
            // messages also pass through ChangeAhref. Sender and subject are encoded for display
            // instead.
            this.ltBody.Text = MessageInfo.IsSystem ? MIROVIA.Services.MessageService.Instance().ChangeAhref(Server.HtmlDecode(MessageInfo.Body)) : Server.HtmlDecode(MessageInfo.Body);
            this.ltSender.Text = Server.HtmlEncode(MessageInfo.Sender);
            this.ltSubject.Text = Server.HtmlEncode(Server.HtmlDecode(MessageInfo.Subject));
            if (MessageInfo.IsSystem)
            {
                // System messages offer no reply, so the reply button is hidden for them.
                this.Submit1.Visible = false;
            }
            else
            {
                this.Submit1.Visible = true;
            }


            // Marking the message read comes after the ownership check, so a view by anyone else
            // leaves its state unchanged.
            MIROVIA.Services.MessageService.Instance().ReadMessage(MessageInfo.ID);//更新阅读状态

            this.ViewState["ID"] = MessageInfo.ID.ToString();
            MessageInfo = null;
        }


        protected  void Submit1_ServerClick(object sender, EventArgs e)
        {
            if (this.ViewState["ID"] != null)
            {
                // If nothing was bound, view state holds no ID and the click does nothing.
                Response.Redirect(MIROVIA.Services.MessageService.Instance().GetReplayToUrl(this.ViewState["ID"].ToString()));
            }
        }

        protected  void Submit2_ServerClick(object sender, EventArgs e)
        {

            Response.Redirect("MessagesRecevi.aspx");
        }
    }
}
