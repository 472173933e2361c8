/*
 * Holds five process-wide string values, each a static property over a private static field with
 * no checks, so every caller shares one copy and a later assignment replaces what an earlier
 * caller set.
 */
namespace PageCommon
{
    class TemplateCode
    {
        /// <summary>
        /// Each backing field starts as null, so a getter read before its setter runs returns null.
        /// </summary>
        private static string _touser;

        public static string touser
        {
            get { return TemplateCode._touser; }
            set { TemplateCode._touser = value; }
        }
        private static string _template_id;

        public static string template_id
        {
            get { return TemplateCode._template_id; }
            set { TemplateCode._template_id = value; }
        }
        private static string _url;

        public static string url
        {
            get { return TemplateCode._url; }
            set { TemplateCode._url = value; }
        }
        private static string _first;

        public static string first
        {
            get { return TemplateCode._first; }
            set { TemplateCode._first = value; }
        }
        private static string _remark;

        public static string remark
        {
            get { return TemplateCode._remark; }
            set { TemplateCode._remark = value; }
        }
    }
}
