/*
 * Holds one LunBo record with a name, image, URL, remark, type, status flag and sort number. The
 * properties do no checking, so the defaults set below are all the class enforces.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemLunBo 。
    /// </summary>
    [Serializable]
    public class SystemLunBo
    {
        #region Model
        private Guid _id;
        /// <summary>
        /// CustomerID is Guid.Empty until assigned.
        /// </summary>
        private Guid _customerid;
        private string _lunboname;
        private string _lunboimage;
        private string _lunbourl;
        private string _lunboremark;
        /// <summary>
        /// LunBoType starts at 1 rather than the int default of 0, so code reading an unset
        /// instance sees 1.
        /// </summary>
        private int _lunbotype = 1;
        /// <summary>
        /// Status starts false and SortNo starts at 0, matching the language defaults.
        /// </summary>
        private bool _status = false;
        private int _sortno = 0;
        /// <summary>
        /// Taken from DateTime.Now at construction, in local time. It is nullable, so it can be
        /// cleared.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        public SystemLunBo()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public Guid CustomerID
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        public string LunBoName
        {
            set { _lunboname = value; }
            get { return _lunboname; }
        }

        public string LunBoImage
        {
            set { _lunboimage = value; }
            get { return _lunboimage; }
        }

        public string LunBoURL
        {
            set { _lunbourl = value; }
            get { return _lunbourl; }
        }

        public string LunBoRemark
        {
            set { _lunboremark = value; }
            get { return _lunboremark; }
        }

        public int LunBoType
        {
            set { _lunbotype = value; }
            get { return _lunbotype; }
        }

        public bool Status
        {
            set { _status = value; }
            get { return _status; }
        }

        public int SortNo
        {
            set { _sortno = value; }
            get { return _sortno; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

    }
}
