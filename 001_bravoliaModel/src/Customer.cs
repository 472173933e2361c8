/*
 * Carries one customer record as a serializable data object whose properties each wrap one private
 * field, with no validation or side effects. Nothing here resolves the Guid references (type,
 * user, creator, teaching user and teaching type) to other records. Nothing here sets C_UpdateTime
 * or BeUsedTime; callers fill and read every value. Only C_Status and IsDelete get explicit
 * starting values, 0 and false, and every other field starts at its type's default.
 */
using System;
namespace bravolia.Model
{
	/// <summary>
	/// Customer:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Customer
	{
		/// <summary>
		/// The constructor adds nothing, so a new Customer has Guid.Empty for every Guid and 0 for
		/// the province, city and area IDs. Every string and nullable field starts as null.
		/// </summary>
		public Customer()
		{}
		#region Model
		private Guid _id;
		private Guid _c_typeid;
		private string _c_photo;
		private string _c_schoolname;
		private string _c_tel;
		private Guid _c_userid;
		private string _c_deanname;
		private string _c_deantel;
		private string _c_deanphone;
		private string _c_deanqq;
		private string _c_contactsname;
		private string _c_contactsphone;
		private string _c_contactqq;
		private string _c_contactpost;
		/// <summary>
		/// C_RegisterNum and C_LoginNum are nullable and have no initializer, so a new instance
		/// reports null here rather than 0. Code that adds them up needs to handle null, for
		/// example with GetValueOrDefault().
		/// </summary>
		private int? _c_registernum;
		private int? _c_loginnum;
		/// <summary>
		/// Province, city and area IDs are plain ints, so an unset location reads as 0 and cannot
		/// be told apart from a stored 0.
		/// </summary>
		private int _c_provinceid;
		private int _c_cityid;
		private int _c_areaid;
		private string _c_address;
		private string _c_email;
		private string _c_describe;
		/// <summary>
		/// CreateTime is a non-nullable DateTime with no initializer, so until it is assigned it
		/// holds DateTime.MinValue. The update time and first-use time are nullable and start null
		/// instead.
		/// </summary>
		private DateTime _createtime;
		private Guid _c_createuserid;
		private DateTime? _c_updatetime;
		/// <summary>
		/// C_Status starts at 0 and IsDelete at false, so a newly built Customer has status 0 and
		/// is not flagged deleted until a caller changes these values.
		/// </summary>
		private int _c_status=0;
		private bool _isdelete =false;
		private string _c_wechat;
		private Guid _c_teachuserid;
		private Guid _c_teachtypeid;
		private string _c_wechat_garden;
        private DateTime? _beusedtime;
        /// <summary>
        /// Latitude and longitude are kept as strings, not numbers, so no parsing, range check or
        /// culture conversion happens here; whatever text is assigned comes back as it was given.
        /// </summary>
        private string _latitude;
        private string _longitude;
		/// <summary>
		/// ID
		/// </summary>
		public Guid ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 学校/机构/培训机构类型ID
		/// </summary>
		public Guid C_TypeID
		{
			set{ _c_typeid=value;}
			get{return _c_typeid;}
		}
		/// <summary>
		/// 学校/机构/培训机构LOGO
		/// </summary>
		public string C_Photo
		{
			set{ _c_photo=value;}
			get{return _c_photo;}
		}
		/// <summary>
		/// 学校/机构/培训机构名称
		/// </summary>
		public string C_SchoolName
		{
			set{ _c_schoolname=value;}
			get{return _c_schoolname;}
		}
		/// <summary>
		/// 学校/机构/培训机构电话
		/// </summary>
		public string C_Tel
		{
			set{ _c_tel=value;}
			get{return _c_tel;}
		}
		/// <summary>
		/// 学校/机构/培训机构关联会员
		/// </summary>
		public Guid C_UserID
		{
			set{ _c_userid=value;}
			get{return _c_userid;}
		}
		/// <summary>
		/// 首要负责人姓名
		/// </summary>
		public string C_DeanName
		{
			set{ _c_deanname=value;}
			get{return _c_deanname;}
		}
		/// <summary>
		/// 首要负责人电话
		/// </summary>
		public string C_DeanTel
		{
			set{ _c_deantel=value;}
			get{return _c_deantel;}
		}
		/// <summary>
		/// 首要负责人手机号码
		/// </summary>
		public string C_DeanPhone
		{
			set{ _c_deanphone=value;}
			get{return _c_deanphone;}
		}
		/// <summary>
		/// 首要负责人QQ
		/// </summary>
		public string C_DeanQQ
		{
			set{ _c_deanqq=value;}
			get{return _c_deanqq;}
		}
		/// <summary>
		/// 联系人姓名
		/// </summary>
		public string C_ContactsName
		{
			set{ _c_contactsname=value;}
			get{return _c_contactsname;}
		}
		/// <summary>
		/// 联系人手机号码
		/// </summary>
		public string C_ContactsPhone
		{
			set{ _c_contactsphone=value;}
			get{return _c_contactsphone;}
		}
		/// <summary>
		/// 联系人QQ
		/// </summary>
		public string C_ContactQQ
		{
			set{ _c_contactqq=value;}
			get{return _c_contactqq;}
		}
		/// <summary>
		/// 联系人职务
		/// </summary>
		public string C_ContactPost
		{
			set{ _c_contactpost=value;}
			get{return _c_contactpost;}
		}
		/// <summary>
		/// 注册用户数
		/// </summary>
		public int? C_RegisterNum
		{
			set{ _c_registernum=value;}
			get{return _c_registernum;}
		}
		/// <summary>
		/// 登录用户数
		/// </summary>
		public int? C_LoginNum
		{
			set{ _c_loginnum=value;}
			get{return _c_loginnum;}
		}
		/// <summary>
		/// 省份ID
		/// </summary>
		public int C_ProvinceID
		{
			set{ _c_provinceid=value;}
			get{return _c_provinceid;}
		}
		/// <summary>
		/// 城市ID
		/// </summary>
		public int C_CityID
		{
			set{ _c_cityid=value;}
			get{return _c_cityid;}
		}
		/// <summary>
		/// 区县ID
		/// </summary>
        public int C_AreaID
        {
            set { _c_areaid = value; }
            get { return _c_areaid; }
        }
        /// <summary>
        /// 地址
        /// </summary>
        public string C_Address
		{
			set{ _c_address=value;}
			get{return _c_address;}
		}
		/// <summary>
		/// 邮箱
		/// </summary>
		public string C_Email
		{
			set{ _c_email=value;}
			get{return _c_email;}
		}
		/// <summary>
		/// 简介
		/// </summary>
		public string C_Describe
		{
			set{ _c_describe=value;}
			get{return _c_describe;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 创建人
		/// </summary>
		public Guid C_CreateUserID
		{
			set{ _c_createuserid=value;}
			get{return _c_createuserid;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? C_UpdateTime
		{
			set{ _c_updatetime=value;}
			get{return _c_updatetime;}
		}
		/// <summary>
		/// 状态
		/// </summary>
		public int C_Status
		{
			set{ _c_status=value;}
			get{return _c_status;}
		}
		/// <summary>
		/// 删除状态
		/// </summary>
		public bool IsDelete
		{
			set{ _isdelete=value;}
			get{return _isdelete;}
		}
		/// <summary>
		/// 微信公众号
		/// </summary>
		public string C_WeChat
		{
			set{ _c_wechat=value;}
			get{return _c_wechat;}
		}
		/// <summary>
		/// 教务用户ID
		/// </summary>
		public Guid C_TeachUserID
		{
			set{ _c_teachuserid=value;}
			get{return _c_teachuserid;}
		}
		/// <summary>
		/// 教务用户类型ID
		/// </summary>
		public Guid C_TeachTypeID
		{
			set{ _c_teachtypeid=value;}
			get{return _c_teachtypeid;}
		}
		/// <summary>
		/// 微信公众号-校园
		/// </summary>
		public string C_WeChat_Garden
		{
			set{ _c_wechat_garden=value;}
			get{return _c_wechat_garden;}
		}
        /// <summary>
        /// 启用时间
        /// </summary>
        public DateTime? BeUsedTime
        {
            set { _beusedtime = value; }
            get { return _beusedtime; }
        }
        /// <summary>
        /// Latitude
        /// </summary>
        public string latitude
        {
            // The public property names are the lowercase latitude and longitude, so any
            // case-sensitive binding by name has to use this exact spelling.
            set { _latitude = value; }
            get { return _latitude; }
        }
        /// <summary>
        /// Longitude
        /// </summary>
        public string longitude
        {
            set { _longitude = value; }
            get { return _longitude; }
        }
        #endregion Model

    }
}
