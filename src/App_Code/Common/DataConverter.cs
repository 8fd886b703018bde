/*
 * Parses text to int or double, returning 0 whenever parsing fails, as for null, "" or "12abc".
 */
using System;

namespace ZoomLa.Common
{
    public class DataConverter
    {
        public static int CLng(string input)
        {
            int result;
            int.TryParse(input, out result);
            return result;
        }

        public static double CDouble(string input)
        {
            double result;
            double.TryParse(input, out result);
            return result;
        }
    }
}
