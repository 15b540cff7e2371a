/*
 * Returns HTML for a subject dropdown in answer to an AJAX request. A scienceType query value
 * below 1 writes the service's complete list unchanged. Otherwise, each CanTeachScience of that
 * type becomes an option element whose value is its ID and whose text is the full name the service
 * gives for that ID.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using MIROVIA.Services;
using System.Collections;

namespace Web.Ajax
{
    public partial class CanTeachScienceList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int scienceType = HT.DNTRequest.DNTRequest.GetInt("scienceType", 0);
            
            // A missing value defaults to 0, so both an absent scienceType and scienceType=-3 get
            // the complete list.
            if (scienceType < 1)
            {
                Response.Write(CanTeachScienceService.Instance().GetAllCanteachSecienceList());
                return;
            }
           
            StringBuilder sb = new StringBuilder();
            IList list = CanTeachScienceService.Instance().GetCanTeachSecienceByType(scienceType);
            if (list.Count > 0)
            {
                foreach (object obj in list)
                {
                    // Items of any other type are skipped without error, and an empty list writes
                    // an empty response.
                    if (obj is DomainModel.Entities.CanTeachScience)
                    {
                        DomainModel.Entities.CanTeachScience item = (DomainModel.Entities.CanTeachScience)obj;
                        sb.AppendFormat("<option value=\"{0}\">{1}</option>", item.ID.ToString(), CanTeachScienceService.Instance().GetCanTeachScienceAllName(item.ID));
                    }
                }
            }
            Response.Write(sb.ToString());
           


        }
    }
}
