/*
 * Applies SEOService settings to the page on every request. All other content comes from its
 * declared user controls, such as RegisterRight.
 */
#region Using
using System;
using System.Web;
using System.Web.Caching;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
#endregion
namespace Web
{
    public partial class Regitser1 : MIROVIA.PageBase.PageBase
    {


        #region PageLoad 处理相关逻辑
        protected void Page_Load(object sender, EventArgs e)
        {
            MIROVIA.Services.SEOService.Instance().SetSEO(this.Page);
        }
        #endregion

    }
}
