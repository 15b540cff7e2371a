/*
 * An admin page for entering a new StudentOrder. Page_Load checks the admin login and the 学员管理
 * power, and on the first request fills the province and grade lists and the default dates.
 * btnAdd_Click checks the posted fields in order and stops at the first failure with an alert. It
 * then builds the entity, saves it through StudentOrderService, and alerts and redirects to the
 * order index. City choices are driven by client script on the province list, so the city value is
 * read from the raw request.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using DomainModel.Entities;
using MIROVIA.AF.Persistence;
public class Lanletia_Student_Order_Add : System.Web.UI.Page
{
    protected HtmlForm form1;
    protected TextBox txtCreateTime;
    protected DropDownList ddlProvince;
    protected DropDownList ddlCity;
    protected TextBox txtUserName;
    protected DropDownList ddlGrade;
    protected TextBox txtTel;
    protected TextBox txtScience;
    protected TextBox txtAddress;
    protected TextBox txtOthers;
    protected TextBox txtPrice;
    protected CheckBox cbxIsReal;
    protected CheckBox cbxIsClosed;
    protected TextBox txtCloseDate;
    protected CheckBox chxIsDel;
    protected Button btnAdd;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        // A logged-in admin without the 学员管理 power is sent to err.htm.
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.学员管理))
        {
            Response.Redirect("err.htm");
        }

        // The lists are filled only on the first request; on postback, view state keeps the items
        // and the user's selections.
        if (!IsPostBack)
        {
            Bind();
        }
    }
    private void Bind()
    {
        AreaService areaserver = AreaService.Instance();
        areaserver.province_bind(ddlProvince);
        // When the province changes, the browser calls XmlCityPost, which supplies the city
        // options.
        ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");

        string[] names = Enum.GetNames(typeof(GradeState));


        foreach (String name in names)
        {
            // Each item shows the enum name and stores its integer value. For example, a member
            // equal to 3 becomes value "3", which Enum.Parse turns back into the member when the
            // order is built.
            ddlGrade.Items.Add(new ListItem(name, ((int)(GradeState)Enum.Parse(typeof(GradeState), name)).ToString()));
        }
        // A placeholder with value "0" at the top, which btnAdd_Click rejects as no selection.
        ddlGrade.Items.Insert(0, new ListItem("请选择学员年级", "0"));


        txtCreateTime.Text = DateTime.Now.ToString();
        // Default close date, which is parsed as-is when the order is saved.
        txtCloseDate.Text = "1970-1-1";
    }

    protected void btnAdd_Click(object sender, EventArgs e)
    {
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


        // Both an empty value and the placeholder "0" count as no province chosen.
        if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
        {
            Jscript.Alert("请选择省份");
            return;
        }

        // Reads the posted form field named ddlCity instead of the server control, because the
        // city options come from client script.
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



        // Address and Others are optional; the price must pass Isdecimal before decimal.Parse runs
        // below.
        if (!Utility.Utility.Isdecimal(txtPrice.Text))
        {
            Jscript.Alert("报酬 类型不对");
            return;
        }

        StudentOrder model = new StudentOrder();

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
        // Every order created here starts in the Ongoing state.
        model.OrderState = OrderState.Ongoing;
        model.IsDel = chxIsDel.Checked;
        model.IsReal = cbxIsReal.Checked;


        StudentOrderService modelServer = StudentOrderService.Instance();

        try
        {
            modelServer.Save(model);
        }
        catch (Exception ex)
        {

            throw ex;
        }
        Utility.Jscript.AlertAndRedirect("添加成功！", "Student_Order_Index.aspx");
        // Response.End stops the rest of page processing after the alert-and-redirect script is
        // written.
        Response.End();

    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Leaves without saving; nothing entered on the page is kept.
        Response.Redirect("Student_Order_Index.aspx");
    }
}
