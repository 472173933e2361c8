/*
 * Holds one menu entry with an int key, a name, a URL, a sort order and an int parent link, all as
 * plain accessors.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemMenu 。
    /// </summary>
    [Serializable]
    public class SystemMenu
    {
        #region Model
        private int _id;
        private string _menuname;
        private string _menuurl;
        private int _menusort = 0;
        /// <summary>
        /// MenuParentID starts at 0, and the class does not check that a parent with that ID
        /// exists. MenuSort likewise starts at 0.
        /// </summary>
        private int _menuparentid = 0;

        public SystemMenu()
        {
        }

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string MenuName
        {
            set { _menuname = value; }
            get { return _menuname; }
        }

        public string MenuUrl
        {
            set { _menuurl = value; }
            get { return _menuurl; }
        }

        public int MenuSort
        {
            set { _menusort = value; }
            get { return _menusort; }
        }

        public int MenuParentID
        {
            set { _menuparentid = value; }
            get { return _menuparentid; }
        }
        #endregion Model

    }
}
