/*
 * Runs a SQL Server BACKUP DATABASE command whose target file name is the current weekday number,
 * so backups go to one of seven files. ExecuteSql takes the connection string from the
 * bakConnectionString app setting, decrypts it with DESEncrypt.Decrypt, runs the statement and
 * returns ExecuteNonQuery's count.
 */
using System;
using System.Data.SqlClient;
using System.Configuration;

namespace BRAVOLIA.Common
{
    public class SqlServerHelper
    {

        /// <summary>
        /// 备份SQLServer数据库
        /// </summary> 
        /// <returns></returns> 
        private static string bakc()
        {
            string sqlServerBak = "backup database haotm to disk='D:\\databak\\";
            var dateNow = DateTime.Now;

            int day = Convert.ToInt32(dateNow.DayOfWeek);
            // ExecuteNonQuery normally reports -1 for statements other than INSERT, UPDATE and
            // DELETE, so a successful backup usually returns "-1".
            day = SqlServerHelper.ExecuteSql(sqlServerBak + day.ToString() + ".bak'");
            return day.ToString();
        }
        /// <summary> 
        /// 执行给定的SQL语句，执行成功返回受影响的行数，否则抛出异常 Exception。 
        /// </summary> 
        /// <param name="SQLString">SQL 语句</param> 
        /// <returns>影响的记录数</returns> 
        private static int ExecuteSql(string SQLString)
        {
            string connectionString = ConfigurationManager.AppSettings["bakConnectionString"];
            string realconnectionString = DESEncrypt.Decrypt(connectionString, "");
            using (SqlConnection connection = new SqlConnection(realconnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        connection.Close();
                        throw e;
                    }
                    finally
                    {
                        if (cmd != null)
                        {
                            cmd.Dispose();
                        }
                    }
                }
            }
        }
    }
}
