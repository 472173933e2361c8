using System;
using System.Globalization;

namespace PageCommon
{
    public class UnicodeChange
    {
        public static string ToStringX( string str)
        {
            String result = "";
            if (!String.IsNullOrEmpty(str))
            {
                for (int i = 0; i < str.Length; i++)
                {
                    result += "\\u" + ((int)str[i]).ToString("x");
                }
            }
            return result;
        }
 
        public static string UniconToString(String str)
        {
            string outStr = "";
            if (!String.IsNullOrEmpty(str))
            {
                // Backslashes are dropped and the text is split on 'u', and piece 0 is skipped. A
                // non-hex piece makes the method return the exception message instead.
                string[] strlist = str.Replace("\\", "").Split('u');
                try
                {
                    for (int i = 1; i < strlist.Length; i++)
                    {
                        outStr = outStr + (char)int.Parse(strlist[i], System.Globalization.NumberStyles.HexNumber);
                    }
                }
                catch (FormatException ex)
                {
 
                    outStr = ex.Message;
                }
            }
            return outStr;
        }
    }
}
