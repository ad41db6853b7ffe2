/*
 * Parses a number written with either '.' or ',' as its decimal mark by turning both into the
 * current culture's separator before double.Parse, so "12.5" and "12,5" read the same.
 */
using System;

namespace SupernovaPlanGenerator
{
    public static class NumbersUtil
    {
        public static double ConvertToDouble(string num)
        {
            string d = Convert.ToString(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            num = num.Replace(".", d);
            num = num.Replace(",", d);
            return double.Parse(num);
        }
    }
}
