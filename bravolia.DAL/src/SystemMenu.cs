using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 菜单与角色权限
    /// </summary>
    public class SystemMenu
    {
        /// <summary>
        /// 角色的权限列表（SystemRole.MenuID，如 12_view,12_add,37），没有时返回空串
        /// </summary>
        public string GetMenuRoleByRoleID(string roleID)
        {
            DataTable dt = ExecuteSql.Query("select MenuID from SystemRole where ID=@r", new MySqlParameter("@r", roleID));
            // Takes the first column of the first row. An unknown role gives an empty string.
            return dt.Rows.Count > 0 ? dt.Rows[0][0].ToString() : "";
        }

        /// <summary>
        /// MenuUrl 为该地址的菜单的下级菜单：ID → MenuName
        /// </summary>
        public Dictionary<int, string> GetMenuIDByRoleMenuUrl(string url)
        {
            // Only the stored MenuUrl is lowercased, so url must already be lowercase to match.
            DataTable dt = ExecuteSql.Query("select c.ID, c.MenuName from SystemMenu c join SystemMenu p on c.MenuParentID=p.ID where lower(p.MenuUrl)=@u order by c.MenuSort",
                new MySqlParameter("@u", url));
            Dictionary<int, string> dic = new Dictionary<int, string>();
            foreach (DataRow row in dt.Rows)
            {
                // Indexer assignment, so a repeated ID keeps the last name rather than throwing.
                dic[Convert.ToInt32(row["ID"])] = row["MenuName"].ToString();
            }
            return dic;
        }
    }
}
