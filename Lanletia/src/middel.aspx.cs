/*
 * Runs only the admin check on every load, with no power check like the other pages.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using HT.DNTRequest;

public partial class Lanletia_middel : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
    }
}
