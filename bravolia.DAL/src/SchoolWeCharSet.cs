using System;
using System.Data;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 学校（客户）的公众号设置
    /// </summary>
    public class SchoolWeCharSet
    {
        /// <summary>
        /// 按 CustomerID 取设置；没有时返回空的实体
        /// </summary>
        public bravolia.Model.SchoolWeCharSet GetSetModel(string schoolID)
        {
            bravolia.Model.SchoolWeCharSet model = new bravolia.Model.SchoolWeCharSet();
            // Only the first matching row is read. With no row, the model keeps its default
            // values.
            DataTable dt = ExecuteSql.Query("select * from SchoolWeCharSet where CustomerID=@s", new MySqlParameter("@s", schoolID));
            if (dt.Rows.Count > 0)
            {
                DataRow row = dt.Rows[0];
                // Guid.Parse throws if ID or CustomerID is not a GUID.
                model.ID = Guid.Parse(row["ID"].ToString());
                model.appid = row["appid"].ToString();
                model.secret = row["secret"].ToString();
                model.CustomerID = Guid.Parse(row["CustomerID"].ToString());
                model.followUrl = row["followUrl"].ToString();
                if (row["StartTime"] != DBNull.Value) model.StartTime = Convert.ToDateTime(row["StartTime"]);
                if (row["EndTime"] != DBNull.Value) model.EndTime = Convert.ToDateTime(row["EndTime"]);
                // Fills PushTemplate1 through PushTemplate15 by reflection. Each property must
                // exist on the model and each column in the row, or this line throws.
                for (int i = 1; i <= 15; i++)
                {
                    typeof(bravolia.Model.SchoolWeCharSet).GetProperty("PushTemplate" + i).SetValue(model, row["PushTemplate" + i].ToString(), null);
                }
            }
            return model;
        }
    }
}
