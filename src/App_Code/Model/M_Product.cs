/*
 * Carries the four Product columns that B_Product.GetproductByid copies from a row.
 */
using System;

namespace ZoomLa.Model
{
    public class M_Product
    {
        public string Thumbnails { get; set; }
        public string ProUnit { get; set; }
        public double ShiPrice { get; set; }
        public double LinPrice { get; set; }
    }
}
