/*
 * Prepares the ~/App_Data/ViewState folder when the application starts. The folder is created if
 * it is missing. Otherwise, every file in it created more than one hour earlier is deleted. The
 * per-request handlers are empty.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;


namespace Web
{
    public class Global : System.Web.HttpApplication
    {

        protected void Application_Start(object sender, EventArgs e)
        {
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(Server.MapPath("~/App_Data/ViewState/"));
            if (!di.Exists)
            {
                di.Create();
            }
            else
            {
                // As an example of the cutoff, a start at 10:00 deletes files created before
                // 09:00. Only the top folder is scanned, not its subfolders.
                DateTime dt = DateTime.Now.AddHours(-1);
                foreach (System.IO.FileInfo fi in di.GetFiles())
                {
                    if (fi.CreationTime < dt)
                    {
                        fi.Delete();
                    }
                }
            }
        }



        protected void Application_End(object sender, EventArgs e)
        {

        }
        DateTime dt;
        protected void Application_BeginRequest(Object sender, EventArgs E)
        {
        }
        protected void Application_EndRequest(Object sender, EventArgs E)
        {
        }

    }
}
