/*
 * Holds one push record that points at an article by Guid, with a type, a completion flag and two
 * timestamps.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemMsgPush 。
    /// </summary>
    [Serializable]
    public class SystemMsgPush
    {
        #region Model
        private Guid _id;
        private Guid _articleid;
        /// <summary>
        /// MsgPushType starts at 1 and IsComplete starts false for a new instance.
        /// </summary>
        private int _msgpushtype = 1;
        private bool _iscomplete = false;
        /// <summary>
        /// Both timestamps are non-nullable and each calls DateTime.Now separately, in declaration
        /// order. As a result, CreateTime may be a few ticks later than ActionTime on the same
        /// object.
        /// </summary>
        private DateTime _actiontime = DateTime.Now;
        private DateTime _createtime = DateTime.Now;

        public SystemMsgPush()
        {
        }

        public Guid ID
        {
            set { _id = value; }
            get { return _id; }
        }

        public Guid ArticleID
        {
            set { _articleid = value; }
            get { return _articleid; }
        }

        public int MsgPushType
        {
            set { _msgpushtype = value; }
            get { return _msgpushtype; }
        }

        public bool IsComplete
        {
            set { _iscomplete = value; }
            get { return _iscomplete; }
        }

        public DateTime ActionTime
        {
            set { _actiontime = value; }
            get { return _actiontime; }
        }

        public DateTime CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }
        #endregion Model

    }
}
