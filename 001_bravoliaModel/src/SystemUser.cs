/*
 * Holds one user record with a Guid key, openid, nickname, avatar, login name, address, birthday
 * text, status flag and creation time. All of these go through plain get/set pairs with no
 * checking.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemUser 。
    /// </summary>
    [Serializable]
    public class SystemUser
    {
        #region Model
        /// <summary>
        /// ID starts as Guid.Empty, and nothing in this class generates one.
        /// </summary>
        private Guid _id;

        private string _openid;
        private string _nickname;
        private Guid _roleid;
        private string _phone;
        private string _headimg;
        private string _loginid;
        private string _loginpwd;
        private string _address;
        /// <summary>
        /// birthday is stored as a string, so no date parsing or range check happens in this class.
        /// </summary>
        private string _birthday;
        /// <summary>
        /// userStatus starts false for each new instance.
        /// </summary>
        private bool _userstatus = false;
        /// <summary>
        /// DateTime.Now is read once per instance at construction. The value is nullable and can be
        /// set to null.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        public SystemUser()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string openid
        {
            set { _openid = value; }
            get { return _openid; }
        }

        public string nickname
        {
            set { _nickname = value; }
            get { return _nickname; }
        }

        public string headimg
        {
            set { _headimg = value; }
            get { return _headimg; }
        }

        public string LoginID
        {
            set { _loginid = value; }
            get { return _loginid; }
        }

        public string address
        {
            set { _address = value; }
            get { return _address; }
        }

        public bool userStatus
        {
            set { _userstatus = value; }
            get { return _userstatus; }
        }

        public string birthday
        {
            set { _birthday = value; }
            get { return _birthday; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

    }
}
