using System.Data;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 存放在 SystemSQLCode 表中的命名 SQL（V_ 列表、下拉数据等）
    /// </summary>
    public class SQLCode
    {
        /// <summary>
        /// 取名为 name 的 SQL，没有时返回空串
        /// </summary>
        public static string GetCode(string name)
        {
            DataTable dt = ExecuteSql.Query("select SqlText from SystemSQLCode where Code=@c", new MySqlParameter("@c", name));
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }
    }
}
