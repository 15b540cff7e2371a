/*
 * Shows one message to its owner and marks it read. A copy belongs to its sender and any other
 * message to its receiver, compared with the user-ID cookie. The message ID is kept in ViewState
 * so that the reply button can build the reply address on postback.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using Utility;
using DomainModel.Entities;

namespace Web.Member
{
    public partial class MessageDetail : System.Web.UI.Page
    {
        protected string _Title = ConfigData.Title;
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // A missing ID and an empty ID both give the same parameter alert and return to
                // the inbox.
                if (Request["ID"] != null)
                {
                    if (!string.IsNullOrEmpty(Request["ID"]))
                    {
                        Bind(Request["ID"]);
                    }
                    else
                    {
                        Jscript.AlertAndRedirect("参数异常！", "MessagesRecevi.aspx");
                    }
                }
                else
                {
                    Jscript.AlertAndRedirect("参数异常！", "MessagesRecevi.aspx");
                }
            }
        }
        void Bind(string ID)
        {
            if (string.IsNullOrEmpty(ID))
            {
                return;
            }
            Message model = MessageService.Instance().Get(ID);
            // A message owned by someone else gets the same "does not exist or was deleted" reply
            // as one that is missing.
            if (model == null || (model.Iscopy ? model.SenderID : model.ReceiverID) != UserService.Instance().GetUserIDCookies())
            {
                Jscript.AlertAndRedirect("不存在此站内信，或已经被删除！", "MessagesRecevi.aspx");
                return;
            }
            // The body is decoded and written into a Literal as HTML; system messages also pass
            // through ChangeAhref. The subject is decoded and then encoded again, so a stored
            // "&amp;" shows as "&" and is not escaped twice.
            ltBody.Text = model.IsSystem ? MessageService.Instance().ChangeAhref(Server.HtmlDecode(model.Body)) : Server.HtmlDecode(model.Body);
            ltSender.Text = Server.HtmlEncode(model.Sender);
            ltSubject.Text = Server.HtmlEncode(Server.HtmlDecode(model.Subject));
            // System messages cannot be replied to, so the reply button is hidden for them.
            if (model.IsSystem)
            {
                Submit1.Visible = false;
            }
            else
            {
                Submit1.Visible = true;
            }
            // The message is marked read only after the ownership check has passed. MessageWrite
            // refuses to reply to unread messages.
            MessageService.Instance().ReadMessage(model.ID);

            ViewState["ID"] = model.ID.ToString();
            model = null;
        }
        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            if (ViewState["ID"] != null)
            {
                Response.Redirect(MessageService.Instance().GetReplayToUrl(ViewState["ID"].ToString()));
            }
        }
        protected void Submit2_ServerClick(object sender, EventArgs e)
        {
            Response.Redirect("MessagesRecevi.aspx");
        }
    }
}
