/*
 * Holds one role with a Guid key, a name, a menu reference string and a creation time.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemRole 。
    /// </summary>
    [Serializable]
    public class SystemRole
    {
        #region Model
        private Guid _id;
        private string _rolename;
        /// <summary>
        /// MenuID is a single string that is not parsed here, so its format is whatever callers
        /// store.
        /// </summary>
        private string _menuid;
        /// <summary>
        /// Captured from DateTime.Now once per instance, at construction.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        public SystemRole()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string RoleName
        {
            set { _rolename = value; }
            get { return _rolename; }
        }

        public string MenuID
        {
            set { _menuid = value; }
            get { return _menuid; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

    }
}
