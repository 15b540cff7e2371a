/*
 * Edits one StudentOrder. On the first GET, Bind loads the order by the query-string id, fills the
 * province, grade and state lists, selects the stored values and keeps the id in ViewState.
 * btnAdd_Click validates the form, reloads the order by that id, copies each field back and saves
 * it through the service. The city list is refilled in the browser when the province changes, so
 * the save reads the city from the raw posted form.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using MIROVIA.AF.Common;

public partial class Lanletia_Student_Order_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(MIROVIA.Enums.AdminPowerType.学员管理))
        {
            Response.Redirect("err.htm");
        }

        if (!this.Page.IsPostBack)
        {
            if (Request.QueryString["id"] != null)
            {
                if (!string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                {
                    Bind(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                }
                else
                {
                    Jscript.AlertAndRedirect("参数出错1!", "Student_Order_Index.aspx");
                    Response.End();
                }
            }
            else
            {
                Jscript.AlertAndRedirect("参数出错2!", "Student_Order_Index.aspx");
                Response.End();
            }
        }
    }
    /// <summary>
    /// Created whenever the page object is built, so it is ready before Page_Load; Bind and
    /// btnAdd_Click both use it.
    /// </summary>
    private StudentOrderService s_Order = StudentOrderService.Instance();

    private void Bind(string id)
    {
        if (string.IsNullOrEmpty(id.ToString()))
        {
            Jscript.AlertAndRedirect("参数出错3!", "Student_Order_Index.aspx");
            Response.End();
        }
        ViewState["id"] = id.ToString();
        StudentOrder model = s_Order.GetStudentOrder(id);
        // Response.End below stops the page, so the code after this check never reads a null
        // model.
        if (model == null)
        {
            Jscript.AlertAndRedirect("信息不存在或已经被删除!", "Student_Order_Index.aspx");
            Response.End();
        }

        AreaService s_Area = AreaService.Instance();
        s_Area.province_bind(ddlProvince);
        // Changing the province runs the browser script XmlCityPost, which changes the city list
        // in the browser, not on the server.
        ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");

        //绑定年级
        foreach (string s in Enum.GetNames(typeof(GradeState)))
        {
            // Grade items show the raw enum name and store its number as text for Enum.Parse on
            // save.
            ddlGrade.Items.Add(new ListItem(s, ((int)(GradeState)Enum.Parse(typeof(GradeState), s)).ToString()));
        }
        ddlGrade.Items.Insert(0, new ListItem("请选择学员年级", "0"));

        //绑定订单状态
        foreach (string s in Enum.GetNames(typeof(OrderState)))
        {
            ddlOrderState.Items.Add(new ListItem(OrderStateHelper.GetOrderStateName(s), ((int)(OrderState)Enum.Parse(typeof(OrderState), s)).ToString()));
        }
        ddlOrderState.Items.Insert(0, new ListItem("请选择订单状态", "0"));
        txtCreateTime.Text = System.DateTime.Now.ToString();
        txtCloseDate.Text = "1970-1-1";




        // 信息绑定
        txtCreateTime.Text = model.CreateDate.ToString();
        // The stored province id must match an item from province_bind; if none does, setting
        // SelectedValue throws ArgumentOutOfRangeException.
        ddlProvince.SelectedValue = model.ProvinceID.ToString();
        ddlCity.Items.Clear();
        // Only the order's own city is placed in the list, so the stored city shows until the
        // browser script replaces the options.
        ddlCity.Items.Insert(0, new ListItem(s_Area.GetCityNameByCityID(model.CityID), model.CityID.ToString()));
        txtUserName.Text = model.UserName.ToString();
        ddlGrade.SelectedValue = ((int)model.Grade).ToString();
        txtTel.Text = model.Tel.ToString();
        txtScience.Text = model.Science.ToString();
        txtAddress.Text = model.Address.ToString();
        txtOthers.Text = model.Others.ToString();
        txtPrice.Text = model.Price.ToString();
        cbxIsReal.Checked = model.IsReal;
        ddlOrderState.SelectedValue = ((int)model.OrderState).ToString();
        // Only the date part is shown, so after the next save CloseDate is parsed back at
        // midnight.
        txtCloseDate.Text = model.CloseDate.ToShortDateString();
        chxIsDel.Checked = model.IsDel;
        model = null;

    }
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        // Checks run in order and stop at the first failure with an alert; nothing is loaded or
        // saved until all pass.
        if (string.IsNullOrEmpty(txtCreateTime.Text))
        {
            Jscript.Alert("创建时间 不能为空");
            return;
        }
        if (!Utility.Utility.IsDateTime(txtCreateTime.Text))
        {
            Jscript.Alert("创建时间 格式不对");
            return;
        }
        if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
        {
            Jscript.Alert("请选择省份");
            return;
        }
        // A DropDownList's SelectedValue can only be one of its server-side items, and the browser
        // script replaces those items, so the posted value is read directly.
        if (string.IsNullOrEmpty(Request["ddlCity"]) || Request["ddlCity"] == "0")
        {
            Jscript.Alert("请选择城市");
            return;
        }
        if (string.IsNullOrEmpty(ddlGrade.SelectedValue) || ddlGrade.SelectedValue == "0")
        {
            Jscript.Alert("请选择 学员 年级 ");
            return;
        }
        if (string.IsNullOrEmpty(txtUserName.Text))
        {
            Jscript.Alert("用户名 不能为空");
            return;
        }

        if (string.IsNullOrEmpty(txtTel.Text))
        {
            Jscript.Alert("联系电话 不能为空");
            return;
        }
        if (string.IsNullOrEmpty(txtScience.Text))
        {
            Jscript.Alert("求教学科 不能为空");
            return;
        }
        // This check lets decimal.Parse below run on the price text.
        if (!Utility.Utility.Isdecimal(txtPrice.Text))
        {
            Jscript.Alert("报酬 类型不对");
            return;
        }

        // The order is fetched again by the ViewState id set in Bind, and the fields below
        // overwrite it.
        StudentOrder model = s_Order.GetStudentOrder(ViewState["id"].ToString());
        if (model == null)
        {
            Jscript.AlertAndRedirect("信息不存在或已经被删除!", "Student_Order_Index.aspx");
            Response.End();
        }
        model.CreateDate = DateTime.Parse(txtCreateTime.Text);
        model.CloseDate = DateTime.Parse(txtCloseDate.Text);
        model.ProvinceID = int.Parse(ddlProvince.SelectedValue);
        model.CityID = int.Parse(Request["ddlCity"]);
        model.UserName = txtUserName.Text;
        model.Grade = (GradeState)Enum.Parse(typeof(GradeState), ddlGrade.SelectedValue);
        model.Tel = txtTel.Text;
        model.Science = txtScience.Text;
        model.Address = txtAddress.Text;
        model.Others = txtOthers.Text;
        model.Price = decimal.Parse(txtPrice.Text);
        // The state's numeric value string goes through Enum.Parse, so the placeholder "0" becomes
        // OrderState value 0.
        model.OrderState = (OrderState)Enum.Parse(typeof(OrderState), ddlOrderState.SelectedValue);
        model.IsDel = chxIsDel.Checked;
        model.IsReal = cbxIsReal.Checked;

        StudentOrderService orderService = StudentOrderService.Instance();
        try
        {
            orderService.Save(model);
        }
        catch (Exception ex)
        {

            // The exception is rethrown, so a failed save never reaches the success alert.
            throw ex;
        }
        Jscript.AlertAndRedirect("修改成功！", "Student_Order_Index.aspx");
        Response.End();
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Redirecting to the same id starts a fresh GET, so Bind shows the stored values again.
        Response.Redirect("Student_Order_Edit.aspx?id=" + ViewState["id"].ToString());
        Response.End();
    }
}
