/*
 * Every load of this page, postback or not, removes the "NewsNotice" entry from the shared
 * DataCache instance; the page does no other work.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DomainModel.Entities;
using Utility;
using MIROVIA.Services;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;
using MIROVIA.AF.Common;
using System.Collections.Generic;
public partial class Lanletia_ClearCache : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        //清除首页公告
        MIROVIA.AF.Cache.DataCache.Instance().Remove("NewsNotice");
    }
}
