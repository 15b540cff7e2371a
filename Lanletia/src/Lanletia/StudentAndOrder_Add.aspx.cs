/*
 * Creates a student account together with one StudentOrder in a single form, or edits both when an
 * id query value is given, for admins holding the 学员管理 power. On first load, Bind() fills the
 * province, grade and order-state lists with defaults. Bind(id) instead loads the order and its
 * student, calls Bind() and then selects the stored values. btnAdd_Click validates the posted
 * form, creates or reloads both entities, and saves the Student before the StudentOrder that
 * copies its data. Add or edit mode is decided anew each time by whether the id query value
 * exists.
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
using MIROVIA.Enums;
using MIROVIA.Services;
using Utility;

namespace Lanletia
{
    public partial class StudentAndOrder_Add : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            AdminUtility.CheckAdmin();
            if (!SystemAdminService.CheckAdminPower(AdminPowerType.学员管理))
            {

                Response.Redirect("err.htm");
            }
            if (!this.IsPostBack)
            {
                // Student types are bound first on both paths, so Bind(id) can select the stored
                // type.
                StudentService.Instance().BindList(rbStudentType);
                // No id means add mode, while an id that is present but empty is rejected as an
                // error.
                if (Request.QueryString["id"] != null)
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["id"].ToString()))
                    {
                        Bind(Utility.Utility.SqlIn(Request.QueryString["id"].ToString()));
                    }
                    else
                    {
                        Jscript.AlertAndRedirect("参数出错1!", "../Student_Order_Index.aspx");
                        Response.End();
                    }
                }
                else
                {
                    Bind();
                }




            }
        }



        /// <summary>
        /// Fills the province, grade and order-state lists and the default dates for a new record;
        /// Bind(id) calls it too and then overwrites these defaults.
        /// </summary>
        private void Bind()
        {
            // 绑定省份
            MIROVIA.Services.AreaService objArea = MIROVIA.Services.AreaService.Instance();
            objArea.province_bind(ddlProvince);
            // Province changes call the client function XmlCityPost, and btnAdd_Click reads the
            // city from the raw posted value Request["ddlCity"] rather than from the server-side
            // list.
            ddlProvince.Attributes.Add("onchange", "XmlCityPost(this);");

            foreach (string grade in Enum.GetNames(typeof(GradeState)))
            {
                // Each GradeState name becomes the item text and its integer value the item value;
                // for example, a member equal to 3 gets value "3", which Enum.Parse turns back
                // into the grade on save.
                ddlGrade.Items.Add(new ListItem(grade, ((int)Enum.Parse(typeof(GradeState), grade)).ToString()));

            }
            // btnAdd_Click rejects the placeholder "0" as no grade chosen.
            ddlGrade.Items.Insert(0, new ListItem("请选择学员年级", "0"));


            txtCreateTime.Text = System.DateTime.Now.ToString();
            // Default close date for new orders; btnAdd_Click parses this box exactly as entered.
            txtCloseDate.Text = "1970-1-1";



            foreach (string orderstate in Enum.GetNames(typeof(MIROVIA.Enums.OrderState)))
            {
                ddlOrderState.Items.Add(new ListItem(OrderStateHelper.GetOrderStateName(orderstate), ((int)Enum.Parse(typeof(MIROVIA.Enums.OrderState), orderstate)).ToString()));

            }
            ddlOrderState.Items.Insert(0, new ListItem("请选择订单状态", "0"));
            // New orders default to Ongoing.
            ddlOrderState.SelectedValue = ((int)MIROVIA.Enums.OrderState.Ongoing).ToString();

        }


        /// <summary>
        /// Loads the order for the given id and its student, then fills the form. Every failed
        /// lookup alerts, redirects to the order list and ends the response, so the null object is
        /// never read.
        /// </summary>
        private void Bind(string id)
        {
            // 判断参数
            if (string.IsNullOrEmpty(id.ToString()))
            {
                Jscript.AlertAndRedirect("参数出错3!", "../Student_Order_Index.aspx");
                Response.End();
            }


            this.ViewState["id"] = id.ToString();
            var studentOrder = StudentOrderService.Instance().GetStudentOrder(id);


            if (studentOrder == null)
            {
                Jscript.AlertAndRedirect("信息不存在或已经被删除!", "../Student_Order_Index.aspx");
                Response.End();
            }

            // The student is found through the order's UserName, not through a separate id.
            var student = StudentService.Instance().GetStudentByUserName(studentOrder.UserName);

            if (student == null)
            {
                Jscript.AlertAndRedirect("学员不存在或已经被删除!", "../Student_Order_Index.aspx");
                Response.End();
            }


            //绑定
            UserName.Value = student.UserName;
            RealName.Value = student.RealName;
            Email.Value = student.Email;
            Address.Value = student.Address;
            TelePhoneNumber.Value = student.TelePhoneNumber;
            PhoneNumber.Value = student.PhoneNumber;
            QQNumber.Value = student.QQNumber;
            Postcode.Value = student.Postcode;
            Gender.SelectedValue = student.Gender.ToString();


            rbStudentType.SelectedValue = student.StudentType.ToString();

            // 绑定省份
            MIROVIA.Services.AreaService objArea = MIROVIA.Services.AreaService.Instance();
            // Bind() rebuilds the list items and defaults here, so it must run before the stored
            // values below are selected; its txtCreateTime and order-state defaults are then
            // overwritten.
            Bind();






            txtCreateTime.Text = studentOrder.CreateDate.ToString();



            ddlProvince.SelectedValue = studentOrder.ProvinceID.ToString();

            // The city list is reduced to the single stored city, named through AreaService, while
            // the province list keeps all its choices.
            ddlCity.Items.Clear();
            ddlCity.Items.Insert(0, new ListItem(objArea.GetCityNameByCityID(studentOrder.CityID), studentOrder.CityID.ToString()));








            ddlGrade.SelectedValue = ((int)studentOrder.Grade).ToString();
            txtTel.Text = studentOrder.Tel.ToString();
            txtScience.Text = studentOrder.Science.ToString();
            txtAddress.Text = studentOrder.Address.ToString();
            txtOthers.Text = studentOrder.Others.ToString();
            txtPrice.Text = studentOrder.Price.ToString();
            cbxIsReal.Checked = studentOrder.IsReal;
            ddlOrderState.SelectedValue = ((int)studentOrder.OrderState).ToString();
            // Only the date part is shown, and btnAdd_Click parses it back with DateTime.Parse.
            txtCloseDate.Text = studentOrder.CloseDate.ToShortDateString();
            chxIsDel.Checked = studentOrder.IsDel;

            studentOrder = null;
        }


        //确定按钮
        protected void btnAdd_Click(object sender, EventArgs e)
        {
            // Student fields are read from the raw posted form values by control name.
            if (string.IsNullOrEmpty(Request["UserName"]))
            {
                Jscript.Alert("用户名不能为空", this.Page);
                return;
            }
            // Passwords are required only in add mode; in edit mode an empty password keeps the
            // stored one.
            if (Request.QueryString["id"] == null)
            {
                if (string.IsNullOrEmpty(Request["Password"]))
                {
                    Jscript.Alert("密码不能为空", this.Page);
                    return;
                }
                if (string.IsNullOrEmpty(Request["Password2"]))
                {
                    Jscript.Alert("确认不能为空", this.Page);
                    return;
                }
                if (!Request["Password2"].ToString().Equals(Request["Password"].ToString()))
                {
                    Jscript.Alert("两次密码不一样", this.Page);
                    return;
                }
            }


            if (string.IsNullOrEmpty(Request["RealName"]))
            {
                Jscript.Alert("真实姓名不能为空", this.Page);
                return;
            }

            string ProvinceID = ddlProvince.SelectedValue;
            string CityID = Request["ddlCity"];
            if (string.IsNullOrEmpty(CityID) || string.IsNullOrEmpty(ProvinceID))
            {
                // A missing province or city redirects to /index.aspx instead of just alerting.
                Jscript.AlertAndRedirect("获取不到当前用户所在的省市信息，请重新选择您所在的省市！", "/index.aspx");
                return;
            }


            StudentService objStudentService = StudentService.Instance();
            //判断当前用户，是否已经存在了
            var findStudent = objStudentService.GetStudentByUserName(Request["UserName"].ToString());
            // A taken user name blocks only adding; in edit mode the lookup result is ignored.
            if (findStudent != null && Request.QueryString["id"] == null)
            {
                Jscript.Alert("用户名已经存在！", this.Page);
                return;
            }
            //判断邮箱地址是否已经存在在了

            UserService objUserService = UserService.Instance();
            // E-mail uniqueness is checked through UserService only when adding, and only when an
            // address is given.
            if (Request.QueryString["id"] == null && !string.IsNullOrEmpty(Request["Email"]) && objUserService.IsExistsEmail(Request["Email"].ToString()))
            {
                Jscript.Alert("注册的邮箱已经存在！", this.Page);
                return;
            }
            if (string.IsNullOrEmpty(txtCreateTime.Text))
            {
                Jscript.Alert("创建时间 不能为空");
                return;
            }
            if (Utility.Utility.IsDateTime(txtCreateTime.Text) == false)
            {
                Jscript.Alert("创建时间 格式不对");
                return;
            }
            if (string.IsNullOrEmpty(ddlProvince.SelectedValue) || ddlProvince.SelectedValue == "0")
            {
                Jscript.Alert("请选择省份");
                return;
            }
            if (string.IsNullOrEmpty(Request["ddlCity"]))
            {
                Jscript.Alert("请选择城市");
                return;
            }

            if (string.IsNullOrEmpty(ddlGrade.SelectedValue) || ddlGrade.SelectedValue == "0")
            {
                Jscript.Alert("请选择 学员 年级 ");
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
            // Price must pass Isdecimal here before decimal.Parse runs further down.
            if (!Utility.Utility.Isdecimal(txtPrice.Text))
            {
                Jscript.Alert("报酬 类型不对");
                return;
            }


            Student user = null;
            // 添加用户并设置相关初始化数据

            StudentOrder order = null;
            // Add mode creates both entities and stamps the student's CreateDate and RegisterIP.
            // Edit mode reloads the order by the query id and its student by the order's UserName,
            // so the existing records are updated.
            if (Request.QueryString["id"] == null)
            {
                user = new Student();
                order = new StudentOrder();
                user.CreateDate = DateTime.Now;
                user.RegisterIP = Utility.Utility.GetUserIP;
            }
            else
            {
                order = StudentOrderService.Instance().GetStudentOrder(Request.QueryString["id"].ToString());
                user = StudentService.Instance().GetStudentByUserName(order.UserName);
            }

            user.Address = string.IsNullOrEmpty(Request["Address"]) ? "" : Request["Address"].ToString();

            user.CityID = int.Parse(CityID);

            user.ProvinceID = int.Parse(ProvinceID);


            user.Email = string.IsNullOrEmpty(Request["Email"]) ? "" : Request["Email"].ToString();
            // An absent Gender value defaults to true; otherwise bool.Parse expects "True" or
            // "False", in any letter case.
            user.Gender = string.IsNullOrEmpty(Request["Gender"]) ? true : bool.Parse(Request["Gender"].ToString());


            // A blank password leaves the existing value, and a new one is stored through
            // Utility.MD5.
            if (!string.IsNullOrEmpty(Request["Password"]))
            {
                user.Password = Utility.Utility.MD5(Request["Password"].ToString());
            }


            user.PhoneNumber = Request["PhoneNumber"];
            user.Postcode = Request["Postcode"];
            user.QQNumber = Request["QQNumber"];
            user.RealName = Request["RealName"];
            //StudentType 
            user.StudentType = (StudentType)Enum.Parse(typeof(StudentType), rbStudentType.SelectedValue);
            user.TelePhoneNumber = Request["TelePhoneNumber"];
            user.UserName = Request["UserName"];





            PersistenceService persistenceService = PersistenceService.Instance();


            // The student is saved before the order, which copies user.ID, UserName, ProvinceID
            // and CityID from it.
            persistenceService.SaveOrUpdate(user);





            // add learning order
            order.CreateDate = DateTime.Parse(txtCreateTime.Text);
            order.CloseDate = DateTime.Parse(txtCloseDate.Text);
            order.ProvinceID = user.ProvinceID;
            order.CityID = user.CityID;
            order.UserName = user.UserName;

            // 订单发布账号关联账号id
            order.UserID = user.ID.ToString();

            // The selected values are integer strings, which Enum.Parse accepts as well as member
            // names.
            order.Grade = (GradeState)Enum.Parse(typeof(GradeState), ddlGrade.SelectedValue);
            order.Tel = txtTel.Text;
            order.Science = txtScience.Text;
            order.Address = txtAddress.Text;
            order.Others = txtOthers.Text;
            order.Price = decimal.Parse(txtPrice.Text);
            order.OrderState = (OrderState)Enum.Parse(typeof(OrderState), ddlOrderState.SelectedValue);
            order.IsDel = chxIsDel.Checked;
            order.IsReal = cbxIsReal.Checked;


            try
            {



                persistenceService.SaveOrUpdate(order);




            }
            catch (Exception ex) { throw ex; }

            // Only the alert text depends on the mode; both branches return to the order list.
            if (Request.QueryString["id"] == null)
            {
                Jscript.AlertAndRedirect("添加成功！", "../Student_Order_Index.aspx");


            }
            else
            {

                Jscript.AlertAndRedirect("修改成功！", "../Student_Order_Index.aspx");
            }

            Response.End();
        }


        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("../Student_Order_Index.aspx");

        }
    }
}
