/*
 * Builds JSON responses with Json.NET in one fixed shape. Every OutResult overload fills the parts
 * it does not take with defaults and calls the six-argument version. That version wraps the values
 * in the private JsonModel and serializes it. DataTables are handed to Json.NET directly rather
 * than flattened to strings, so cell values keep their JSON types and count stays a number.
 */
using System.Data;

namespace PageCommon
{
    /// <summary>
    /// json帮助类
    /// </summary>
    public class JsonHelper2
    {
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(string msg)
        {
            // This is a message-only success: msg2 is the empty string and both tables are null.
            return OutResult(true, msg, "", null, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(string msg, int RecordCount)
        {
            return OutResult(true, msg, "", null, null, RecordCount);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(bool istrue, string msg)
        {
            return OutResult(istrue, msg, "", null, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(string msg, string msg2)
        {
            // The second string fills msg2, and success is fixed at true.
            return OutResult(true, msg, msg2, null, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(DataTable data1)
        {
            return OutResult(true, "", "", data1, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(DataTable data1, int RecordCount)
        {
            return OutResult(true, "", "", data1, null, RecordCount);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(bool istrue, DataTable data1)
        {
            return OutResult(istrue, "", "", data1, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(DataTable data1, DataTable data2)
        {
            return OutResult(true, "", "", data1, data2, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(DataTable data1, string msg)
        {
            // The table comes first and the message second. This overload fills data1 and msg,
            // unlike OutResult(string, string), which fills msg and msg2.
            return OutResult(true, msg, "", data1, null, 0);
        }
        //不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用								
        public static string OutResult(bool istrue, string msg, string msg2, DataTable data1, DataTable data2, int RecordCount)
        {
            // OutResult("ok", 5) produces
            // {"success":true,"msg":"ok","msg2":"","data1":null,"data2":null,"count":5}. A
            // supplied table is written by Json.NET as an array of row objects keyed by column
            // name.
            return ModelToJson<JsonModel>(new JsonModel
            {
                success = istrue,
                msg = msg,
                msg2 = msg2,
                data1 = data1,
                data2 = data2,
                count = RecordCount
            });
        }
         

        #region 将model转为json	
        /// <summary>
        /// 将model转为json
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string ModelToJson<T>(T model)
        {
            return Newtonsoft.Json.JsonConvert.SerializeObject(model);
        }
        #endregion

        #region 将json转为对象
        /// <summary>
        /// 将json转为对象
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static T JsonToModel<T>(string json)
        {
            // Json.NET errors are not caught here and reach the caller.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        } 
        #endregion

        /// <summary>
        /// Json通用对象类
        /// </summary>
        private class JsonModel
        {
            /// <summary>
            /// The lower-case property names are serialized as written and become the JSON keys
            /// clients read, so renaming one changes the response format.
            /// </summary>
            private bool _success;

            public bool success
            {
                get { return _success; }
                set { _success = value; }
            }


            private string _msg;

            public string msg
            {
                get { return _msg; }
                set { _msg = value; }
            }

            private string _msg2;

            public string msg2
            {
                get { return _msg2; }
                set { _msg2 = value; }
            }
          
            private DataTable _data1;
             
            public DataTable data1
            {
                get { return _data1; }
                set { _data1 = value; }
            }

            private DataTable _data2;
            
            public DataTable data2
            {
                get { return _data2; }
                set { _data2 = value; }
            }

            private int _count;

            public int count
            {
                get { return _count; }
                set { _count = value; }
            }
        }
    }
}
