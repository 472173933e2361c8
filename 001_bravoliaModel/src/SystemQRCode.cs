/*
 * Holds one QR code record: a name, an owning table by name and Guid, a creator string, a school
 * Guid, a remark and an image path, all exposed through bare accessors.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemQRCode 。
    /// </summary>
    [Serializable]
    public class SystemQRCode
    {
        #region Model
        private Guid _id;
        private string _qrname;
        /// <summary>
        /// TableID and TableName are stored separately and not cross-checked. Both are unset until
        /// assigned, as Guid.Empty and null.
        /// </summary>
        private Guid _tableid;
        private string _tablename;
        private string _createopenid;
        private Guid _schoolid;
        private string _remark;
        /// <summary>
        /// New instances get this fixed site-relative image path instead of null, so HeChengImage
        /// is non-null unless a caller assigns null.
        /// </summary>
        private string _hechengimage = "/Resource/images/changanshibie2.jpg";
        /// <summary>
        /// Set when the object is constructed, in local time.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;
        /// <summary>
        /// NameType starts at 0, the int default, and nothing here limits its range.
        /// </summary>
        private int _nametype = 0;


        public SystemQRCode()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string QRName
        {
            set { _qrname = value; }
            get { return _qrname; }
        }

        public Guid TableID
        {
            set { _tableid = value; }
            get { return _tableid; }
        }

        public string TableName
        {
            set { _tablename = value; }
            get { return _tablename; }
        }

        public string CreateOpenID
        {
            set { _createopenid = value; }
            get { return _createopenid; }
        }

        public Guid SchoolID
        {
            set { _schoolid = value; }
            get { return _schoolid; }
        }

        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }

        public string HeChengImage
        {
            set { _hechengimage = value; }
            get { return _hechengimage; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        public int NameType
        {
            set { _nametype = value; }
            get { return _nametype; }
        }
        #endregion Model

    }
}
