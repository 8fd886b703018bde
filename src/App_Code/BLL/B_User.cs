// Stand-in for the site's sign-in: the sign-in page is not part of this code. GetLogin reads the
// Login cookie (UserName, UserPwd) and returns the member that it names, or an empty M_UserInfo.
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using ZoomLa.Common;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_User
    {
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["Login"];
            if (cookie == null)
            {
                return new M_UserInfo();
            }
            SqlParameter[] prams = { new SqlParameter("UserName", cookie["UserName"]), new SqlParameter("UserPwd", cookie["UserPwd"]) };
            return GetUser("UserName=@UserName And UserPwd=@UserPwd", prams);
        }

        public M_UserInfo GetUserByUserID(int userid)
        {
            SqlParameter[] prams = { new SqlParameter("UserID", userid) };
            return GetUser("UserID=@UserID", prams);
        }

        private M_UserInfo GetUser(string where, SqlParameter[] prams)
        {
            M_UserInfo info = new M_UserInfo();
            DataTable dt = SqlHelper.ExecuteTable("SELECT UserID, UserName, UserPwd FROM Users WHERE " + where, prams);
            if (dt.Rows.Count > 0)
            {
                info.UserID = Convert.ToInt32(dt.Rows[0]["UserID"]);
                info.UserName = dt.Rows[0]["UserName"].ToString();
                info.UserPwd = dt.Rows[0]["UserPwd"].ToString();
            }
            return info;
        }
    }
}
