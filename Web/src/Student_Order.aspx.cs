/*
 * Handles a student's tutoring order. The load handler applies the SEO settings and then redirects
 * to /Default.aspx. The submit handler checks the required fields, builds an ongoing StudentOrder
 * with province and city taken from CheckCookieService, saves it, then alerts and redirects to the
 * teacher list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.Enums;
using MIROVIA.Services;

namespace Web
{
    public partial class Student_Order : MIROVIA.PageBase.PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            SEOService.Instance().SetSEO(this.Page);
            Response.Redirect("/Default.aspx");
        }


        protected void Submit1_ServerClick(object sender, EventArgs e)
        {
            // A missing user name, phone number, grade, subject or price returns silently with no
            // message. Only a price that fails the decimal check produces an alert.
            if (string.IsNullOrEmpty(Request["UserName"])) return;
            if (string.IsNullOrEmpty(Request["Tel"])) return;
            if (string.IsNullOrEmpty(Request["Grade"])) return;
            if (string.IsNullOrEmpty(Request["Science"])) return;
            if (string.IsNullOrEmpty(Request["Price"])) return;
            if (!Utility.Utility.Isdecimal(Request["Price"]))
            {
                Utility.Jscript.Alert("报酬的类型不对，请重新填写");
                return;
            }

            var reService = StudentOrderService.Instance();
            StudentOrder model = new StudentOrder();
            model.UserName = Request["UserName"].ToString();
            model.Tel = Request["Tel"].ToString();
            // The grade must be text that Enum.Parse accepts for GradeState, either a member name
            // or its number. The price has already passed Utility.Utility.Isdecimal before
            // decimal.Parse runs.
            model.Grade = (GradeState)Enum.Parse(typeof(GradeState), Request["Grade"].ToString());
            model.Science = Request["Science"].ToString();
            model.Price = decimal.Parse(Request["Price"].ToString());
            model.Address = Request["Address"] == null ? "" : Request["Address"].ToString();
            // Others is cut to its first 400 characters, so a 450-character note keeps only 400.
            // An absent value becomes an empty string.
            model.Others = Request["Others"] == null ? "" : Request["Others"].ToString().Length > 400
                                                                ? Request["Others"].ToString().Substring(0, 400)
                                                                : Request["Others"].ToString();
            model.Address = Request["Address"] == null ? "" : Request["Address"].ToString();

            model.ProvinceID = CheckCookieService.Instance().GetProvinceID();
            model.CityID = CheckCookieService.Instance().GetCityID();

            // New orders are saved as real, ongoing and not deleted. The close date is set to 1
            // January 1970 and the creation date to the current time.
            model.IsReal = true;
            model.OrderState = MIROVIA.Enums.OrderState.Ongoing;
            model.CloseDate = DateTime.Parse("1970-1-1");
            model.IsDel = false;
            model.CreateDate = DateTime.Now;
            try
            {
                // A failed save propagates out of the handler, so the success alert is reached
                // only after Save returns.
                reService.Save(model);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            Utility.Jscript.AlertAndRedirect("订单已经发布成功，请您等待我们的教员主动跟您联系。或您还可以直接给教员发预约。", "TeacherList.aspx");
        }
    }
}
