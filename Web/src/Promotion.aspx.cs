/*
 * Counts a promotion visit and always ends on the home page. A numeric id in the request is passed
 * to PromotionService.AddPV, then Server.Transfer runs /Default.aspx. A missing or non-numeric id
 * skips the count.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;

namespace Web
{
    public class Promotion : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Request["id"] != null && !string.IsNullOrEmpty(Request["id"].ToString()))
                {
                    int id = 0;
                    if (int.TryParse(Request["id"].ToString(), out id))
                    {
                        //加推广
                        PromotionService.Instance().AddPV(id);
                        Server.Transfer("/Default.aspx");
                    }
                    else
                    {
                        Server.Transfer("/Default.aspx");
                    }
                }
                else
                {
                    Server.Transfer("/Default.aspx");
                }
            }
            catch (System.Threading.ThreadAbortException)
            {
            }
            catch
            {
                // Any other failure, such as AddPV throwing, still ends on the home page.
                Server.Transfer("/Default.aspx");
            }
        }
    }
}
