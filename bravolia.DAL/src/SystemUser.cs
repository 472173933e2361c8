using System;
using System.Data;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 后台用户
    /// </summary>
    public class SystemUser
    {
        /// <summary>
        /// 用户名与加密后的密码是否存在；存在时带回用户ID、是否启用、角色ID、企业ID
        /// </summary>
        public bool ExitUser(string loginID, string enPassWord, ref string userID, ref bool isUse, ref string roleID, ref string companyID)
        {
            // Matches against the stored encrypted password, so the caller must encrypt the same
            // way. If several rows match, the first is used.
            DataTable dt = ExecuteSql.Query("select ID, userStatus, RoleID, CompanyID from SystemUser where LoginID=@u and LoginPwd=@p",
                new MySqlParameter("@u", loginID), new MySqlParameter("@p", enPassWord));
            if (dt.Rows.Count == 0)
            {
                // The ref values are left as passed in when no user matches.
                return false;
            }
            DataRow row = dt.Rows[0];
            userID = row["ID"].ToString();
            // A NULL userStatus throws InvalidCastException here, whereas GetModel reads it as
            // false.
            isUse = Convert.ToBoolean(row["userStatus"]);
            roleID = row["RoleID"].ToString();
            companyID = row["CompanyID"].ToString();
            return true;
        }

        /// <summary>
        /// 取一个用户，不存在时返回 null
        /// </summary>
        public bravolia.Model.SystemUser GetModel(Guid id)
        {
            DataTable dt = ExecuteSql.Query("select * from SystemUser where ID=@id", new MySqlParameter("@id", id.ToString()));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            bravolia.Model.SystemUser model = new bravolia.Model.SystemUser();
            model.ID = Guid.Parse(row["ID"].ToString());
            model.openid = row["openid"].ToString();
            model.nickname = row["nickname"].ToString();
            model.headimg = row["headimg"].ToString();
            model.LoginID = row["LoginID"].ToString();
            model.address = row["address"].ToString();
            // NULL is read as false.
            model.userStatus = row["userStatus"] != DBNull.Value && Convert.ToBoolean(row["userStatus"]);
            model.birthday = row["birthday"].ToString();
            // CreateTime keeps its default when NULL.
            if (row["CreateTime"] != DBNull.Value) model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            return model;
        }

        /// <summary>
        /// 保存用户资料与加密后的密码
        /// </summary>
        public bool Update(bravolia.Model.SystemUser model, string enPassWord)
        {
            // Every listed column is overwritten, LoginPwd included, so the current encrypted
            // password must be passed to keep it. CreateTime is not touched. Returns false when no
            // row has this ID.
            return ExecuteSql.Execute("update SystemUser set openid=@openid, nickname=@nickname, headimg=@headimg, LoginID=@LoginID, address=@address, userStatus=@userStatus, birthday=@birthday, LoginPwd=@LoginPwd where ID=@ID",
                new MySqlParameter("@openid", model.openid),
                new MySqlParameter("@nickname", model.nickname),
                new MySqlParameter("@headimg", model.headimg),
                new MySqlParameter("@LoginID", model.LoginID),
                new MySqlParameter("@address", model.address),
                new MySqlParameter("@userStatus", model.userStatus),
                new MySqlParameter("@birthday", model.birthday),
                new MySqlParameter("@LoginPwd", enPassWord),
                new MySqlParameter("@ID", model.ID.ToString())) > 0;
        }
    }
}
