// Stand-in for the FCKeditor rich-text control (outside code no registry serves): a server control
// whose Value round-trips through a plain textarea.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;

namespace FredCK.FCKeditorV2
{
    [ValidationProperty("Value")]
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value
        {
            get { return (string)ViewState["Value"] ?? ""; }
            set { ViewState["Value"] = value; }
        }

        protected override void Render(HtmlTextWriter writer)
        {
            writer.Write("<textarea name=\"" + UniqueID + "\" id=\"" + ClientID + "\" rows=\"15\" cols=\"80\">"
                + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            Value = postCollection[postDataKey];
            return false;
        }

        public void RaisePostDataChangedEvent()
        {
        }
    }
}
