/*
 * Loads one row of the Product table by ID and copies its thumbnail, unit and two price columns
 * into an M_Product; with no match, the strings stay null and the prices stay 0.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using ZoomLa.Common;
using ZoomLa.Model;

namespace ZoomLa.BLL
{
    public class B_Product
    {
        public M_Product GetproductByid(int id)
        {
            M_Product pro = new M_Product();
            SqlParameter[] prams = { new SqlParameter("ID", id) };
            DataTable dt = SqlHelper.ExecuteTable("SELECT * FROM Product WHERE ID=@ID", prams);
            if (dt.Rows.Count > 0)
            {
                pro.Thumbnails = dt.Rows[0]["Thumbnails"].ToString();
                pro.ProUnit = dt.Rows[0]["ProUnit"].ToString();
                // Prices that are not numeric become 0.
                pro.ShiPrice = DataConverter.CDouble(dt.Rows[0]["ShiPrice"].ToString());
                pro.LinPrice = DataConverter.CDouble(dt.Rows[0]["LinPrice"].ToString());
            }
            return pro;
        }
    }
}
