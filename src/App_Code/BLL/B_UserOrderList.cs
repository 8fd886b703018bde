/*
 * Runs lookups and deletes on the UserOrderList table with bound parameters, returning raw
 * DataTables for the caller to read.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZoomLa.Common;

namespace ZoomLa.BLL
{
    public class B_UserOrderList
    {
        public DataTable GetUserlist(string username, int ordertype)
        {
            SqlParameter[] prams = { new SqlParameter("UserName", username), new SqlParameter("OrderType", ordertype) };
            return SqlHelper.ExecuteTable("SELECT * FROM UserOrderList WHERE UserName=@UserName And OrderType=@OrderType", prams);
        }

        public DataTable GetOrderListByUid(int id)
        {
            // Matches on the row's ID column, the same key that DeleteByID uses.
            SqlParameter[] prams = { new SqlParameter("ID", id) };
            return SqlHelper.ExecuteTable("SELECT * FROM UserOrderList WHERE ID=@ID", prams);
        }

        public bool DeleteByID(int id)
        {
            SqlParameter[] prams = { new SqlParameter("ID", id) };
            // True when at least one row was removed; an unknown ID gives false.
            return SqlHelper.ExecuteNonQuery("DELETE FROM UserOrderList WHERE ID=@ID", prams) > 0;
        }
    }
}
