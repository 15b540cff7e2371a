/*
 * Adds or edits a promotion link record for admins who hold the promotion management power. On
 * first load an id in the request loads the record's notes, URL and visit count; without one the
 * URL box is filled with the configured base URL. The URL box is never editable. Save updates only
 * visit count and notes for an existing id. For a new record it saves twice: the first save gives
 * the record its ID and the second stores the URL built from that ID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MIROVIA.AF.Persistence;
using Utility;
using MIROVIA.Enums;
using MIROVIA.Services;
using HT.DNTRequest;

public partial class Lanletia_Promotion_Edit : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        AdminUtility.CheckAdmin();
        if (!SystemAdminService.CheckAdminPower(AdminPowerType.推广链接管理))
        {
            Response.Redirect("err.htm");
        }

        if (!this.Page.IsPostBack)
        {
            txtPromotionUrl.Enabled = false;
            // Request[...] looks the key up across the query string, form, cookies and server
            // variables; an id enters Bind, and so does a flag of "edit".
            if ((Request["flag"] != null && Request["flag"].ToString() == "edit") || Request["id"] != null)
            {
                Bind(int.Parse(Request["id"].ToString()));
            }
           
            else
            {
                txtPromotionUrl.Text = ConfigData.PromotionUrl.ToString();
            }
        }
    }

    #region 修改
    private void Bind(int id)
    {
        DomainModel.Entities.Promotion pro = PromotionService.Instance().GetDetail(id);
        // If no record has this id the form stays empty.
        if (pro == null)
            return;
        txtNotes.Text = pro.Notes;
        txtPromotionUrl.Text = pro.PromotionUrl;
        txtPV.Text = pro.PV.ToString();
        pro = null;
    }
    #endregion


    #region 保存
    protected void btnAdd_Click(object sender, EventArgs e)
    {
        if (string.IsNullOrEmpty(txtNotes.Text))
        {
            Utility.Jscript.Alert("请填写备注！", this.Page);
            return;
        }
        if (!Utility.Utility.IsNum(txtPV.Text.Trim()))
        {
            Utility.Jscript.Alert("访问量必须是数字！", this.Page);
            return;
        }
        // The id in the request decides between updating an existing record and inserting a new
        // one.
        if (this.Request["id"] != null)
        {
            DomainModel.Entities.Promotion pro = PromotionService.Instance().GetDetail(int.Parse(Request["id"]));
            pro.PV = int.Parse(txtPV.Text);
            pro.Notes = txtNotes.Text.Trim();
            // On update the stored PromotionUrl is left as it was; only the count and notes
            // change.
            PromotionService.Instance().Save(pro);
            pro = null;
            Utility.Jscript.AlertAndRedirect("修改成功", "Promotion_Index.aspx");
        }
        else
        {
        DomainModel.Entities.Promotion pro = new DomainModel.Entities.Promotion();
        pro.PV = int.Parse(txtPV.Text);
        pro.Notes = txtNotes.Text.Trim();
        // The first save gives the record its ID; the URL is then built from it and saved again,
        // so a base URL B and a new ID 15 give "B?id=15".
        PromotionService.Instance().Save(pro);
        pro.PromotionUrl = string.Format("{0}?id={1}", txtPromotionUrl.Text.Trim(), pro.ID.ToString());
        PromotionService.Instance().Save(pro);
        pro = null;
        Utility.Jscript.AlertAndRedirect("添加成功", "Promotion_Index.aspx");//按钮跳转地址
        }
  
    }
    #endregion


    #region 取消
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        // Reloads the current URL with its query string, which discards the posted values.
        Response.Redirect(Request.Url.ToString());
    }
    #endregion
}
