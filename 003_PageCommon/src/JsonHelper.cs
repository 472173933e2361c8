/*
 * JSON helpers that build response strings and convert between objects, DataTables and JSON.
 * OutResult is the main entry point: its overloads all funnel into the four-argument version. That
 * version emits a table-shaped envelope for a DataTable and a message-shaped envelope for anything
 * else, using DataTableToJson and QuotationStringToJson for the pieces. The other methods are
 * standalone conversions over DataContractJsonSerializer, JavaScriptSerializer with its length
 * limit raised to Int32.MaxValue, and Json.NET. Each treats null input and failures in its own
 * way.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Web.Script.Serialization;

namespace PageCommon
{
    /// <summary>
    /// json帮助类
    /// </summary>
    public class JsonHelper
    {
        #region 返回数据JSON
        /// <summary>
        /// 不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用
        /// </summary>
        /// <param name="msg">内容</param>
        /// <returns>返回成功Json数据</returns>
        public static string OutResult(object msg)
        {
            // This overload defaults to success, a count of 0 and no paging text.
            return OutResult(true, msg, 0, string.Empty);
        }

        /// <summary>
        /// 不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用，						
        /// </summary>
        /// <param name="istrue">是否成功</param>
        /// <param name="msg">内容</param>
        /// <returns>返回成功Json数据</returns>
        public static string OutResult(bool istrue, object msg)
        {
            return OutResult(istrue, msg, 0, string.Empty);
        }

        /// <summary>
        /// 不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用
        /// </summary>
        /// <param name="istrue">是否成功</param>
        /// <param name="msg">内容</param>
        /// <param name="RecordCount">总记录数</param>
        /// <returns>返回成功Json数据</returns>
        public static string OutResult(bool istrue, object msg, int RecordCount)
        {
            return OutResult(istrue, msg, RecordCount, string.Empty);
        }
        /// <summary>
        /// 不成功返回-1;成功返回0;成功返回带内容，仅在查询时使用
        /// </summary>
        /// <param name="istrue">是否成功</param>
        /// <param name="msg">内容</param>
        /// <param name="RecordCount">总记录数</param>
        /// <param name="paging">分页控件字符</param>
        /// <returns>返回成功Json数据</returns>
        public static string OutResult(bool istrue, object msg, int RecordCount, string paging)
        {
            string json = string.Empty;
            string istrues = istrue ? "true" : "false";
            // The type is compared by its full name, so a class derived from DataTable takes the
            // message branch. A null msg throws here.
            if (msg.GetType().FullName == "System.Data.DataTable")
            {
                DataTable dt = (DataTable)msg;
                try
                {
                    json = JsonHelper.DataTableToJson(dt);
                    // A typical output is
                    // {"success":true,"code":0,"msg":"","count":3,"data":[...]}. An empty or null
                    // table makes data the empty string literal rather than an array.
                    json = "{\"success\":" + istrues  + ",\"code\":0,\"msg\":\"\",\"count\":"+ RecordCount+ ",\"data\":" + json + "}";
                }
                catch (Exception ex)
                {
                    json = "{\"success\":" + istrues  + ",\"code\":-1,\"msg\":\"" + ex.Message + "\",\"count\":" + RecordCount + ",\"data\":" + json  + "}";
                }
                return json;
            }
            else
            {
                // msg and paging are converted to strings and escaped; appending string.Empty
                // turns a null paging into an empty string. count is written as a quoted string
                // here, unlike the number in the table branch, and no code field is emitted.
                json = "{\"success\":" + istrues + ",\"msg\":\"" + QuotationStringToJson(msg + string.Empty) + "\",\"count\":\""+ RecordCount + "\",\"paging\":\"" + QuotationStringToJson(paging + string.Empty) + "\"}";
                return json;
            }
        }
        #endregion

        #region 对象序列化为Json - JsonSerializer<T>(T obj)		
        ///<summary>							
        /// 对象序列化为Json							
        ///</summary>								
        ///<param name="obj">需要序列化的对象参数</param>							
        ///<returns>返回Json字符串</returns>							
        public static string JsonSerializer<T>(T obj)
        {
            string json = string.Empty;
            try
            {
                // The contract comes from the compile-time type T, not from obj's runtime type.
                // Any serialization error is swallowed and yields an empty string.
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                using (MemoryStream ms = new MemoryStream())
                {
                    serializer.WriteObject(ms, obj);
                    // The stream bytes are decoded as UTF-8, which matches the serializer's
                    // default output encoding.
                    json = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
            catch
            {
                json = string.Empty;
            }
            return json;
        }
        #endregion

        #region 将json转换为对象
        /// <summary>
        /// 将json转换为对象
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="jsonString"></param>
        /// <returns></returns>
        public static T JsonDeserialize<T>(string jsonString)
        {
            // This instance exists only to supply the type for the serializer. The call is outside
            // the try, so a T without a public parameterless constructor throws instead of
            // returning default.
            T obj = Activator.CreateInstance<T>();
            try
            {
                using (MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(jsonString)))
                {
                    DataContractJsonSerializer serializer = new DataContractJsonSerializer(obj.GetType());
                    T result = (T)serializer.ReadObject(ms);
                    ms.Close();
                    return result;
                }
            }
            catch
            {
                // Malformed input or a type mismatch returns default(T) rather than throwing.
                return default(T);
            }
        }
        #endregion

        #region 将datatable转换为Json字符串 - public static string DataTableToJson(DataTable dt)		
        /// <summary>							
        /// 将datatable转换为Json字符串							
        /// </summary>							
        /// <param name="dt"></param>							
        /// <returns></returns>						
        public static string DataTableToJson(DataTable dt)
        {
            if (dt == null || dt.Rows.Count == 0)
            {
                // A null or empty table returns the two-character JSON literal "", which OutResult
                // embeds as the data value.
                return "\"\"";
            }
            else
            {
                JavaScriptSerializer SerializeObj = new JavaScriptSerializer();
                SerializeObj.MaxJsonLength = Int32.MaxValue;
                List<Dictionary<string, object>> table = new List<Dictionary<string, object>>();
                Dictionary<string, object> result;
                foreach (DataRow dr in dt.Rows)
                {
                    result = new Dictionary<string, object>();
                    foreach (DataColumn dc in dt.Columns)
                    {
                        // Every cell is stored as its ToString text. Numbers and booleans
                        // therefore become JSON strings, DBNull becomes an empty string, and dates
                        // use the current culture's format.
                        result.Add(dc.ColumnName, dr[dc].ToString());
                    }

                    table.Add(result);
                }
                // Rows are serialized as an array of objects keyed by column name, for example
                // [{"ID":"1","Name":"a"}].
                return SerializeObj.Serialize(table);
            }
        }
        #endregion

        #region 将对象转为json	
        /// <summary>
        /// 将对象转为json
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string ObjectToJson(object obj)
        {
            if (obj == null)
            {
                // Null input gives an empty string, not the JSON text null.
                return string.Empty;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            return serializer.Serialize(obj);

        }
        #endregion

        #region 将json转为对象
        /// <summary>
        /// 将json转为对象
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public static object JsonToObject(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                return null;
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            // Without a target type, the result is built from dictionaries, arrays and primitive
            // values, which the caller must cast.
            return serializer.DeserializeObject(json);


        }

        public static T JsonToObject<T>(string json)
        {
            if (string.IsNullOrEmpty(json))
            {
                // Null or empty input gives default(T). Any other invalid JSON is not caught and
                // throws.
                return default(T);
            }
            JavaScriptSerializer serializer = new JavaScriptSerializer();
            serializer.MaxJsonLength = Int32.MaxValue;
            return serializer.Deserialize<T>(json);


        }
        #endregion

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
            // Unlike the DataContract reader above, this method does not catch Json.NET errors, so
            // they reach the caller.
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
        }
        #endregion

        public static string QuotationStringToJson(string str)
        {

            // Json.NET turns the string into a quoted, escaped JSON literal, and the two Remove
            // calls strip the outer quotes. For example, he said "hi" becomes he said \"hi\",
            // ready to place inside quotes.
            String resultStr = Newtonsoft.Json.JsonConvert.SerializeObject(str);
            resultStr = resultStr.Remove(0, 1);
            resultStr = resultStr.Remove(resultStr.Length - 1);
            return resultStr;
        }
    }
}
