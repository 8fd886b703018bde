/*
 * Holds one OrderSql row as B_OrderSql reads and writes it; every property except ID matches a
 * name in its Fields list, and UserName is stored as an int.
 */
using System;

namespace ZoomLa.Model
{
    public class M_OrderSql
    {
        public int ID { get; set; }
        public int UserName { get; set; }
        public DateTime AddTime { get; set; }
        public int PuserID { get; set; }
        public string PuserName { get; set; }
        public double money { get; set; }
        public string Sqlstr { get; set; }
        public int Status { get; set; }
        public int PayState { get; set; }
        public string SqlUrl { get; set; }
        public string Remark { get; set; }
        public int OrderType { get; set; }
        public int RunState { get; set; }
    }
}
