/*
 * Holds one area record as plain get/set properties over private fields, with no validation or
 * logic. It is marked serializable, so runtime serializers that honour the attribute copy its
 * private fields.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemArea 。
    /// </summary>
    [Serializable]
    public class SystemArea
    {
        #region Model
        private int _id;
        private string _codename;
        private int _parentid;
        private string _codeenname;

        public SystemArea()
        {
        }

        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public string CodeName
        {
            set { _codename = value; }
            get { return _codename; }
        }

        /// <summary>
        /// ParentID is an int with no initializer, so a new instance reports 0 until a value is
        /// assigned, the same as ID.
        /// </summary>
        public int ParentID
        {
            set { _parentid = value; }
            get { return _parentid; }
        }

        public string CodeEnName
        {
            set { _codeenname = value; }
            get { return _codeenname; }
        }
        #endregion Model

    }
}
