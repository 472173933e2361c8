/*
 * Describes one stored file: the owning table by name and Guid, path pieces, size and two extra
 * string fields. The accessors have no logic, so nothing here checks that these parts agree with
 * each other.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemFile 。
    /// </summary>
    [Serializable]
    public class SystemFile
    {
        #region Model
        private Guid _id;
        /// <summary>
        /// tableID and tableName are independent of each other. A new instance has Guid.Empty and
        /// null until both are set.
        /// </summary>
        private Guid _tableid;
        private string _tablename;
        private string _createuserid;
        private string _filename;
        private string _fileextend;
        private string _folderpath;
        /// <summary>
        /// Size is kept as a string, so any numeric comparison or sum needs the caller to parse it
        /// first.
        /// </summary>
        private string _filesize;
        private string _filerootpath;
        /// <summary>
        /// Set from DateTime.Now when the object is built, so it reflects construction time unless
        /// overwritten. It may also be assigned null.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;
        /// <summary>
        /// ALiYunVideoId and ALiYunPalyAddress have no defaults and stay null unless assigned.
        /// </summary>
        private string _aliyunvideoid;
        private string _aliyunpalyaddress;

        public SystemFile()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public Guid tableID
        {
            set { _tableid = value; }
            get { return _tableid; }
        }

        public string tableName
        {
            set { _tablename = value; }
            get { return _tablename; }
        }

        public string CreateUserID
        {
            set { _createuserid = value; }
            get { return _createuserid; }
        }

        public string fileName
        {
            set { _filename = value; }
            get { return _filename; }
        }

        public string fileExtend
        {
            set { _fileextend = value; }
            get { return _fileextend; }
        }

        public string FolderPath
        {
            set { _folderpath = value; }
            get { return _folderpath; }
        }

        public string fileSize
        {
            set { _filesize = value; }
            get { return _filesize; }
        }

        public string fileRootPath
        {
            set { _filerootpath = value; }
            get { return _filerootpath; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        public string ALiYunVideoId
        {
            set { _aliyunvideoid = value; }
            get { return _aliyunvideoid; }
        }

        public string ALiYunPalyAddress
        {
            set { _aliyunpalyaddress = value; }
            get { return _aliyunpalyaddress; }
        }
        #endregion Model

    }
}
