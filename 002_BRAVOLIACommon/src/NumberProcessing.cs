/*
 * GetNumbers keeps only numeric characters and periods from a string, in their original order, and
 * returns an empty string for null, empty or whitespace-only input.
 */
using System;

namespace BRAVOLIA.Common
{
    public class NumberProcessing
    {
        public static string GetNumbers(string p_str)
        {
            string str = string.Empty;
            if (p_str == null || p_str.Trim() == "")
            {
                str = "";
                return str;
            }
            foreach (char c in p_str)
            {
                // char.IsNumber also accepts non-ASCII numerals. Every period is kept, so "1.2.3元"
                // becomes "1.2.3", and the result need not parse as a number.
                if (char.IsNumber(c))
                {
                    str += c.ToString();
                }
                else if (c.ToString().Equals("."))
                {
                    str += c.ToString();
                }
            }
            return str;
        }
    }
}
