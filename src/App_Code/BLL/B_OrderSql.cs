/*
 * Reads and writes rows of the OrderSql table through SqlHelper, mapping them to and from
 * M_OrderSql. Insert and Update both build their SQL from the one Fields list and bind values from
 * GetParameters, so every column name there must match a parameter name. Select reads through
 * Sel(int) and fills a model from the first row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZoomLa.Common;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_OrderSql
    {
        /// <summary>
        /// Column list shared by Insert and Update; ID is left out, so in Update only the WHERE
        /// clause uses it.
        /// </summary>
        private const string Fields = "UserName,AddTime,PuserID,PuserName,money,Sqlstr,Status,PayState,SqlUrl,Remark,OrderType,RunState";

        public M_OrderSql Select(int id)
        {
            M_OrderSql model = new M_OrderSql();
            DataTable dt = Sel(id);
            // With no matching row, the model comes back with its defaults, ID 0 and null strings,
            // rather than null.
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                // ID and AddTime go through Convert, so a NULL there throws, while the
                // DataConverter fields turn bad text into 0.
                model.ID = Convert.ToInt32(dr["ID"]);
                model.UserName = DataConverter.CLng(dr["UserName"].ToString());
                model.AddTime = Convert.ToDateTime(dr["AddTime"]);
                model.PuserID = DataConverter.CLng(dr["PuserID"].ToString());
                model.PuserName = dr["PuserName"].ToString();
                model.money = DataConverter.CDouble(dr["money"].ToString());
                model.Sqlstr = dr["Sqlstr"].ToString();
                model.Status = DataConverter.CLng(dr["Status"].ToString());
                model.PayState = DataConverter.CLng(dr["PayState"].ToString());
                model.SqlUrl = dr["SqlUrl"].ToString();
                model.Remark = dr["Remark"].ToString();
                model.OrderType = DataConverter.CLng(dr["OrderType"].ToString());
                model.RunState = DataConverter.CLng(dr["RunState"].ToString());
            }
            return model;
        }

        public void Insert(M_OrderSql model)
        {
            // Replace prefixes each name, turning "UserName,AddTime" into "@UserName,@AddTime", so
            // the values list lines up with the column list.
            SqlHelper.ExecuteNonQuery("INSERT INTO OrderSql (" + Fields + ") VALUES (@" + Fields.Replace(",", ",@") + ")", GetParameters(model));
        }

        public void Update(M_OrderSql model)
        {
            string sets = "";
            foreach (string field in Fields.Split(','))
            {
                // The first field gets no comma, giving "UserName=@UserName,AddTime=@AddTime,...".
                sets += (sets == "" ? "" : ",") + field + "=@" + field;
            }
            SqlHelper.ExecuteNonQuery("UPDATE OrderSql SET " + sets + " WHERE ID=@ID", GetParameters(model));
        }

        public DataTable Sel(string where, string order, SqlParameter[] prams)
        {
            // The where and order text is pasted into the SQL as it is; only the values in prams
            // are bound as parameters.
            return SqlHelper.ExecuteTable("SELECT * FROM OrderSql WHERE " + where + " ORDER BY " + order, prams);
        }

        public DataTable Sel(int id)
        {
            SqlParameter[] prams = { new SqlParameter("ID", id) };
            return SqlHelper.ExecuteTable("SELECT * FROM OrderSql WHERE ID=@ID", prams);
        }

        private SqlParameter[] GetParameters(M_OrderSql model)
        {
            SqlParameter[] prams = {
                new SqlParameter("ID", model.ID),
                new SqlParameter("UserName", model.UserName),
                new SqlParameter("AddTime", model.AddTime),
                new SqlParameter("PuserID", model.PuserID),
                new SqlParameter("PuserName", model.PuserName),
                new SqlParameter("money", model.money),
                new SqlParameter("Sqlstr", model.Sqlstr),
                new SqlParameter("Status", model.Status),
                new SqlParameter("PayState", model.PayState),
                new SqlParameter("SqlUrl", model.SqlUrl),
                new SqlParameter("Remark", model.Remark),
                new SqlParameter("OrderType", model.OrderType),
                new SqlParameter("RunState", model.RunState)
            };
            return prams;
        }
    }
}
