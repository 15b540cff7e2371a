/*
 * Reads the request value "mth" and writes a fixed pipe-separated list of name=code pairs: "0"
 * gives one list, "1" another, and any other value or no value writes nothing.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Lanletia_Ajax : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        Response.Clear();
        if (Request["mth"] != null)
        {
            if (Request["mth"] == "0")
            {
                Response.Write("大类1=编号1|大类2=编号2");
            }
            else if (Request["mth"] == "1")
            {
                Response.Write("小类1=编号1_1|小类2=编号2_2");

            }
        }
    }
}
