/*
 * On first load, rebuilds the Google sitemap through WebUtility.BuildGoogleSitemap and then the
 * Baidu one through setSEXml.toBaiDuXml, writing a success or failure message for each straight
 * into the response. Both run in sequence on every GET, and a failed Google build does not stop
 * the Baidu build.
 */
using System;

using System.Web;
using System.Web.UI;
using Utility;
using System.Xml.Xsl;
using DomainModel.Entities;
using MIROVIA.PageBase;
using MIROVIA.Services;
using MIROVIA.Enums;
using MIROVIA.AF.Persistence;
namespace Web
{
    public class BuildGoogleSitemap : MIROVIA.PageBase.PageBase
    {
                protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected void Page_Load(object sender, System.EventArgs e)
        {

            if (!this.Page.IsPostBack)
            {
                if (WebUtility.BuildGoogleSitemap())
                {

                    Response.Write("Google 生成成功！");
                }
                else
                {
                    Response.Write("生成失败！");
                }

                if (setSEXml.toBaiDuXml())
                {
                    Response.Write("Baidu 生成成功！");
                }
                else
                {
                    Response.Write("生成失败！");
                }

            }

        }
    }
}
