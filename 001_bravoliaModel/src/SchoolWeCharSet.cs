using System;
namespace bravolia.Model
{
	/// <summary>
	/// SchoolWeCharSet:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class SchoolWeCharSet
	{
		public SchoolWeCharSet()
		{}
		#region Model
		private Guid _id;
		private string _appid;
		private string _secret;
		private Guid _customerid;
		private string _followurl;
		private DateTime? _starttime;
		/// <summary>
		/// EndTime defaults to the construction time while StartTime stays null, so a new record
		/// already has an end but no start.
		/// </summary>
		private DateTime? _endtime=DateTime.Now;
		/// <summary>
		/// Each template id stays null until configured, so callers should check for null before
		/// sending that message.
		/// </summary>
		private string _pushtemplate1;
		private string _pushtemplate2;
		private string _pushtemplate3;
		private string _pushtemplate4;
		private string _pushtemplate5;
		private string _pushtemplate6;
		private string _pushtemplate7;
		private string _pushtemplate8;
		private string _pushtemplate9;
		private string _pushtemplate10;
		private string _pushtemplate11;
		private string _pushtemplate12;
		private string _pushtemplate13;
		private string _pushtemplate14;
		private string _pushtemplate15;
		/// <summary>
		/// ID
		/// </summary>
		public Guid ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 需要微信授权登录的,在微信公众平台申请的appID.(在Appid粘帖处填写/需与AppSecret成对填写)
		/// </summary>
		public string appid
		{
			// Must be filled together with secret; one without the other is an incomplete pair.
			set{ _appid=value;}
			get{return _appid;}
		}
		/// <summary>
		/// 与AppID成对填写的AppSecret
		/// </summary>
		public string secret
		{
			// The class is [Serializable], so this value goes along with every serialized copy of
			// the object.
			set{ _secret=value;}
			get{return _secret;}
		}
		/// <summary>
		/// 学校ID
		/// </summary>
		public Guid CustomerID
		{
			// Links these settings to a Customer by its ID; Guid.Empty until assigned.
			set{ _customerid=value;}
			get{return _customerid;}
		}
		/// <summary>
		/// 关注页面
		/// </summary>
		public string followUrl
		{
			set{ _followurl=value;}
			get{return _followurl;}
		}
		/// <summary>
		/// 开始时间
		/// </summary>
		public DateTime? StartTime
		{
			set{ _starttime=value;}
			get{return _starttime;}
		}
		/// <summary>
		/// 结束时间
		/// </summary>
		public DateTime? EndTime
		{
			set{ _endtime=value;}
			get{return _endtime;}
		}
		/// <summary>
		/// 微信模板消息 临时教务分配教师_模板ID
		/// </summary>
		public string PushTemplate1
		{
			// The number in each name is fixed to one message kind by its description; reusing a
			// slot for another kind misroutes existing settings.
			set{ _pushtemplate1=value;}
			get{return _pushtemplate1;}
		}
		/// <summary>
		/// 微信模板消息 申请权限通过_模板ID
		/// </summary>
		public string PushTemplate2
		{
			set{ _pushtemplate2=value;}
			get{return _pushtemplate2;}
		}
		/// <summary>
		/// 微信模板消息 班级审核通过_模板ID
		/// </summary>
		public string PushTemplate3
		{
			set{ _pushtemplate3=value;}
			get{return _pushtemplate3;}
		}
		/// <summary>
		/// 微信模板消息 权限审核通过_模板ID
		/// </summary>
		public string PushTemplate4
		{
			set{ _pushtemplate4=value;}
			get{return _pushtemplate4;}
		}
		/// <summary>
		/// 微信模板消息 发布班级通知_模板ID
		/// </summary>
		public string PushTemplate5
		{
			set{ _pushtemplate5=value;}
			get{return _pushtemplate5;}
		}
		/// <summary>
		/// 微信模板消息 发布作业成功通知_模板ID
		/// </summary>
		public string PushTemplate6
		{
			set{ _pushtemplate6=value;}
			get{return _pushtemplate6;}
		}
		/// <summary>
		/// 微信模板消息 检查作业情况通知_模板ID
		/// </summary>
		public string PushTemplate7
		{
			set{ _pushtemplate7=value;}
			get{return _pushtemplate7;}
		}
		/// <summary>
		/// 微信模板消息  新增课表_模板ID
		/// </summary>
		public string PushTemplate8
		{
			set{ _pushtemplate8=value;}
			get{return _pushtemplate8;}
		}
		/// <summary>
		/// 微信模板消息  调课通知_模板ID
		/// </summary>
		public string PushTemplate9
		{
			set{ _pushtemplate9=value;}
			get{return _pushtemplate9;}
		}
		/// <summary>
		/// 微信模板消息，AI练习学生错误提示
		/// </summary>
		public string PushTemplate10
		{
			set{ _pushtemplate10=value;}
			get{return _pushtemplate10;}
		}
		/// <summary>
		/// 微信模板消息，KET创建成功
		/// </summary>
		public string PushTemplate11
		{
			set{ _pushtemplate11=value;}
			get{return _pushtemplate11;}
		}
		/// <summary>
		/// 微信模板消息，KET练习提交成功
		/// </summary>
		public string PushTemplate12
		{
			set{ _pushtemplate12=value;}
			get{return _pushtemplate12;}
		}
		/// <summary>
		/// 微信模板消息，CET家长通知
		/// </summary>
		public string PushTemplate13
		{
			set{ _pushtemplate13=value;}
			get{return _pushtemplate13;}
		}
		/// <summary>
		/// 微信模板消息，金领称谓家长推送
		/// </summary>
		public string PushTemplate14
		{
			set{ _pushtemplate14=value;}
			get{return _pushtemplate14;}
		}
		/// <summary>
		/// 微信模板消息，艺术通知
		/// </summary>
		public string PushTemplate15
		{
			set{ _pushtemplate15=value;}
			get{return _pushtemplate15;}
		}
		#endregion Model

	}
}
