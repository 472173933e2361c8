/*
 * Writes lists of objects into SQL Server in bulk. ConvertToDataTable turns each public property
 * into a DataTable column. BatchInsert bulk-copies those rows into the table named exactly like
 * type T. BatchUpdate bulk-copies them into a session temp table cloned from that table's columns,
 * then runs one UPDATE joined on the given key column and drops the temp table. With no
 * ColumnMappings, SqlBulkCopy maps columns by ordinal position, so the property order must match
 * the table's column order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Text;

namespace BRAVOLIA.Common
{
    public class SqlBulkCopyHelper
    {
        /// <summary>
        /// Each batch method opens and closes its own connection from this string.
        /// </summary>
        private string _connectionString = string.Empty;

        public SqlBulkCopyHelper(string ConnectionString)
        {
            this._connectionString = ConnectionString;
        }
        /// <summary>
        /// 批添加
        /// </summary>
        /// <param name="list"></param>
        public void BatchInsert<T>(List<T> list)
        {
            // An empty list does nothing. A null list makes Any throw ArgumentNullException.
            if (list.Any())
            {
                using (SqlConnection connection = new SqlConnection(_connectionString))
                {
                    try
                    {
                        connection.Open();
                        DataTable dt = new DataTable();
                        dt = ConvertToDataTable<T>(list);   //完成表的创建
                        using (SqlBulkCopy sqlBC = new SqlBulkCopy(connection))
                        {
                            // No schema is given, so the server resolves the name in the login's
                            // default schema.
                            sqlBC.DestinationTableName = typeof(T).Name; //关联写操作的数据表名，使用实体类的类型名称
                            // Setting BatchSize to the row count sends all rows to the server as
                            // one batch.
                            sqlBC.BatchSize = list.Count;   //指定一个批次所处理的记录数，默认值为0，每次传递一个批次，表示所有的数据源都在单个批中处理。
                            if (dt != null && dt.Rows.Count != 0)
                            {
                                sqlBC.WriteToServer(dt);
                            }
                            sqlBC.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        connection.Close();
                    }
                }
            }
        }

        /// <summary>
        /// 按主键批量修改已存在的记录
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="Primarykey"></param>
        public void BatchUpdate<T>(List<T> list, string Primarykey)
        {
            // There is no empty-list check here. An empty list still creates the temp table and
            // runs an UPDATE that matches no rows.
            DataTable dt = ConvertToDataTable<T>(list);
            // The '#' prefix makes this a local temp table visible only to this connection's
            // session. It disappears when conn closes, even if the DROP below never runs.
            string tmpTableName = "#TmpTable" + DateTime.Now.ToString("yyMMddHHmmss");
            string UpdateTableName = typeof(T).Name;
            using (SqlConnection conn = new SqlConnection(_connectionString))
            using (SqlCommand cmd = new SqlCommand(@"", conn))
            {
                try
                {
                    conn.Open();

                    // SELECT INTO with an always-false WHERE copies the target's column layout
                    // with no rows, so the bulk copy can map onto it by position.
                    cmd.CommandText = @"select * into " + tmpTableName + " from " + UpdateTableName + " where 1=2";
                    cmd.ExecuteNonQuery();

                    using (SqlBulkCopy sbc = new SqlBulkCopy(conn))
                    {
                        // Raises the 30-second default, since large lists may take longer to copy.
                        sbc.BulkCopyTimeout = 300;
                        sbc.DestinationTableName = tmpTableName; //关联写操作的临时表名
                        sbc.WriteToServer(dt);
                        sbc.Close();
                    }

                    cmd.CommandTimeout = 300;
                    StringBuilder updates = new StringBuilder();
                    // Builds the SET list from every property except the key. For Id, Name and
                    // Price with key "Id", it yields "Name=Temp.Name,Price=Temp.Price". Only the
                    // key name is bracket-quoted; the other names go in as they are.
                    PropertyInfo[] cols = typeof(T).GetProperties();
                    foreach (PropertyInfo pi in cols)
                    {
                        // This comparison is case-sensitive, so a key passed in different case is
                        // not skipped and is also assigned in the SET list.
                        if (pi.Name == Primarykey)
                        {
                            continue;
                        }
                        if (updates.Length > 0)
                        {
                            updates.Append(",");
                        }
                        updates.Append(pi.Name + "=Temp." + pi.Name);
                    }

                    // The UPDATE and the DROP go in one batch. If the UPDATE fails, the DROP is
                    // skipped, and the temp table is removed when the connection closes.
                    cmd.CommandText = string.Format(@"UPDATE T  SET {0} FROM {1} T  INNER JOIN " + tmpTableName + " Temp ON T.{2}=Temp.{2}; DROP TABLE " + tmpTableName + ";", updates, UpdateTableName,
                        "[" + Primarykey.Replace("]", "]]") + "]");

                    int result = cmd.ExecuteNonQuery();

                }
                catch (Exception ex)
                {
                    throw ex;
                }
                finally
                {
                    conn.Close();
                }
            }
        }

        /// <summary>
        /// Creates one column per property in TypeDescriptor order. Nullable types are unwrapped
        /// because DataTable columns cannot be Nullable&lt;&gt;, and null values are stored as
        /// DBNull.
        /// </summary>
        public static DataTable ConvertToDataTable<T>(IList<T> data)
        {
            var props = TypeDescriptor.GetProperties(typeof(T));
            var table = new DataTable();
            foreach (PropertyDescriptor prop in props)
            {
                table.Columns.Add(prop.Name, Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType);
            }
            foreach (T item in data)
            {
                var row = table.NewRow();
                foreach (PropertyDescriptor prop in props)
                {
                    row[prop.Name] = prop.GetValue(item) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
