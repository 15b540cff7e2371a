/*
 * Lets an admin view and edit one stored Message. On the first GET, the query-string id goes
 * through SqlIn, the record is loaded via PersistenceService and copied into the form, and the id
 * is kept in ViewState. The save button reloads the same record by that ViewState id, overwrites
 * its fields from the form and updates it. The cancel button reloads the page for that id, which
 * drops unsaved edits. Both buttons depend on Bind having stored the id first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MIROVIA.Services;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using MIROVIA.Enums;
using Utility;
using FredCK.FCKeditorV2;
namespace Lanletia
{
    public partial class Message_Edit : System.Web.UI.Page
    {
        /// <summary>
        /// Needs both an admin login and the 站内信管理 power. The message is loaded only on the first
        /// GET, so a postback keeps whatever the form already holds.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.站内信管理))
            {
                // Response.Redirect with one argument also ends the response, so nothing below
                // runs for a user without the power.
                Response.Redirect("err.htm");
            }
            if (!Page.IsPostBack)
            {
                if (Request.QueryString["id"] != null)
                {
                    Bind(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错!", "Message_Index.aspx");
                    // Response.End stops processing here, so an empty form is never rendered after
                    // the alert.
                    Response.End();
                }
            }
        }
        /// <summary>
        /// A null gives an empty string; otherwise the object's text (an enum name when called from
        /// BindState) goes to MessageStateHelper for a display name.
        /// </summary>
        public string GetStateName(object state)
        {
            if (state == null)
            {
                return string.Empty;
            }
            return MessageStateHelper.GetMessageStateHelper(state.ToString());
        }
        private void BindState()
        {
            foreach (string s in Enum.GetNames(typeof(MessageState)))
            {
                // Each item shows the display name and stores the member's numeric value as text,
                // e.g. Value "2" for a member equal to 2. btnAdd_Click turns that back into the
                // enum with Enum.Parse, which accepts numeric strings.
                ddlState.Items.Add(new ListItem(GetStateName(s), ((int)(MessageState)Enum.Parse(typeof(MessageState), s)).ToString()));
            }
            // The placeholder's value "0" passes through Enum.Parse as MessageState value 0.
            ddlState.Items.Insert(0, new ListItem("请选择", "0"));
        }
        private void Bind(string id)
        {
            // The list is filled only here, on the first GET, and survives postbacks through view
            // state. It must be filled before SelectedValue is set below.
            BindState();
            PersistenceService per = PersistenceService.Instance();
            if (string.IsNullOrEmpty(id.ToString()))
            {
                Jscript.AlertAndRedirect("参数出错!", "Message_Index.aspx");
                Response.End();

            }
            // Both button handlers read this entry, so Bind must have run on an earlier request of
            // this page.
            ViewState["id"] = id.ToString();


            Message message = new Message();

            // When Get returns null, the form stays blank apart from the state list.
            message = (Message)per.Get(typeof(Message), id);


            if (message != null)
            {
                txtSubject.Text = message.Subject;
                // Sender and receiver are Literals, whose text is kept in view state, so
                // btnAdd_Click writes back exactly what was loaded here.
                ltSender.Text = message.Sender;
                ltReceiver.Text = message.Receiver;
                txtBody.Text = message.Body;
                ddlState.SelectedValue = ((int)message.State).ToString();
                // Dates are written in the current culture and read back by DateTime.Parse on
                // save, so the round trip relies on the same culture.
                txtCreateDate.Text = message.CreateDate.ToString();
                txtLastModified.Text = message.LastModified.ToString();

                if (message.IsDel)
                {
                    chxIsDel.Checked = true;
                }
                else
                {
                    chxIsDel.Checked = false;
                }
                if (message.IsSystem)
                {
                    chxIsSystem.Checked = true;
                }
                else
                {
                    chxIsSystem.Checked = false;
                }
                message = null;
            }


        }



        protected void btnAdd_Click(object sender, EventArgs e)
        {
            PersistenceService per = PersistenceService.Instance();

            // The record is fetched again by the ViewState id rather than kept from Bind, and
            // every field below overwrites it.
            Message message = (Message)PersistenceService.Instance().Get(typeof(Message), ViewState["id"].ToString());

            message.Subject = txtSubject.Text;
            message.Sender = ltSender.Text;
            message.Receiver = ltReceiver.Text;
            message.Body = txtBody.Text;
            message.State = (MessageState)Enum.Parse(typeof(MessageState), ddlState.SelectedValue);
            message.CreateDate = DateTime.Parse(txtCreateDate.Text);
            message.LastModified = DateTime.Parse(txtLastModified.Text);
            if (chxIsDel.Checked)
            {
                message.IsDel = true;
            }
            else
            {
                message.IsDel = false;
            }

            if (chxIsSystem.Checked)
            {
                message.IsSystem = true;
            }
            else
            {
                message.IsSystem = false;
            }



            per.Update(message);
            Jscript.AlertAndRedirect("修改成功！", "Message_Index.aspx");
            Response.End();
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Redirecting to the same id starts a fresh GET, so Bind reloads the stored values.
            Response.Redirect("Message_Edit.aspx?id=" + ViewState["id"].ToString());
            Response.End();
        }
    }

}
