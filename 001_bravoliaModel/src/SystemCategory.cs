/*
 * Holds one category record with a Guid key, a Guid parent link and ordering fields. Its
 * properties are bare accessors, so only the initializers set defaults.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemCategory 。
    /// </summary>
    [Serializable]
    public class SystemCategory
    {
        #region Model
        private Guid _id;
        private string _categoryname;
        /// <summary>
        /// An unset parent stays Guid.Empty, since Guid is a value type and nothing here assigns
        /// it.
        /// </summary>
        private Guid _categoryparentid;
        private int _categorygradelevel = 0;
        private string _categorytablename;
        private int _categorytypeid;
        /// <summary>
        /// SortNo is nullable but starts at 0, so it is null only if a caller assigns null.
        /// CategoryTypeID has no initializer and also starts at 0.
        /// </summary>
        private int? _sortno = 0;
        /// <summary>
        /// Captured once per instance at construction time, in local time.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        public SystemCategory()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string CategoryName
        {
            set { _categoryname = value; }
            get { return _categoryname; }
        }

        public Guid CategoryParentID
        {
            set { _categoryparentid = value; }
            get { return _categoryparentid; }
        }

        public int CategoryGradeLevel
        {
            set { _categorygradelevel = value; }
            get { return _categorygradelevel; }
        }

        public string CategoryTableName
        {
            set { _categorytablename = value; }
            get { return _categorytablename; }
        }

        public int CategoryTypeID
        {
            set { _categorytypeid = value; }
            get { return _categorytypeid; }
        }

        public int? SortNo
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
