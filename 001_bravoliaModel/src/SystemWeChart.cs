/*
 * Holds one profile record for an openid: account fields such as nickname, avatar URL, location
 * and subscribe data, plus links to a customer, school, class and baby by Guid, and several
 * counters and flags. Each property reads or writes its own field with no checks, so the field
 * initializers give the only defaults.
 */
using System;

namespace bravolia.Model
{
    /// <summary>
    /// 实体类SystemWeChart 。
    /// </summary>
    [Serializable]
    public class SystemWeChart
    {
        #region Model
        private Guid _id;
        private string _openid;
        private string _nickname;
        /// <summary>
        /// sex and subscribe are ints starting at 0, and the class does not restrict which values
        /// are stored.
        /// </summary>
        private int _sex = 0;
        private string _headimgurl;
        private string _country;
        private string _province;
        private string _city;
        private string _privilege;
        private int _subscribe = 0;
        /// <summary>
        /// subscribe_time is a string, so any conversion to a time is left to callers.
        /// </summary>
        private string _subscribe_time;
        private string _subscribe_scene;
        private string _qr_scene;
        private string _qr_scene_str;
        /// <summary>
        /// Unlike the two login times below, CreateTime is filled at construction from
        /// DateTime.Now.
        /// </summary>
        private DateTime? _createtime = DateTime.Now;
        /// <summary>
        /// CustomerID, schoolID, classID and babyID are all Guid.Empty on a new instance, so an
        /// unset link cannot be told apart from a deliberately empty one.
        /// </summary>
        private Guid _customerid;
        /// <summary>
        /// IsAdmin starts false, so a new instance carries no admin flag until one is set.
        /// </summary>
        private bool _isadmin = false;
        /// <summary>
        /// New instances start with this fixed non-empty text in signs rather than null.
        /// </summary>
        private string _signs = "时光不回头，当下最重要";
        private string _realname;
        private string _phone;
        private string _job;
        private Guid _schoolid;
        private Guid _classid;
        private Guid _babyid;
        private string _family;
        /// <summary>
        /// Both login times have no initializer and so are null until assigned. This lets callers
        /// tell a never-set value apart from a real time.
        /// </summary>
        private DateTime? _loginfirsttime;
        private DateTime? _loginlasttime;
        /// <summary>
        /// IsHideComment starts false.
        /// </summary>
        private bool _ishidecomment = false;
        private int _gradelevel = 0;
        /// <summary>
        /// IntegralNum is a decimal starting at 0. Decimal fractions such as 0.1 are therefore kept
        /// exactly, rather than rounded as a binary floating type would.
        /// </summary>
        private decimal _integralnum = 0;
        /// <summary>
        /// YouKeClickNum and GradeLevel start at 0; as ints they top out at 2,147,483,647.
        /// </summary>
        private int _youkeclicknum = 0;

        public SystemWeChart()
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

        public string headimgurl
        {
            set { _headimgurl = value; }
            get { return _headimgurl; }
        }

        public int sex
        {
            set { _sex = value; }
            get { return _sex; }
        }

        public string country
        {
            set { _country = value; }
            get { return _country; }
        }

        public string province
        {
            set { _province = value; }
            get { return _province; }
        }

        public string city
        {
            set { _city = value; }
            get { return _city; }
        }

        public string privilege
        {
            set { _privilege = value; }
            get { return _privilege; }
        }

        public int subscribe
        {
            set { _subscribe = value; }
            get { return _subscribe; }
        }

        public string subscribe_time
        {
            set { _subscribe_time = value; }
            get { return _subscribe_time; }
        }

        public string subscribe_scene
        {
            set { _subscribe_scene = value; }
            get { return _subscribe_scene; }
        }

        public string qr_scene
        {
            set { _qr_scene = value; }
            get { return _qr_scene; }
        }

        public string qr_scene_str
        {
            set { _qr_scene_str = value; }
            get { return _qr_scene_str; }
        }

        public DateTime? CreateTime
        {
            set { _createtime = value; }
            get { return _createtime; }
        }

        public Guid CustomerID
        {
            set { _customerid = value; }
            get { return _customerid; }
        }

        public bool IsAdmin
        {
            set { _isadmin = value; }
            get { return _isadmin; }
        }

        public string signs
        {
            set { _signs = value; }
            get { return _signs; }
        }

        public string RealName
        {
            set { _realname = value; }
            get { return _realname; }
        }

        public string Phone
        {
            set { _phone = value; }
            get { return _phone; }
        }

        public string job
        {
            set { _job = value; }
            get { return _job; }
        }

        public Guid schoolID
        {
            set { _schoolid = value; }
            get { return _schoolid; }
        }

        public Guid classID
        {
            set { _classid = value; }
            get { return _classid; }
        }

        public Guid babyID
        {
            set { _babyid = value; }
            get { return _babyid; }
        }

        public string family
        {
            set { _family = value; }
            get { return _family; }
        }

        /// <summary>
        /// Setting null clears a recorded login time.
        /// </summary>
        public DateTime? LoginFirstTime
        {
            set { _loginfirsttime = value; }
            get { return _loginfirsttime; }
        }

        public DateTime? LoginLastTime
        {
            set { _loginlasttime = value; }
            get { return _loginlasttime; }
        }

        public bool IsHideComment
        {
            set { _ishidecomment = value; }
            get { return _ishidecomment; }
        }

        public int GradeLevel
        {
            set { _gradelevel = value; }
            get { return _gradelevel; }
        }

        /// <summary>
        /// The setter accepts any decimal value, including negatives.
        /// </summary>
        public decimal IntegralNum
        {
            set { _integralnum = value; }
            get { return _integralnum; }
        }

        public int YouKeClickNum
        {
            set { _youkeclicknum = value; }
            get { return _youkeclicknum; }
        }
        #endregion Model

    }
}
