/*
 * Holds one article record as a plain serializable data object; each property reads and writes its
 * own private field with no checks, so any value, including null strings and Guid.Empty, is
 * accepted and returned unchanged. A new instance starts with TypeID 1, LookNum 0, EditTime and
 * CreateTime set from the local clock at construction, and CloseTime null until assigned.
 */
using System;
namespace bravolia.Model
{
	/// <summary>
	/// Article:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class Article
	{
		/// <summary>
		/// The empty constructor leaves the defaults to the field initializers, which run for every
		/// new instance before this body.
		/// </summary>
		public Article()
		{}
		#region Model
		private Guid _id;
		private int _typeid=1;
		private string _articletitle;
		private string _articlesynopsis;
		private string _articlelogo;
		private string _articlecontent;
		/// <summary>
		/// DateTime.Now is read separately for EditTime and CreateTime, so on one instance the two
		/// values can differ by a few ticks.
		/// </summary>
		private DateTime? _edittime=DateTime.Now;
		private DateTime? _createtime=DateTime.Now;
		private int? _looknum=0;
		private Guid _createuserid;
		private DateTime? _closetime;
		/// <summary>
		/// ID
		/// </summary>
		public Guid ID
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 文章类型ID
		/// </summary>
		public int TypeID
		{
			set{ _typeid=value;}
			get{return _typeid;}
		}
		/// <summary>
		/// 文章标题
		/// </summary>
		public string ArticleTitle
		{
			set{ _articletitle=value;}
			get{return _articletitle;}
		}
		/// <summary>
		/// 文章摘要
		/// </summary>
		public string ArticleSynopsis
		{
			set{ _articlesynopsis=value;}
			get{return _articlesynopsis;}
		}
		/// <summary>
		/// 文章海报
		/// </summary>
		public string ArticleLogo
		{
			set{ _articlelogo=value;}
			get{return _articlelogo;}
		}
		/// <summary>
		/// 文章内容
		/// </summary>
		public string ArticleContent
		{
			set{ _articlecontent=value;}
			get{return _articlecontent;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? EditTime
		{
			set{ _edittime=value;}
			get{return _edittime;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CreateTime
		{
			set{ _createtime=value;}
			get{return _createtime;}
		}
		/// <summary>
		/// 浏览量
		/// </summary>
		public int? LookNum
		{
			set{ _looknum=value;}
			get{return _looknum;}
		}
        /// <summary>
        /// 创建人ID
        /// </summary>
        public Guid CreateUserID
        {
            set { _createuserid = value; }
            get { return _createuserid; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? CloseTime
        {
            set { _closetime = value; }
            get { return _closetime; }
        }
        #endregion Model

    }
}
