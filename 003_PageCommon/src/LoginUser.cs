/*
 * Handles back-office sign-in and reads the signed-in user from cookies. ExitsUser checks the
 * credentials through the data layer and, on success, writes the user, role and company IDs as
 * DES-encrypted cookies. The static UserId, RoleID and CommpanyID properties read and decrypt
 * those cookies on every access. They return an empty string when a cookie is missing or does not
 * decrypt to a GUID.
 */
using System;
using System.Web;
using System.Web.UI;
using BRAVOLIA.Common;
using bravolia.DAL;
using bravolia.Model;

namespace PageCommon
{
    /// <summary>
    ///当前登录人所拥有的权限
    ///添加了CompanyID的判断，以便于区分不同企业用户
    /// </summary>
    public class LoginUser
    {
        #region 当前登录人三个常用属性 UserID,RoleID，CommpanyID

        //用户ID
        public static string UserId
        {
            get { return GetUserId(); }
        }

        //当前角色ID
        public static string RoleID
        {
            get { return GetRoleID(); }
        }

        //当前企业ID
        public static string CommpanyID
        {
            get { return GetCompanyID(); }
        }

        #endregion

        /// <summary>
        /// The result is a status string. It is nameEmpty or pwdEmpty for missing input, false for
        /// no match, jinyong when the account matched but isUse is false, and sucess after the
        /// cookies are written.
        /// </summary>
        public string ExitsUser(string userName, string userPwd)
        {
            if (string.IsNullOrEmpty(userName))
            {
                return "nameEmpty";
            }

            if (string.IsNullOrEmpty(userPwd))
            {
                return "pwdEmpty";
            }
             
            // The password is encrypted before the lookup, so the data layer compares it with the
            // stored value in encrypted form.
            string enPassWord = BRAVOLIA.Common.DESEncrypt.Encrypt(userPwd);
            string userID = "";
            bool isUse = false;
            string RelateRoleID = "";
            string RelateCompanyID = "";
            bravolia.DAL.SystemUser bll = new bravolia.DAL.SystemUser();
            bool isok = bll.ExitUser(userName, enPassWord, ref userID, ref isUse, ref RelateRoleID, ref RelateCompanyID);
        

            if (isok)
            {
                if (!isUse)
                {
                    return "jinyong";
                }

                // Each ID is encrypted separately. An empty role or company ID is still stored,
                // and reading it back later yields an empty string because it does not parse as a
                // GUID.
                string en_id = DESEncrypt.Encrypt(userID.ToString());
                CookieHelper.AddCookies("systemUserId", en_id);

                en_id = DESEncrypt.Encrypt(RelateRoleID);
                CookieHelper.AddCookies("systemRoleID", en_id);

                en_id = DESEncrypt.Encrypt(RelateCompanyID);
                CookieHelper.AddCookies("systemCompanyID", en_id);

                return "sucess";
            }
            else
            {
                return "false";
            }
        }

        //修改用户名与密码
        public bool UpdateUser(string ID, string LoginID, string LoginPwd)
        {
            bravolia.DAL.SystemUser bll = new bravolia.DAL.SystemUser(); 
            // ID must be a valid GUID for an existing record. A malformed value throws here
            // uncaught, and a missing record makes the next line throw.
            bravolia.Model.SystemUser model = bll.GetModel(Guid.Parse(ID));
            model.LoginID = LoginID;
            // The new password is trimmed before encryption, while LoginID is stored exactly as
            // passed.
            return bll.Update(model, DESEncrypt.Encrypt(LoginPwd.Trim()));

        }


        #region 取得cookie信息 GetUserId() GetRoleID() GetCompanyID()
        //取得cookie信息 
        private static string GetUserId()
        {
            string cookieValue = CookieHelper.GetCookieValue("systemUserId");
            if (!string.IsNullOrEmpty(cookieValue))
            {
                try
                {
                    // Decrypting and parsing as a GUID normalises the value to lower-case
                    // hyphenated form. Any failure, including a cookie that does not decrypt,
                    // gives an empty string.
                    return new Guid(DESEncrypt.Decrypt(cookieValue)).ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        //取得cookie信息 
        private static string GetRoleID()
        {
            string cookieValue = CookieHelper.GetCookieValue("systemRoleID");
            if (!string.IsNullOrEmpty(cookieValue))
            {
                try
                {
                    return new Guid(DESEncrypt.Decrypt(cookieValue)).ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }

        //取得cookie信息 
        private static string GetCompanyID()
        {
            string cookieValue = CookieHelper.GetCookieValue("systemCompanyID");
            if (!string.IsNullOrEmpty(cookieValue))
            {
                try
                {
                    return new Guid(DESEncrypt.Decrypt(cookieValue)).ToString();
                }
                catch
                {
                    return string.Empty;
                }
            }
            return string.Empty;
        }
        #endregion

    }
     
     

}
