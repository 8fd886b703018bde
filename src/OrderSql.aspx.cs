/*
 * Lists the logged-in user's order records, newest first, optionally filtered by a Type request
 * value, with paging whose page size the user can change. Page_Load, the page-size box handler and
 * the page dropdown handler all run the same query and hand the table to bind. Because Page_Load
 * also runs on postbacks, such a postback binds twice. Row commands let the user download a
 * record's stored SQL text as a .sql file. The remaining helpers turn status codes, order types
 * and user ids into display text for the repeater.
 */
using System;

using System.Data;

using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using ZoomLa.BLL;
using ZoomLa.Model;
using ZoomLa.Common;

public partial class User_OrderSql : System.Web.UI.Page
{
    B_OrderSql bll = new B_OrderSql();
    M_OrderSql model = new M_OrderSql();
    B_User buser = new B_User();

    /// <summary>
    /// Holds the most recent query result; each handler replaces it before calling bind.
    /// </summary>
    DataTable dtt = new DataTable();
    protected void Page_Load(object sender, EventArgs e)
    {

        if (Request["Type"] != null && Request["Type"] != "")
        {
            // The Type value is passed as the @Type parameter, while the user id is inserted into
            // the filter text as a number.
            SqlParameter[] prams = { new SqlParameter("Type", Request["Type"]) };

            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID + " And Ordertype=@Type", "Addtime desc", prams);
        }
        else
        {
            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID, "Addtime desc", null);
        }
        bind(dtt);
    }

    #region 绑定数据
    protected void bind(DataTable dt)
    {
        //获得当前页
        int page;
        // A posted dropdown value wins over the CurrentPage query value; a missing value converts
        // to 0 and clamps to 1 below.
        if (Request.Form["DropDownList1"] != null)
        {
            page =Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            page =Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }

        if (page <= 0) page = 1;

        PagedDataSource pds2 = new PagedDataSource();
        pds2.DataSource = dt.DefaultView;
        pds2.AllowPaging = true;
        // The page size is 10 by default, replaced by txtPage from the query string and then from
        // the posted form, so the posted value wins when both exist.
        pds2.PageSize = 10;
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {
            pds2.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
        {
            pds2.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
        }
        if (dt != null)
        {
            // When one page can hold every row, the requested page is dropped and page 1 is shown,
            // e.g. 8 rows with page size 10 always show page 1.
            if (pds2.PageSize >= dt.Rows.Count)
            {
                pds2.CurrentPageIndex = 0;
                page = 1;
            }
        }
        // This assignment is what finally sets the index, so the index set just above only matters
        // through page having been reset to 1.
        pds2.CurrentPageIndex = page - 1;

        //把数据传给Repeater
        Repeater1.DataSource = pds2;
        Repeater1.DataBind();
        //显示数据总数
        Allnum.Text = dt.DefaultView.Count.ToString();
        //获取总也数赋给变量
        int pageCount = pds2.PageCount;

        // Example with 25 rows at size 10: PageCount is 3, and on page 2 topPage is 1 and downPage
        // is 3, with both links enabled.
        int topPage = page - 1;
        int downPage = page + 1;
        int endPage = pageCount;
        if (pageCount <= page)
        {
            downPage = pageCount;
            Downpage.Enabled = false;
        }        //不能下翻页
        else       //否则允许下翻页并传页码到下一页
        {
            Downpage.Enabled = true;
        }
        if (topPage <= 0)
        {
            topPage = 0;
            Prevpage.Enabled = false;
        }      //不能上翻页
        else          //否则允许上翻页并传页码到下一页
        {
            Prevpage.Enabled = true;

        }
        //给翻页附值
        Toppage.Text = "<a href=?Currentpage=0&txtPage="+pds2.PageSize+">首页</a>";
        Prevpage.Text = "<a href=?Currentpage=" + topPage + "&txtPage=" + pds2.PageSize + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + downPage + "&txtPage=" + pds2.PageSize + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + endPage + "&txtPage=" + pds2.PageSize + ">尾页</a>";
        Nowpage.Text = (page).ToString();
        PageCount.Text = (pageCount).ToString();
        txtPage.Text = pds2.PageSize.ToString();
        //下拉选择当前页
        if (DropDownList1.Items.Count != pageCount)
        {
            DropDownList1.Items.Clear();
            for (int i = 1; i <= pageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    }
    #endregion

    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        // Only the query is rerun here; the page shown still comes from the dropdown or
        // CurrentPage value inside bind.
        ViewState["page"] = "1";
        if (Request["Type"] != null && Request["Type"] != "")
        {
            SqlParameter[] prams = { new SqlParameter("Type", Request["Type"]) };

            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID + " And Ordertype=@Type", "Addtime desc", prams);
        }
        else
        {
            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID, "Addtime desc", null);
        }
        bind(dtt);
    }

    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {

        if (Request["Type"] != null && Request["Type"] != "")
        {
            SqlParameter[] prams = { new SqlParameter("Type", Request["Type"]) };

            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID + " And Ordertype=@Type", "Addtime desc", prams);
        }
        else
        {
            dtt = bll.Sel("UserName=" + buser.GetLogin().UserID, "Addtime desc", null);
        }
        bind(dtt);
    }

    /// <summary>
    /// Only "1" counts as reviewed (red); every other value, including empty, shows as not reviewed
    /// (blue).
    /// </summary>
    protected string getStatus(string sta)
    {
        string result = "";
        if (sta == "1")
        {
            result = "<span style='color:#F00'>已审核</span>";
        }
        else
        {
            result = "<span style='color:#00F'>未审核</span>";
        }
        return result;
    }
    /// <summary>
    /// Same pattern for run status: "1" is run, anything else not run.
    /// </summary>
    protected string getRunStatus(string sta)
    {
        string result = "";
        if (sta == "1")
        {
            result = "<span style='color:#F00'>已执行</span>";
        }
        else
        {
            result = "<span style='color:#00F'>未执行</span>";
        }
        return result;
    }
    /// <summary>
    /// Same pattern for payment: "1" is paid, anything else unpaid.
    /// </summary>
    protected string getPayStatus(string sta)
    {
        string result = "";
        if (sta == "1")
        {
            result = "<span style='color:#F00'>已付款</span>";
        }
        else
        {
            result = "<span style='color:#00F'>未付款</span>";
        }
        return result;
    }
    protected void Repeater1_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // The command argument is the record id and is converted before the command name is
        // checked, so every command here needs a numeric argument.
        int fileid = Convert.ToInt32(e.CommandArgument);
        if (e.CommandName == "save")
        {
            DataTable dt = bll.Sel(fileid);
            string content = dt.Rows[0]["Sqlstr"].ToString();
            // The file name is AddTime as 14 digits, from year down to second, followed by ".sql".
            string filename = Convert.ToDateTime(dt.Rows[0]["AddTime"]).ToString("yyyyMMddHHmmss") + ".sql";

            // The buffered output is cleared so the download holds only the SQL text; Response.End
            // then stops the rest of the page from rendering.
            Response.Clear();
            Response.Buffer = true;
            Response.ContentType = "text/richtext";
            Response.AddHeader("content-disposition", "attachment; filename=" + HttpUtility.UrlEncode(filename, System.Text.Encoding.UTF8) + ";size=0");
            Response.Write(content);
            Response.Flush();
            Response.End();

        }

    }

    protected string getUserName(int userid)
    {
        M_UserInfo userinfo = buser.GetUserByUserID(userid);
        return userinfo.UserName;
    }
    /// <summary>
    /// "1" and "2" map to the two order type labels; any other value gives an empty string.
    /// </summary>
    protected string getOrderType(string type)
    {
        string ordertype = "";
        if (type == "1")
        {
            ordertype = "新开返利";
        }
        else if (type == "2")
        {
            ordertype = "消费上报";
        }
        return ordertype;
    }
}
