/*
 * Sends JavaScript to the browser, either written straight into the response at the current point
 * or registered as a page startup script. Every message or URL passes through JsString, so quotes
 * and line breaks in it cannot end the script literal early.
 */
using System.Web;
using System.Web.UI;

namespace Utility
{
    public static class Jscript
    {
        private static string JsString(string str)
        {
            // JavaScriptStringEncode escapes without adding quotes, so the result is wrapped in
            // single quotes here; it's becomes 'it\'s'.
            return "'" + HttpUtility.JavaScriptStringEncode(str) + "'";
        }

        private static void WriteScript(string script)
        {
            HttpContext.Current.Response.Write("<script type=\"text/javascript\">" + script + "</script>");
        }

        public static void AlertAndRedirect(string message, string url)
        {
            WriteScript("alert(" + JsString(message) + ");location.replace(" + JsString(url) + ");");
        }

        public static void Alert(string message)
        {
            WriteScript("alert(" + JsString(message) + ");");
        }

        public static void Alert(string message, Page page)
        {
            // RegisterStartupScript ignores a second script with the same type and key, so only
            // the first such alert in one page request is shown.
            page.ClientScript.RegisterStartupScript(page.GetType(), "Alert", "alert(" + JsString(message) + ");", true);
        }

        public static void GoHistory(int value)
        {
            // value is an int and is written as is, so -1 gives history.go(-1).
            WriteScript("history.go(" + value + ");");
        }

        public static void CloseWindow()
        {
            WriteScript("window.close();");
        }

        // alert, then the whole frameset goes to url; the request ends here
        public static void LoginOut(string message, string url)
        {
            WriteScript("alert(" + JsString(message) + ");top.location.href=" + JsString(url) + ";");
            HttpContext.Current.Response.End();
        }

        public static void RefreshParent(string url)
        {
            WriteScript("parent.location.href=" + JsString(url) + ";");
        }

        // the Enter key clicks the control
        public static void SetEnterControl(Control control)
        {
            // keyCode 13 is Enter, and returning false stops the browser's own handling. Assigning
            // document.onkeydown replaces any earlier handler.
            string script = "document.onkeydown=function(e){e=e||window.event;if(e.keyCode==13){var c=document.getElementById(" + JsString(control.ClientID) + ");if(c){c.click();return false;}}};";
            // The fixed key lets only one Enter target be registered per page request.
            control.Page.ClientScript.RegisterStartupScript(typeof(Jscript), "SetEnterControl", script, true);
        }
    }
}
