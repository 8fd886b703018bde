/*
 * Lists the logged-in user's type-7 order entries, 12 per page, with first, previous, next and
 * last links and a page dropdown. A "del" menu request removes the entry given by cid. This
 * happens only if the entry belongs to the user and its Settle is "0"; if Settle is "1" the user
 * is told it has entered settlement and can no longer leave the group buy. Bind does the querying
 * and paging, while the public helper methods are called from the page markup to render each row's
 * thumbnail, unit, price and status.
 */
using System;

using ZoomLa.Common;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ZoomLa.BLL;
using ZoomLa.Model;

public partial class User_OrderForm_ContestList : System.Web.UI.Page
{
    /// <summary>
    /// Gives access to the user's order entries: lookup by id, delete and listing.
    /// </summary>
    B_UserOrderList buol = new B_UserOrderList();	
    protected B_User buser = new B_User();
    protected B_Product  bll = new B_Product();
    protected B_CartPro Cll = new B_CartPro();
    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            M_UserInfo mu = buser.GetLogin();
            string username = mu.UserName;
            //删除
            string  ltype=Request.QueryString["menu"];
            // Stays 0 when cid is absent; a non-numeric cid throws in int.Parse, and the catch
            // shows the message in a box.
            int cid = 0;
            if (Request.QueryString["cid"] != null)
            {
                cid = int.Parse(Request.QueryString["cid"]);
            }
            // Only "del" and "contest" bind the list; any other menu value, or none, leaves the
            // repeater unbound.
            switch (ltype)
            {
                case "del":
                    DataTable dtdel = buol.GetOrderListByUid(cid);
                    // The first returned row must exist and carry the logged-in user's name before
                    // anything is deleted.
                    if (dtdel.Rows.Count > 0 && dtdel.Rows[0]["UserName"].ToString() == username)
                    {
                        if (dtdel.Rows[0]["Settle"].ToString() == "0")
                        {
                            // The list is rebound only when the delete reports success.
                            if (buol.DeleteByID(cid) == true)
                            {
                                Bind();
                            }
                        }
                        else if (dtdel.Rows[0]["Settle"].ToString() == "1")
                        {
                            Response.Write("<script>window.alert(\"这个商品已经进入结算状态，无法退出团购！\");</script>");
                            Bind();
                        }
                    }
                    break;
                case "contest":
                    Bind();
                    break;
                default:
                    break;
            }
        }
        catch (Exception exp)
        {
            Fun.MessBox(exp.Message, this.Page);
        }
    }

    private void Bind()
    {
	    // The 7 selects which kind of order list to fetch for this user.
	    DataTable dt = buol.GetUserlist(buser.GetLogin().UserName, 7);
        //获得当前页
        int page;
        // A posted dropdown value takes priority over the CurrentPage query value; a missing query
        // value converts to 0.
        if (Request.Form["DropDownList1"] != null)
        {
            page = System.Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            page = System.Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }

        // Zero or negative pages clamp to 1, so the "首页" link's Currentpage=0 still shows page 1
        // (query string keys are matched without regard to case).
        if (page <= 0) page = 1;

        PagedDataSource pds2 = new PagedDataSource();
        pds2.DataSource = dt.DefaultView;
        pds2.AllowPaging = true;
        pds2.PageSize = 12;
        pds2.CurrentPageIndex = page - 1;

        //把数据传给Repeater
        cartinfo.DataSource = pds2;
        cartinfo.DataBind();
        //显示数据总数
        Allnum.Text = dt.DefaultView.Count.ToString();
        //获取总也数赋给变量
        int pageCount = pds2.PageCount;

        // Example with 30 rows: PageCount is 3, and on page 3 downPage stays 3 and the next link
        // is disabled, while topPage is 2.
        int topPage = page - 1;
        int downPage = page + 1;
        int endPage = pageCount;
        // On the last page, or past it, the next link points at the last page and is disabled.
        if (pageCount <= page)
        {
            downPage = pageCount;
            Downpage.Enabled = false;
        }        //不能下翻页
        else       //否则允许下翻页并传页码到下一页
        {
            Downpage.Enabled = true;
        }
        // On page 1 topPage is 0 and the previous link is disabled.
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
        Toppage.Text = "<a href=?menu=contest&Currentpage=0>首页</a>";
        Prevpage.Text = "<a href=?menu=contest&Currentpage=" + topPage + ">上一页</a>";
        Downpage.Text = "<a href=?menu=contest&Currentpage=" + downPage + ">下一页</a>";
        Endpage.Text = "<a href=?menu=contest&Currentpage=" + endPage + ">尾页</a>";
        Nowpage.Text = (page).ToString();
        PageCount.Text = (pageCount).ToString();
        PageSize.Text = pds2.PageSize.ToString();
        //下拉选择当前页
        if (!Page.IsPostBack)
        {
            // The dropdown is filled only on the first, non-postback request; on postbacks it
            // keeps its items from view state.
            for (int i = 1; i <= pageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }
    } 
	
	
    /// <summary>
    /// Called with a product id from the markup and returns an img tag 60 by 45.
    /// </summary>
    public string getproimg(string proid)
    {
        int id=DataConverter.CLng(proid);
        M_Product pro=bll.GetproductByid(id);
        string impro="";
        string image=pro.Thumbnails;
        if(!string.IsNullOrEmpty(image)){
            // The whole path is lowercased, and that lowercased path is also what goes into src,
            // e.g. "A.JPG" becomes "a.jpg".
            image=image.ToLower();
        }
        // A thumbnail is used only if its path contains .gif, .jpg or .png anywhere; otherwise the
        // shared nopic.gif is shown.
        if (!String.IsNullOrEmpty(image) && (image.IndexOf(".gif") > -1 || image.IndexOf(".jpg") > -1  || image.IndexOf(".png") > -1 ))
        {
            impro = "<img src=" + image + " width=60 height=45>";
        }
        else
        {
            impro = "<img src=../../UploadFiles/nopic.gif width=60 height=45>";
        }
        return impro;
    }
    public string getProUnit(string proid)
    {
        int id=DataConverter.CLng(proid);
         M_Product pro=bll.GetproductByid(id);

         return pro.ProUnit;
    }
    /// <summary>
    /// Type "1" selects ShiPrice and type "2" LinPrice, each rounded to 2 places; any other type
    /// leaves the text empty, so ".00" is returned.
    /// </summary>
    public string getjiage(string type, string proid)
    {
        int id=DataConverter.CLng(proid);
        M_Product pro = bll.GetproductByid(id);
        string jiag = "";
        if (type == "1")
        {
            jiag = Math.Round(pro.ShiPrice, 2).ToString();
        }
        else if (type == "2")
        {
            jiag = Math.Round(pro.LinPrice, 2).ToString();
        }
        // Text without a decimal point gets ".00" appended, e.g. 12 becomes "12.00", while 12.5
        // stays "12.5".
        if (jiag.IndexOf(".") == -1)
        {
            jiag = jiag + ".00";
        }
        return jiag;
    }
    /// <summary>
    /// Settle "0" reads as in progress; any other value, including empty, reads as ended.
    /// </summary>
    public string getprojia(string settle)
    {
        string jia;
        if (settle == "0")
        {
            jia="进行中";
        }
        else
        {
            jia="已结束";
        }
        return jia;
    }
    /// <summary>
    /// Same rounding and ".00" padding as getjiage, applied to a price string passed straight from
    /// the markup.
    /// </summary>
    public string shijia(string jiage)
    {
        double shijia = DataConverter.CDouble(jiage);
        string jiag = Math.Round(shijia, 2).ToString();
        if (jiag.IndexOf(".") == -1)
        {
            jiag = jiag + ".00";
        }
        return jiag;
    }

}
