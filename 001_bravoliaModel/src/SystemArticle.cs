/*
 * Carries one article record, including two DataTable references alongside scalar fields. Every
 * property only reads or writes its backing field, so the only defaults come from the field
 * initializers below, which run each time an instance is constructed.
 */
using System;
using System.Data;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemArticle 。
    /// </summary>
    [Serializable]
    public class SystemArticle
    {
        #region Model
        private Guid _id;
        /// <summary>
        /// The setter keeps the reference it is given rather than a copy, so rows added to that
        /// table afterwards are visible through this property too. A table assigned here is also
        /// serialized along with the object.
        /// </summary>
        private DataTable _dt_prev;
        private DataTable _dt_next;
        private string _a_logo;
        private string _a_title;
        private Guid _bigtypeid;
        private Guid _smalltypeid;
        /// <summary>
        /// This value and the LookNum and SortNo counters start at 0, the same as the int default.
        /// </summary>
        private int _articletype = 0;
        private string _a_source;
        private string _a_synopsis;
        private string _keyword;
        private string _a_content;
        private int _looknum = 0;
        private int _sortno = 0;
        /// <summary>
        /// DateTime.Now is read when the instance is created, so CreateTime holds local
        /// construction time rather than the time of any later save. Because the type is nullable,
        /// callers may still set it to null.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;

        public SystemArticle()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public DataTable dt_Prev
        {
            set { _dt_prev = value; }
            get { return _dt_prev; }
        }

        public DataTable dt_Next
        {
            set { _dt_next = value; }
            get { return _dt_next; }
        }

        public string A_Logo
        {
            set { _a_logo = value; }
            get { return _a_logo; }
        }

        public string A_Title
        {
            set { _a_title = value; }
            get { return _a_title; }
        }

        public Guid BigTypeID
        {
            set { _bigtypeid = value; }
            get { return _bigtypeid; }
        }

        public Guid SmallTypeID
        {
            set { _smalltypeid = value; }
            get { return _smalltypeid; }
        }

        public int ArticleType
        {
            set { _articletype = value; }
            get { return _articletype; }
        }

        public string A_Source
        {
            set { _a_source = value; }
            get { return _a_source; }
        }

        public string A_Synopsis
        {
            set { _a_synopsis = value; }
            get { return _a_synopsis; }
        }

        public string keyword
        {
            set { _keyword = value; }
            get { return _keyword; }
        }

        public string A_Content
        {
            set { _a_content = value; }
            get { return _a_content; }
        }

        public int LookNum
        {
            set { _looknum = value; }
            get { return _looknum; }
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
