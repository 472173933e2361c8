using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 数据库访问：连接字符串取自配置文件 connectionStrings 中的 ConnectionString
    /// </summary>
    public class ExecuteSql
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString; }
        }

        /// <summary>
        /// 打开连接；sql_mode 取 MSSQL，与 SQL Server 一样宽松地转换 '' 与日期文本，并认 [对象名]
        /// </summary>
        internal static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(ConnectionString);
            conn.Open();
            using (MySqlCommand cmd = new MySqlCommand("SET SESSION sql_mode='MSSQL'", conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        internal static DataTable Query(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                DataTable dt = new DataTable();
                using (MySqlDataAdapter adapter = new MySqlDataAdapter(cmd))
                {
                    adapter.Fill(dt);
                }
                return dt;
            }
        }

        internal static int Execute(string sql, params MySqlParameter[] parameters)
        {
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                cmd.Parameters.AddRange(parameters);
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public static DataTable Query(string sql)
        {
            return Query(sql, new MySqlParameter[0]);
        }

        /// <summary>
        /// 执行一条语句，返回影响行数
        /// </summary>
        public static int ExecuteOnlySql(string sql)
        {
            return Execute(sql);
        }

        /// <summary>
        /// 执行带参数的语句，返回影响行数
        /// </summary>
        public static int ExecuteSqlParameter(string sql, params SqlParameter[] parameters)
        {
            return Execute(sql, ToMySql(parameters));
        }

        /// <summary>
        /// 调用方给的 SqlParameter 转为本库的 MySqlParameter
        /// </summary>
        private static MySqlParameter[] ToMySql(SqlParameter[] parameters)
        {
            List<MySqlParameter> list = new List<MySqlParameter>();
            foreach (SqlParameter p in parameters)
            {
                list.Add(new MySqlParameter(p.ParameterName, p.Value));
            }
            return list.ToArray();
        }

        /// <summary>
        /// 事务中依次执行多条语句，返回影响行数合计；
        /// 首尾相接而没有分号的多条 insert 分开执行
        /// </summary>
        public static int ExecuteSqlTran(List<string> sqlList)
        {
            int count = 0;
            using (MySqlConnection conn = Open())
            using (MySqlTransaction tran = conn.BeginTransaction())
            {
                foreach (string sql in sqlList)
                {
                    foreach (string one in Regex.Split(sql, @"(?i)(?=\binsert\s+into\b)"))
                    {
                        if (one.Trim().Length == 0) continue;
                        using (MySqlCommand cmd = new MySqlCommand(one, conn, tran))
                        {
                            count += cmd.ExecuteNonQuery();
                        }
                    }
                }
                tran.Commit();
            }
            return count;
        }

        /// <summary>
        /// 列表的表头设置
        /// </summary>
        public static DataTable GetSystemHeader(string listName)
        {
            return Query("select * from SystemHeader where TableName=@n order by SortNo", new MySqlParameter("@n", listName));
        }

        /// <summary>
        /// 表结构：字段名、字段说明
        /// </summary>
        public static DataTable GetSystemTableJieGou(string tableName)
        {
            return Query("select COLUMN_NAME as `字段名`, COLUMN_COMMENT as `字段说明` from information_schema.COLUMNS where TABLE_SCHEMA=database() and TABLE_NAME=@t order by ORDINAL_POSITION",
                new MySqlParameter("@t", tableName));
        }

        /// <summary>
        /// 分页查询：tableOrSelect 是表名或一条 select 语句，whereAnd 以 and 开头，其中的 @参数 由 parameters 给出
        /// </summary>
        public static DataTable GetDataPageListOnly(string tableOrSelect, string whereAnd, int pageIndex, int pageSize, string orderBy, ref int recordCount, ref int pageCount, params SqlParameter[] parameters)
        {
            string src = tableOrSelect.Trim();
            if (src.StartsWith("select", StringComparison.OrdinalIgnoreCase))
            {
                src = "(" + src + ")";
            }
            return PageList("select * from " + src + " t where 1=1 " + whereAnd, orderBy, pageIndex, pageSize, ref recordCount, ref pageCount, ToMySql(parameters));
        }

        /// <summary>
        /// 在一条完整的查询上分页并计算总数
        /// </summary>
        internal static DataTable PageList(string sql, string orderBy, int pageIndex, int pageSize, ref int recordCount, ref int pageCount, params MySqlParameter[] parameters)
        {
            recordCount = Convert.ToInt32(Query("select count(*) from (" + sql + ") c", parameters).Rows[0][0]);
            if (!string.IsNullOrEmpty(orderBy))
            {
                sql += " order by " + orderBy;
            }
            if (pageIndex < 1) pageIndex = 1;
            if (pageSize > 0)
            {
                sql += " limit " + pageSize + " offset " + (pageIndex - 1) * pageSize;
                pageCount = (recordCount + pageSize - 1) / pageSize;
            }
            else
            {
                pageCount = 1;
            }
            return Query(sql, parameters);
        }
    }
}
