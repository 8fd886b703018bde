/*
 * Shows one stored order record read-only, or lets the logged-in user fill in a new one and save
 * it. When the request carries an ID, Page_Load loads that record and redirects away unless it
 * belongs to the current user. It then copies the record into the inputs and locks them.
 * PuserID_Changed fills in the member name for the typed member ID. Button1_Click builds a fresh
 * M_OrderSql from the inputs. It calls Update when the posted form has an ID field and Insert
 * otherwise, then returns to OrderSql.aspx.
 */
using System;

using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using ZoomLa.Model;
using ZoomLa.Common;



public partial class User_AddOrderSql : System.Web.UI.Page
{
    protected B_OrderSql pll = new B_OrderSql();
    protected M_OrderSql model = new M_OrderSql();
    protected B_User ull = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        // The label shows the numeric UserID, and the same number is what records store in their
        // UserName field (see the owner check below and modelA.UserName).
        UserName.Text = ull.GetLogin().UserID.ToString();
        if (Request["ID"] != null && Request["ID"] != "")
        {
            int id = Convert.ToInt32(Request["ID"]);
            model = pll.Select(id);
            // Ownership is judged by comparing the record's UserName with the login's UserID, so a
            // record of another user never reaches the inputs.
            if (model.UserName != ull.GetLogin().UserID)
            {
                Response.Redirect("OrderSql.aspx");
            }
            PuserID.Text = model.PuserID.ToString();
            PuserName.Text = model.PuserName.ToString();
            // The "0.00" format always gives two decimals, e.g. 12.5 becomes "12.50".
            money.Text = model.money.ToString("0.00");
            remark.Text = model.Remark;
            Sqlstr.Text = model.Sqlstr;
            // A stored OrderType of 0 leaves the dropdown on its default item.
            if (model.OrderType != 0)
            {
                OrderType.SelectedValue = model.OrderType.ToString();
            }
            // With an ID present every input is disabled and the save button hidden, so an
            // existing record can only be viewed here.
            PuserName.Enabled = false;
            money.Enabled = false;
            remark.Enabled = false;
            Sqlstr.Enabled = false;
            PuserID.Enabled = false;
            Button1.Visible = false;
        }
        // Hidden on every load, and shown again only by PuserID_Changed when the lookup finds no
        // member.
        UserTip.Visible = false;
    }
    protected void PuserID_Changed(object sender, EventArgs e)
    {
        M_UserInfo userinfo = new M_UserInfo();
        try
        {
            // Text that is not a number throws here and lands in the catch, which clears both
            // boxes.
            int userid = Convert.ToInt32(PuserID.Text);
            userinfo = ull.GetUserByUserID(userid);
            // A null UserName from the lookup means no such member.
            if (userinfo.UserName != null)
            {
                PuserName.Text = userinfo.UserName;

            }
            else
            {
                PuserName.Text = "";
                UserTip.Visible = true;
            }
        }
        catch
        {
            PuserID.Text = "";
            PuserName.Text = "";
        }
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (money.Text.Trim() == "" || PuserID.Text.Trim() == "" || PuserName.Text.Trim() == "")
        {
            Response.Write("<script>alert('金额、返分的会员ID和返分的会员名不能为空!')</script>");
            return;
        }
        M_OrderSql modelA = new M_OrderSql();
        // With no ID in the request Convert.ToInt32(null) gives 0, so the Select below still runs
        // and only its SqlUrl is used.
        int id = Convert.ToInt32(Request["ID"]);
        model = pll.Select(id);

        // This ID is kept only on the Insert path; the Update path replaces it with the posted ID.
        modelA.ID = 1;
        modelA.UserName = ull.GetLogin().UserID;
        modelA.AddTime = DateTime.Now;
        modelA.PuserID = Convert.ToInt32(PuserID.Text);
        modelA.PuserName = PuserName.Text;
        modelA.money = Convert.ToDouble(money.Text);
        modelA.Sqlstr = Sqlstr.Text;
        modelA.Status = 0;
        modelA.PayState = 0;
        modelA.SqlUrl = model.SqlUrl;
        modelA.Remark = remark.Text;
        modelA.OrderType = Convert.ToInt32(OrderType.SelectedValue);
        // Insert or Update is decided by the posted form field alone, not by the query string read
        // above.
        if (Request.Form["ID"] != null)
        {
            modelA.ID =DataConverter.CLng(Request.Form["ID"]);
            pll.Update(modelA);
            Response.Write("<script>alert('修改成功！');location.href='OrderSql.aspx';</script>");
        }
        else
        {
            pll.Insert(modelA);
            Response.Write("<script>alert('添加成功！');location.href='OrderSql.aspx';</script>");
        }
    }

}
