/*
 * Handles two GET-only actions, chosen by query parameters. A non-empty collectionUserName adds a
 * collection for that name, paired with the referring page's URL. It then redirects to the
 * MyCollection page that matches the current member type, S or T, and every other outcome shows an
 * alert and closes the window. Otherwise, a non-empty DelID deletes that collection and writes OK
 * or NO as plain text for the caller to test.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using MIROVIA.Services;
using MIROVIA.Enums;
using Utility;
namespace Web.Ajax
{
    public partial class DoCollection : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                // collectionUserName takes precedence: when it is present but empty, DelID is not
                // checked and nothing is written.
                if (Request["collectionUserName"] != null)
                {
                    if(! string.IsNullOrEmpty(Request["collectionUserName"].ToString()))
                    {
                        string collectionUserName = Request["collectionUserName"].ToString();
                        AddCollection(collectionUserName);
                        
                    }
                   
                }
                else if (Request["DelID"] != null && !string.IsNullOrEmpty(Request["DelID"].ToString()))
                {
                    PageDel();
                }
            }
        }


        private void AddCollection(string collectionUserName)
        {
            try
            {
                string url = Request.UrlReferrer.ToString();
                bool result = CollectionService.Instance().Add(collectionUserName, url);
                // A false result from Add, or a member type other than S or T, ends with an alert
                // and a closed window rather than a redirect.
                if (result == true)
                {
                    //收藏成功跳转页面
                    if (UserService.Instance().GetCurrentUserMemberType() == MemberType.S)
                    {
                        Jscript.AlertAndRedirect("收藏成功", "/SMember/MyCollection.aspx");
                    }
                    else if (UserService.Instance().GetCurrentUserMemberType() == MemberType.T)
                    {
                        Jscript.AlertAndRedirect("收藏成功", "/Member/MyCollection.aspx");
                    }
                    else
                    {
                        Jscript.Alert("系统异常-ajax-docollection_aspx_69！");
                        Jscript.CloseWindow();
                    }

                }
                else
                {
                    Jscript.Alert("系统异常-ajax-docollection_aspx_76！");
                    Jscript.CloseWindow();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from reading the referrer or from the service reach the user only as
                // their message text.
                Jscript.Alert(ex.Message.ToString());
                Jscript.CloseWindow();
            }
        }

        private void PageDel()
        {
            string id = Request["DelID"].ToString();
            try
            {
                CollectionService.Instance().DelByID(id);
                Response.Write("OK");
            }
            catch (Exception ex) 
            {
                // The exception detail is discarded, so the caller sees only NO.
                Response.Write("NO");
            }
            
        }
    }
}
