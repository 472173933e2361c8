/*
 * Serves ajax requests as an IHttpHandler. ProcessRequest stores the context and calls
 * MethodInvoke, which takes the "method" request value (default GetList), finds a public method of
 * the runtime type by reflection, runs it with no arguments and writes whatever string is left in
 * jsonResult. Handler methods return nothing; they report only by setting jsonResult, and paging
 * calls fill RecordCount and PageCount by ref. Every request value is read through the Query<T>
 * overloads. GetList, GetHeader, GetModel, Add, Update and the Delete methods build SQL from a
 * requested table or SQLCode name, with GetSearchSql assembling the " and ..." filter and the
 * parameters GetList passes along.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Configuration;
using System.Data.SqlClient;
using System.Text;
using System.Text.RegularExpressions;
using System.Web.SessionState;
using System.Reflection;
using System.Data;
using bravolia.DAL;
using BRAVOLIA.Common;

namespace PageCommon
{
	/// <summary>
	/// 说明：请阅读集成文档中：ajax说明
	/// </summary>
	public class AjaxBase : IHttpHandler
	{
		/// <summary>
		/// Assigned in ProcessRequest before any handler method runs; UserOpenID reads cookies from
		/// it, so it must be set before that property is used.
		/// </summary>
		protected HttpContext _context;
		#region 分页属性
		protected int PageSize
		{
			// The value comes from the "PageSize" request value; a missing or non-integer value
			// gives 20 through Query's TryParse path. GetList pages with "page" and "limit"
			// instead.
			get { return Query<int>("PageSize", 20); }
		}
		protected int PageIndex
		{
			get { return Query<int>("PageIndex", 1); }
		}
		#endregion
		#region 属性
		/// <summary>
		/// Starts as a failure result, so a handler method that never assigns it still writes a
		/// defined reply.
		/// </summary>
		protected string jsonResult = JsonHelper.OutResult(false, "未初始化");
		/// <summary>
		/// Filled by ref from ExecuteSql.GetDataPageListOnly in GetList, GetHeader and GetModel.
		/// </summary>
		protected int RecordCount = 0;
		protected int PageCount = 0;

		// tableIns 页面重载条件集合
		private Dictionary<String, Object> dic_tableIns_reload_field = new Dictionary<string, object>();
		// GetSearchSql 生成的查询条件中的参数
		private List<SqlParameter> searchParameters = new List<SqlParameter>();

		/// <summary>
		/// web.comm项目的网址 是站点网址
		/// </summary>
		public static string WebSite
		{
			// ConfigurationManager.AppSettings returns null when the key is absent from the config
			// file.
			get { return ConfigurationManager.AppSettings["WebSite"]; }
		}
        public static string WebImageSite
        {
            get { return ConfigurationManager.AppSettings["WebImageSite"]; }
        }
        /// <summary>
        /// 公司Id
        /// </summary>
        public string SchoolID
		{
			get 
			{
				return new PageBase().SchoolID;
			}
		}
		/// <summary>
		/// 当前用户的openId
		/// </summary>
		public string UserOpenID
		{
			get
			{
				string uo = new PageBase().UserOpenID;//pageBase的中的UserOpenID这个属性是 如果用户在2.0中的web.com下面就能读到 因为2.0中存了cookies
				// The fallbacks run only when PageBase gives an empty id. The "openid" cookie
				// comes first and is decrypted; if decryption throws, the result is empty and the
				// "UserOpenID" request value is not consulted, because that branch runs only when
				// the cookie is absent.
				if (uo.Length == 0)
				{
					if (_context.Request.Cookies["openid"]!=null)
					{//能读到就给赋值
                        try
                        {
                             uo = DESEncrypt.Decrypt(_context.Request.Cookies["openid"].Value.ToString());
                        }
                        catch
                        {
                            uo = "";
                        }
						
					}
					else if (Query<string>("UserOpenID") != null)
					{
						uo = Query<string>("UserOpenID");
					}
				}
				return uo;
			}
		}

		/// <summary>
		/// 主要是新微信验证成功后有使用
		/// </summary>
		public string PageMethod
		{
			get
			{
				// Prefers "PageMethod" and falls back to "method", the same value MethodInvoke
				// dispatches on.
				string pageMethod = Query<string>("PageMethod");
				if(!string.IsNullOrEmpty(pageMethod)) return pageMethod;
				else return Query<string>("method");
			}
		}
		#endregion

		#region GetRemoveHtml 去本HTML标签
		/// <summary>
		///截取字符串nstrContent指定长度num的内容（过滤html标签）
		/// </summary>
		/// <param name="html">内容</param>
		/// <param name="cutNum">截取长度</param>
		/// <returns></returns>
		public string GetRemoveHtml(string html, int cutNum)
		{
			return new PageBase().GetRemoveHtml(html, cutNum);
		}
		/// <summary>
		/// 分享内容截取处理
		/// </summary>
		/// <param name="share_Synopsis"></param>
		public string GetShareSynopsis(string share_Synopsis)
		{
			return new PageBase().GetShareSynopsis(share_Synopsis);
		}
		#endregion

		/// <summary>
		/// 无条件返回{success:true,data: obj }
		/// </summary>
		/// <param name="obj">数据对象</param>
		public void JsonOutResult(object obj)
		{
			// These overloads only set jsonResult; nothing is written until MethodInvoke calls
			// Write after the handler returns.
			JsonEntity je = new JsonEntity(true, obj);
			jsonResult = JsonHelper.ModelToJson(je);
		}
		/// <summary>
		/// 返回{success:true,data: {RowPage:,data:}} RowPage是分页的信息
		/// </summary>
		/// <param name="obj">数据对象</param>
		/// <param name="RecordCount">数据量</param>
		public void JsonOutResult(object obj,int RecordCount)
		{
			JsonEntity je = new JsonEntity(true, obj,RecordCount);
			jsonResult = JsonHelper.ModelToJson(je);
		}
        public void JsonOutResult(bool ret)
		{
            JsonEntity je;
            if (ret)
            {
                je = new JsonEntity(true, "true");
            }
            else
            {                 
                // The failure branch uses the same (string, string) JsonEntity constructor as
                // JsonOutResult_Error, passing "false" and "0".
                je = new JsonEntity("false", "0");
            }
			jsonResult = JsonHelper.ModelToJson(je);
		}
		/// <summary>
		/// 返回错误
		/// </summary>
		/// <param name="str">错误信息,默认返回0</param>
		public void JsonOutResult_Error(string _errmsg, string _errcode = "0")
		{
			JsonEntity je = new JsonEntity(_errmsg, _errcode);
			jsonResult = JsonHelper.ModelToJson(je);
		}

	    /// <summary>
		/// DataTable类型的过滤
		/// </summary>
		/// <param name="dt"></param>
        public void JsonOutResult_GetDataTableToString(DataTable dt)
		{
            // PageMethod selects the format in GetDataTableToString; the base version returns an
            // empty string for every input, so a subclass must override it to produce data.
            jsonResult = JsonHelper.OutResult(GetDataTableToString(this.PageMethod, dt));
		}

		
		#region ProcessRequest 额 这个是入口
		
		public void ProcessRequest(HttpContext context)
		{
			context.Response.ContentType = "text/plain";
			// Must come before MethodInvoke, since handler methods and UserOpenID read _context.
			_context = context;
            MethodInvoke(); 
		}
		/// <summary>
		/// ashx是否使用过
		/// </summary>
		public bool IsReusable { get { return false; } }
        #endregion
        #region MethodInvoke 反射调用对应函数
        public void MethodInvoke()
        {
            string method = Query<string>("method");
            if (string.IsNullOrEmpty(method))
            {
                method = "GetList";
            }
            // Type.GetMethod(string) finds only public methods, matches the name case-sensitively
            // and includes inherited ones. A name shared by several public overloads, such as
            // JsonOutResult or Query, makes it throw AmbiguousMatchException here, outside the try
            // below.
            MethodInfo mi = this.GetType().GetMethod(method);
            if (mi == null)
            {
                jsonResult = JsonHelper.OutResult(false, "not found the method : " + method);
            }
            else
            {
                try
                {
                    // Invoke with null arguments suits only parameterless methods; a method that
                    // takes parameters throws TargetParameterCountException, which the catch turns
                    // into a failure reply.
                    Object m = mi.Invoke(this, null);
                }
                catch (Exception ex)
                {
                    // Invoke wraps exceptions thrown by the target in TargetInvocationException,
                    // so the inner exception carries the real message; ex is used itself when
                    // there is no inner one.
                    Exception inner = ex.InnerException ?? ex;
                    jsonResult = JsonHelper.OutResult(false, inner.Message);
                    SaveErrorLog.SaveLog("AjaxBase方法MethodInvoke出错：方法名称："+method+";error:" + ex.Message + ";error:" + inner.Message);
                }
            }
            // Runs on every path, including an unknown method name and a caught exception, so each
            // request gets exactly one reply.
            Write(jsonResult);
        }
        #endregion

        /// <summary>
        /// 直接输出
        /// </summary>
        /// <param name="value"></param>
        protected void Write(string result)//WriteJson
		{
			if (!string.IsNullOrEmpty(result))
			{
				// Tabs and carriage returns become spaces and line feeds become <br/>; for example
				// "a\r\nb" is written as "a <br/>b".
				result = result.Replace("\t", " ").Replace("\r", " ").Replace("\n", "<br/>");
			}
			HttpContext.Current.Response.Write(result);
		}

       
		/// <summary>
		/// 枚举方式过滤
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <returns></returns>
		public T Query<T>(Enum key)
		{
			return Query<T>(key.ToString(), default(T));
		}
		/// <summary>
		/// 通过对象方式过滤
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <returns></returns>
		public T Query<T>(String key)
		{
			return Query<T>(key, default(T));
		}
		/// <summary>
		/// 默认值过滤
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key">键</param>
		/// <param name="defaultValue">默认值</param>
		/// <returns></returns>
		public T Query<T>(String key, T defaultValue)
		{
			return Query<T>(key, defaultValue, false);
		}
		/// <summary>
		/// 是否过滤
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="key"></param>
		/// <param name="defaultValue"></param>
		/// <param name="filter"></param>
		/// <returns></returns>
		public static T Query<T>(String key, T defaultValue, bool filter)
		{
			// The HttpRequest indexer looks in the query string, form, cookies and server
			// variables; a key found in none of them returns the default.
			if (HttpContext.Current.Request[key] == null) return defaultValue;
			object result;
			//针对不同类型的数据类型值类型
			if (typeof(T).Name == "Int32")
			{
				int val = 0;
				// For example, PageIndex=abc fails TryParse and returns the default 1 instead of
				// throwing.
				if (!int.TryParse(HttpContext.Current.Request[key], out val))
				{
					return defaultValue;
				}
				else
				{
					result = val;
				}
			}
			else
			{
				// With filter set, the six characters are stripped. Otherwise the value is trimmed
				// and HTML-decoded, so "&lt;b&gt; " becomes "<b>". Every call in this class passes
				// false.
				if (filter) result = FilterValue(HttpContext.Current.Request[key]);
				else result = HttpUtility.HtmlDecode(HttpContext.Current.Request[key].Trim());
			}
			return (T)result;
		}
		/// <summary>
		/// 过滤数据库干扰符
		/// </summary>
		/// <param name="strFilter"></param>
		/// <returns></returns>
		public static String FilterValue(String strFilter)
		{
			if (strFilter == null) return "";
			string strResult = strFilter;
			// Each listed character is removed everywhere and then only spaces are trimmed; for
			// example "a,'b' " becomes "ab".
			string[] sEvilChars = new string[] { "'", ",", "(", ")", ";", "\"" };
			for (int i = 0; i < sEvilChars.Length; i++)
			{
				strResult = strResult.Replace(sEvilChars[i], "");
			}
			return strResult.Trim(new char[] { ' ' });
		}

		/// <summary>
		/// 转义SQL字符串值中的单引号
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private static string SqlEscape(string value)
		{
			// Doubles quotes for use inside '...' literals: O'Neil becomes O''Neil. Null passes
			// through as null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// 以方括号包裹SQL对象名
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		private static string SqlName(string name)
		{
			// Wraps the name in brackets and doubles any closing bracket: a]b becomes [a]]b].
			return name == null ? null : "[" + name.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// 把值记为查询参数，返回参数名
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string SearchParameter(string value)
		{
			// Names follow the list count (@p0, @p1, ...), so they are unique within one request.
			// IsReusable is false, so each request gets a new handler and a new list, and
			// numbering starts again at @p0.
			string name = "@p" + searchParameters.Count;
			searchParameters.Add(new SqlParameter(name, value));
			return name;
		}

		/// <summary>
		/// 公共通过过滤器
		/// </summary>
		/// <param name="listName">根据listName</param>
		public virtual void GetList()
		{
			string SearchSql = string.Empty;
			// Falls back to "tableName" when "listName" is absent or empty.
			string listName = Query<string>("listName");
			if (string.IsNullOrEmpty(listName))
			{
				listName = Query<string>("tableName");
			}
			//含有V_代表它是一个SQLCode代码，而不是表名
			if (listName.IndexOf("V_") > -1)
			{
				//如果有需要带参数的形式，只能自己重写它的SQL  或者单拉出来它
				listName = SQLCode.GetCode(listName);
			}
			// Must run before the paging call, because it fills searchParameters, which are passed
			// as the last argument. GetSearchSql reads listName from the request again, not the
			// SQLCode-resolved text.
			SearchSql = GetSearchSql();
			if (Query<string>("listName") == "V_Customer")
			{
				SaveErrorLog.SaveLog("V_Customer 的 SearchSql：" + SearchSql);
			}

			// Paging reads "page" and "limit", not PageIndex or PageSize; a missing value becomes
			// 0 via default(int).
			DataTable badd = ExecuteSql.GetDataPageListOnly(listName, SearchSql, Query<int>("page"), Query<int>("limit"), Query<string>("OrderBy"), ref  RecordCount, ref  PageCount, searchParameters.ToArray());

			//输出Json
			jsonResult = JsonHelper.OutResult(true, badd, RecordCount);
		}
		/// <summary>
		/// 获取查询条件
		/// </summary>
		/// <returns></returns>
		public string GetSearchSql()
		{
			// Returns a string of " and ..." clauses, or an empty string when nothing applies,
			// meant to be appended after an existing WHERE condition.
			string SearchSql = string.Empty;
			string listName = Query<string>("listName");
			if (string.IsNullOrEmpty(listName))
			{
				listName = Query<string>("tableName");
			}
			//post get 只要有这个就按它过滤  不在乎是什么地方过来的  每段是 列 运算符 值 的条件，值作为参数传入
			string searchSql = Query<string>("searchSql");
			//过滤where_sql必须放到SearchSql出现之前
			List<string> lstKey = new List<string>();
			//根据系统自动分配列条件进行查询
			if (string.IsNullOrEmpty(searchSql))
			{
				string filter_value = string.Empty;//要过滤的值
				// Without searchSql, each SystemHeader row for the list names a column in
				// show_field, and a request value under that name becomes a filter. The value "on"
				// is skipped here and handled by the reload part below.
				DataTable dt = ExecuteSql.GetSystemHeader(listName);
				string[] filter_value_arr = new string[] { };//要过滤的数组
				string filter_value_in = string.Empty;//要过滤的数组--key='value1','value2' 过滤条件
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					filter_value = Query<string>(dt.Rows[i]["show_field"].ToString());
					if (!string.IsNullOrEmpty(filter_value))
					{
						if (filter_value != "on")
						{
							//可以多个值查询过滤
							filter_value_arr = filter_value.Split(';');
							// Several ';'-separated values give an IN list and one value gives a
							// LIKE. For example, status=1;2 yields " and status in('1','2')" and
							// name=ab yields " and name like '%ab%'".
							if (filter_value_arr.Length > 1)
							{
								SearchSql += " and " + dt.Rows[i]["show_field"].ToString() + " in(";
								filter_value_in = string.Empty;
								foreach (string item in filter_value_arr)
								{
									filter_value_in += ",'" + SqlEscape(item) + "'";
								}
								if (filter_value_in.Length > 0)
								{
									filter_value_in = filter_value_in.Remove(0, 1);
								}
								SearchSql += filter_value_in + ")";
							}
							else
							{
								SearchSql += " and " + dt.Rows[i]["show_field"].ToString() + " like '%" + SqlEscape(filter_value) + "%'";
							}
						}
					}
				}
			}
			else//主要用在表格需要使用下面函数 uniqe()
			{
				//解析where_sql
				string[] where_arr = { "where_greater", "where_less", "where_or", "where_or_in", "where_or_in_fun" };
				//where_less=3|1^
				string[] arr = searchSql.Split('^');//其实^符号为分隔符，会形成两个对象 //？where_less=3|1^where_greater=3|4 3 > 1 and 3 < 4 大于小于条件过滤
				// Segments are separated by '^'; for each one, the text before the first '=' is
				// its key, and that key is recorded in lstKey so the reload part below does not
				// filter it again.
				string strKey = string.Empty;
				foreach (string item in arr)
				{
					if (!string.IsNullOrEmpty(item))
					{
						strKey = item.Split('=')[0].Trim();//将这一段的特殊函数过滤出来
						lstKey.Add(strKey);
						if (where_arr.Contains(strKey))
						{
							//同关键字多值
							string value_all = item.Substring(item.IndexOf("'") + 1);//2|7;4|8'
							string value_arr = value_all.Substring(0, value_all.IndexOf("'"));
							// ';' separates groups, which are joined with and; ',' separates
							// alternatives inside a group, which are joined with or; '|' splits
							// column from value. The example above gives " and ([Age] > @p0 or
							// [Score] > @p1) and [Level] > @p2".
							string[] value_or = value_arr.Split(';');
							//解析具体多少个值
							foreach (string only_array in value_or)
							{
								string[] value_in = only_array.Split(',');//['','']
								string value_only = string.Empty;//'1','2'
								foreach (string newValue in value_in)
								{
									// where_or_in and where_or_in_fun reach the default case and
									// add nothing, so value_only stays empty and that group adds
									// no clause.
									switch (strKey)
									{
										case "where_greater":
											value_only += " or " + SqlName(newValue.Split('|')[0]) + " > " + SearchParameter(newValue.Split('|')[1]);//>
											break;
										case "where_less":
											value_only += " or " + SqlName(newValue.Split('|')[0]) + " < " + SearchParameter(newValue.Split('|')[1]);//<
											break;
										case "where_or":
											value_only += " or " + SqlName(newValue.Split('|')[0]) + " = " + SearchParameter(newValue.Split('|')[1]);//=
											break;
										default:
											break;
									}
								}
								if (value_only.Length > 0)
								{
									// Each piece starts with " or ", so a single piece " or [Age]
									// > @p0" has its last "or" at index 1 and is not wrapped; two
									// pieces put a later "or" past index 4 and get parentheses. A
									// column name containing "or", such as Score, also gets
									// parentheses, which change nothing.
									if (value_only.LastIndexOf("or") > 4)
									{
										SearchSql += " and (" + value_only.Remove(0, 3) + ")";
									}
									else
									{
										SearchSql += " and " + value_only.Remove(0, 3);
									}
								}
							}
						}
						else
						{
							//基本都这样：列 运算符 '值' 或 数字
							Match m = Regex.Match(item, @"^\s*(\w+)\s*(=|<>|!=|>=|<=|>|<|not\s+like|like)\s*(?:'((?:[^']|'')*)'|(-?\d+(?:\.\d+)?))\s*$", RegexOptions.IgnoreCase);
							if (!m.Success)
							{
								throw new ArgumentException("无法识别的查询条件：" + item);
							}
							SearchSql += " and " + SqlName(m.Groups[1].Value) + " " + m.Groups[2].Value + " " + SearchParameter(m.Groups[3].Success ? m.Groups[3].Value.Replace("''", "'") : m.Groups[4].Value);
						}
					}
				}
			}

			
			//解析关键字进来没解析的东西直接拼接
			//判断Url 是否已经附带 reload 结尾的url
			string url = HttpContext.Current.Request.Url.PathAndQuery;
			// Works on the text after the last "limit" in the URL, skipping to after the next '&'.
			// For example, "?page=1&limit=10&Title=abc&IsTop=on" leaves "Title=abc&IsTop=on". A
			// URL with no "limit" makes LastIndexOf return -1 and Substring throw.
			string ReloadQuery = url.Substring(url.LastIndexOf("limit"));//get的值一般在或ReloadUrl中获取
			ReloadQuery = ReloadQuery.Substring(ReloadQuery.IndexOf("&") + 1);
			string[] reloadArray = ReloadQuery.Split('&');
			foreach (string item in reloadArray)
			{
				if (item.IndexOf("limit") > -1)
				{
					break;
				}
				if (!string.IsNullOrEmpty(item))
				{
					// Keys already used in searchSql are skipped. Each remaining pair needs an
					// '=', and Dictionary.Add throws if the same key appears twice. When searchSql
					// is absent lstKey is empty, so a header column passed after limit is filtered
					// both above and here.
					if (!lstKey.Contains(item.Split('=')[0]))
					{
						dic_tableIns_reload_field.Add(item.Split('=')[0], Utils.EncodeDecode.UrlDecode(item.Split('=')[1]));
					}
				}
			}

			// 判断 dic_tableIns_reload_field 中的值是否有值
			// 如果有就拼接成 SQL 查询中
			if (dic_tableIns_reload_field.Count > 0)
			{
				foreach (KeyValuePair<string, object> pair in dic_tableIns_reload_field)
				{
					// This key is accepted but adds no clause.
					if (pair.Key == "CompanyResourceParentID")
					{
					}
					else if (pair.Value.ToString() == "on")
					{
						// 新闻类型 查询时 checkbox 类型
						SearchSql += " and " + SqlName(pair.Key) + " =1";
					}
					else
					{
						// Values other than "on" become a LIKE with escaped quotes; "on" values
						// become "=1" in the branch above.
						SearchSql += " and " + SqlName(pair.Key) + " like '%" + SqlEscape(pair.Value.ToString()) + "%'";
					}
				}
			}
			return SearchSql;
		}
		/// <summary>
		/// 获得表格标题头
		/// </summary>
		public void GetHeader()
		{
			string listName = Query<string>("listName");
			if (string.IsNullOrEmpty(listName))
			{
				listName = Query<string>("tableName");
			}
			DataTable dt = ExecuteSql.GetSystemHeader(listName);
			// If the list has no SystemHeader rows, they are created first. A V_ code is run for
			// one row to learn its column names; a plain table uses its structure rows (字段名,
			// 字段说明). The headers are then read again.
			if (dt.Rows.Count == 0)
			{
				//含有V_代表它是一个SQLCode代码，而不是表名
				if (listName.IndexOf("V_") > -1)
				{
					//如果有需要带参数的形式，只能自己重写它的SQL
					string SearchSql = SQLCode.GetCode(listName);
					dt = ExecuteSql.GetDataPageListOnly(SearchSql, "", 1, 1, "", ref RecordCount, ref  PageCount);
				}
				else
				{
					dt = ExecuteSql.GetSystemTableJieGou(listName);
				}
				StringBuilder sb = new StringBuilder();
				List<string> lstSql = new List<string>();
				// The V_ case runs once and appends one insert per column into a single batch
				// string; a table gets one statement per structure row.
				for (int i = 0; i < (listName.IndexOf("V_") > -1 ? 1 : dt.Rows.Count); i++)//将表头插入到数据表中哇
				{
					sb = new StringBuilder();
					if (listName.IndexOf("V_") > -1)
					{
						//如果有需要带参数的形式，只能自己重写它的SQL
						for (int j = 0; j < dt.Columns.Count; j++)
						{
							sb.AppendFormat("insert into SystemHeader(ID,TableName,show_field,show_title,SortNo,show_width,show_minWidth) values('{0}','{1}','{2}','',100,100,100)",
							 Guid.NewGuid().ToString(), listName, dt.Columns[j].ColumnName);
						}
					}
					else
					{
						sb.AppendFormat("insert into SystemHeader(ID,TableName,show_field,show_title,SortNo,show_width,show_minWidth) values('{0}','{1}','{2}','{3}',100,100,100)",
						  Guid.NewGuid().ToString(), listName, dt.Rows[i]["字段名"].ToString(), dt.Rows[i]["字段说明"]);
					}
					lstSql.Add(sb.ToString());
				}
				ExecuteSql.ExecuteSqlTran(lstSql);//批量执行
				dt = ExecuteSql.GetSystemHeader(listName);//重新查询，下面会将数据表头过滤出来
			}


			//拆解表头
			StringBuilder header = new StringBuilder();
			string header_only = "";
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Only rows whose IsHidden renders exactly "False" are shown; a DBNull value
				// renders "" and is therefore left out.
				if (dt.Rows[i]["IsHidden"].ToString().Equals("False"))
				{
					header_only = "";
					header.Append(",{");
					for (int j = 0; j < dt.Columns.Count; j++)
					{
						if (dt.Rows[i][j] != null && !string.IsNullOrEmpty(dt.Rows[i][j].ToString()))
						{
							// Only show_ columns with a non-empty value other than "False" become
							// properties, with the prefix dropped; for example show_field=Name
							// gives field:'Name'.
							if (dt.Columns[j].ColumnName.IndexOf("show_") > -1)
							{
								if (!dt.Rows[i][j].ToString().Equals("False"))
								{
									if (dt.Columns[j].ColumnName.Replace("show_", "").Equals("templet"))
									{
										//匿名函数或者外部function方法 #代表外部方法 或者里面的方法
										if (dt.Rows[i][j].ToString().IndexOf("#") == -1)
										{
											header_only += ",templet:function(d){return " + dt.Rows[i][j] + "(d);}";
										}
										else
										{
											header_only += ",templet:'" + dt.Rows[i][j] + "'";
										}

											
									}
									else
									{
											

										header_only += "," + dt.Columns[j].ColumnName.Replace("show_", "") + ":'" + dt.Rows[i][j] + "'";
									}
								}
							}
						}
					}
					header.Append(header_only.Remove(0, 1) + "}");
				}
			}

			// The result is a script array literal with unquoted keys and single quotes, not
			// strict JSON, for example [[ { type: 'numbers' }, { type: 'checkbox'
			// },{field:'Name',title:'名称'}]].
			jsonResult = "[[";
			//是否显示复选框
			string showCheckBox = Query<string>("showCheckBox");
			jsonResult += " { type: 'numbers' },";
			// The checkbox column appears when showCheckBox is missing or "true". Otherwise the
			// leading comma of the header list is removed so that it follows the numbers column.
			if (string.IsNullOrEmpty(showCheckBox) || showCheckBox.Equals("true"))
			{
				jsonResult += " { type: 'checkbox' }" + header;
			}
			else
			{
				jsonResult += header.Remove(0, 1);
			}
			//是否操作栏
			string showOperate = Query<string>("showOperate");
			if (!string.IsNullOrEmpty(showOperate))
			{
				// showOperate is used as a toolbar template id, prefixed with '#'.
				jsonResult += " ,{fixed: 'right', width:150, align:'center', toolbar: '#" + showOperate + "'} ";
			}
			jsonResult += "]]";
		}
		/// <summary>
		/// 通过ID获取一条表格数据
		/// </summary>
		public virtual void GetModel()
		{
			string tableName = Query<string>("TableName");
			// The ID is inlined as an escaped literal and one row is fetched from page 1.
			DataTable dt = ExecuteSql.GetDataPageListOnly(tableName, " and ID='" + SqlEscape(Query<string>("ID")) + "' ", 1, 1, "", ref RecordCount, ref  PageCount);
			//输出Json
			jsonResult = JsonHelper.OutResult(true, dt, RecordCount);
		}
		/// <summary>
		/// 公共添加 修改ID
		/// </summary>
		public void Add()
		{
			//1、先得到结构
			string tableName = Query<string>("TableName");
			DataTable dt = ExecuteSql.GetSystemTableJieGou(tableName);
			StringBuilder sbField = new StringBuilder();
			StringBuilder sbValue = new StringBuilder();
			StringBuilder sbAt = new StringBuilder();
			List<string> lstKey = new List<string>();
			List<string> lstValue = new List<string>();
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// Every structure column is listed in order, and each branch below adds exactly
				// one entry to lstKey and one to lstValue, which keeps names and values aligned by
				// index for the parameter loop.
				sbField.Append("," + dt.Rows[i]["字段名"].ToString());
				if (dt.Rows[i]["字段名"].ToString().ToLower().Equals("id"))
				{
					//特殊处理
					lstKey.Add("@id");
					sbAt.Append(",@id");
					if (!string.IsNullOrEmpty(Query<string>(dt.Rows[i]["字段名"].ToString())))
					{
						lstValue.Add(HttpUtility.UrlDecode(Query<string>(dt.Rows[i]["字段名"].ToString())));
					}
					else{
						// When no id is posted, a new Guid string is used.
						lstValue.Add(Guid.NewGuid().ToString());
					}
				}
				else if (dt.Rows[i]["字段名"].ToString().ToLower().Equals("createtime"))
				{
					//特殊处理
					lstKey.Add("@createtime");
					sbAt.Append(",@createtime");
					lstValue.Add(DateTime.Now.ToString());
				}
				else if (dt.Rows[i]["字段名"].ToString().ToLower().Equals("loginpwd"))
				{
					//密码加密处理
					sbValue.Append(",'" + DESEncrypt.Encrypt(Query<string>(dt.Rows[i]["字段名"].ToString())) + "'");
					lstKey.Add("@loginpwd");
					sbAt.Append(",@loginpwd");
                    // The stored password is the DES-encrypted request value, URL-decoded twice.
                    lstValue.Add(HttpUtility.UrlDecode(HttpUtility.UrlDecode(DESEncrypt.Encrypt(Query<string>(dt.Rows[i]["字段名"].ToString())))));
				}
				else
				{
					lstKey.Add("@" + dt.Rows[i]["字段名"].ToString());
					sbAt.Append(",@" + dt.Rows[i]["字段名"].ToString());
					lstValue.Add(HttpUtility.UrlDecode(Query<string>(dt.Rows[i]["字段名"].ToString())));
				}
			}
			// Column names come from the structure query, and every value is bound as an @name
			// NVarChar parameter.
			string strSql = string.Format("insert into {0}({1}) values ({2}) ", tableName, sbField.Remove(0, 1), sbAt.Remove(0, 1));
			List<SqlParameter> parameterList = new List<SqlParameter>();//多参数的用法
			for (int i = 0; i < lstKey.Count; i++)
			{
				parameterList.Add(new SqlParameter(lstKey[i], SqlDbType.NVarChar));
			}
			SqlParameter[] parameter = parameterList.ToArray();
			for (int i = 0; i < lstKey.Count; i++)
			{
				parameter[i].Value = lstValue[i];
			}
			try
			{
				bool ret = ExecuteSql.ExecuteSqlParameter(strSql, parameter) > 0;
				jsonResult = JsonHelper.OutResult(ret ? true : false, ret ? "添加成功！" : "添加失败！");
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, ex.Message);
			}
		}
		/// <summary>
		/// 通过ID修改对应表格的一行的所有数据，依据数据表结构拼接出语句
		/// </summary>
		public void Update()
		{
			//1、先得到结构 
			string tableName = Query<string>("TableName");
			string Id = Query<string>("ID");
			string field_key = string.Empty;//在操作修改的过程中需要构建update 的表和防注入有关
			DataTable dt = ExecuteSql.GetSystemTableJieGou(tableName);
			List<string> lstKey = new List<string>();
			List<string> lstValue = new List<string>();
			//遍历表的字段构建 validCode=@validCode
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				// ID and loginpwd are excluded here; the ID test is case-sensitive, while Add
				// lowercases it. Only columns with a non-empty request value are set, so omitted
				// columns keep their stored values.
				if (dt.Rows[i]["字段名"].ToString() != "ID" && dt.Rows[i]["字段名"].ToString().ToLower() != "loginpwd")
				{
					if (Query<string>(dt.Rows[i]["字段名"].ToString()) != null && !Query<string>(dt.Rows[i]["字段名"].ToString()).ToString().Equals(""))
					{
						field_key += "," + dt.Rows[i]["字段名"].ToString() + "=@" + dt.Rows[i]["字段名"].ToString();//修改表中的  telephone=@telephone
						lstKey.Add("@" + dt.Rows[i]["字段名"].ToString());
						lstValue.Add(HttpUtility.UrlDecode(Query<string>(dt.Rows[i]["字段名"].ToString())));
					}
				}
				else if (dt.Rows[i]["字段名"].ToString().ToLower().Equals("loginpwd") && !string.IsNullOrEmpty(Query<string>(dt.Rows[i]["字段名"].ToString())))
				{
					//密码的单独留下
					try
					{
						// If the posted password decrypts, its plaintext is re-encrypted; if
						// decryption throws, the posted value itself is encrypted.
						string v = DESEncrypt.Decrypt(Query<string>(dt.Rows[i]["字段名"].ToString()));
						field_key += ",loginpwd=@loginpwd";
						lstKey.Add("@loginpwd");
                        lstValue.Add(HttpUtility.UrlDecode(DESEncrypt.Encrypt(v)));
					}
					catch
					{//如果页面解密报错 后台自己加密一下返回到管理端
						field_key += ",loginpwd=@loginpwd";
						lstKey.Add("@loginpwd");
                        lstValue.Add(HttpUtility.UrlDecode(DESEncrypt.Encrypt(Query<string>(dt.Rows[i]["字段名"].ToString()))));
					}
				}
			}
			if (field_key.Length == 0)
			{
				// When no structure column matched, the statement falls back to the single
				// field/field_value pair as an escaped literal.
				field_key = "," + SqlName(Query<string>("field")) + "='" + SqlEscape(HttpUtility.UrlDecode(Query<string>("field_value"))) + "'";
			}
			string strSql = string.Format(" update {0} set {1}  where ID='{2}' ", SqlName(tableName), field_key.Remove(0, 1), SqlEscape(Id));

			List<SqlParameter> parameterList = new List<SqlParameter>();//多参数的用法
			for (int i = 0; i < lstKey.Count; i++)
			{
				parameterList.Add(new SqlParameter(lstKey[i], SqlDbType.NVarChar));
			}
			SqlParameter[] parameter = parameterList.ToArray();
			for (int i = 0; i < lstKey.Count; i++)
			{
				parameter[i].Value = lstValue[i];
			}
			try
			{
				bool ret = ExecuteSql.ExecuteSqlParameter(strSql, parameter) > 0;
				jsonResult = JsonHelper.OutResult(ret, ret ? "更新成功！" : "更新失败！");
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, ex.Message);
			}
		}
		/// <summary>
		/// 根据ID修改 'UpdateOnly';
		/// </summary>
		public void UpdateOnly()
		{
			//field字段field_value值
			string tableName = Query<string>("TableName");
			string Id = Query<string>("ID");
			string field_key = Query<string>("field");
			string field_value = Query<string>("field_value");
			// For example, TableName=News, field=Title, field_value=It's, ID=5 gives " update
			// [News] set [Title]='It''s'  where ID='5' ".
			string strSql = string.Format(" update {0} set {1}  where ID='{2}' ", SqlName(tableName), SqlName(field_key) + "='" + SqlEscape(field_value) + "'", SqlEscape(Id));
			try
			{
				bool ret = ExecuteSql.ExecuteOnlySql(strSql) > 0;
				jsonResult = JsonHelper.OutResult(ret, ret ? "更新成功！" : "更新失败！");
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, ex.Message);
			}
		}
		/// <summary>
		/// 通过ID删除
		/// </summary>
		public void Delete()
		{
			string tableName = Query<string>("TableName");
			string Id = Query<string>("ID");
			string strSql = string.Format("delete from {0} where ID='{1}' ", SqlName(tableName), SqlEscape(Id));
			try
			{
				int ret = ExecuteSql.ExecuteOnlySql(strSql);
				jsonResult = JsonHelper.OutResult(ret > 0 ? true : false, ret > 0 ? "删除成功！" : "删除失败！");
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, ex.Message);
			}
		}
		/// <summary>
		/// 通过ID批量删除
		/// </summary>
		public void DeleteList()
		{
			string tableName = Query<string>("TableName");
			string Id = Query<string>("ids");
			// Each id is trimmed of spaces and quotes, then escaped and quoted: ids "a, 'b'" gives
			// in ('a','b'). A missing ids value gives in ('').
			string strSql = string.Format("delete from {0} where ID in ({1}) ", SqlName(tableName), string.Join(",", (Id ?? string.Empty).Split(',').Select(s => "'" + SqlEscape(s.Trim().Trim('\'')) + "'")));
			try
			{
				int ret = ExecuteSql.ExecuteOnlySql(strSql);
				jsonResult = JsonHelper.OutResult(ret > 0 ? true : false, ret > 0 ? "删除成功！" : "删除失败！");
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, ex.Message);
			}
		}
		/// <summary>
		/// 查询下级
		/// </summary>
		public void layuidropdownlist()
		{
			try
			{
				string field_obj  = Query<string>("field_obj");//有参数
                // The whole SQLCode text is lowercased, which is why the placeholder is matched as
                // @parentid.
                string code = SQLCode.GetCode(field_obj).ToLower();//支持插值参数
                string parentId = Query<string>("parentId");
                // A missing parentId or "0" uses the default parent: "1" for C_Arealist and the
                // all-zero Guid for other codes.
                if (code.IndexOf("@parentid") > -1 && parentId!=null && parentId!="0")
                {
                    code = code.Replace("@parentid", SqlEscape(parentId));
                }
                else//默认上级
                {
                    if (field_obj == "C_Arealist")//区域默认上级为1，用户没有选择权力
                    {
                        code = code.Replace("@parentid", "1");
                    }
                    else
                    {
                        code = code.Replace("@parentid", "00000000-0000-0000-0000-000000000000");//默认根目录
                    }
                }
                DataTable table = bravolia.DAL.ExecuteSql.Query(code);
				DataRow row = table.NewRow();//创建一个空行
				// A blank first row serves as the empty option.
				table.Rows.InsertAt(row, 0);
				jsonResult = JsonHelper.OutResult(table);
			}
			catch (Exception ex)
			{
				jsonResult = JsonHelper.OutResult(false, "参数错误：" + ex.Message);
			}
		}
		/// <summary>
		/// 查询单级下级
		/// </summary>
		public void dropdownlist()
		{
			string json = string.Empty;
			string field = Query<string>("field");
			if (string.IsNullOrEmpty(field))
			{
				// Without a field, only the 请选择 placeholder option is returned.
				json += "{\"value\":\"\",\"text\":\"请选择\",\"selected\":true}";
				jsonResult = "[" + json + "]";
			}
			else
			{
				string code = SQLCode.GetCode(field);
                //临时解决code 中有多个int参数 ，应该使用 hashtable 的参数控制方式
                string def = Query<string>("def");
                if (!string.IsNullOrEmpty(def))
                {
                    if (def.IndexOf('@') > -1 && def.IndexOf('=') > -1)
                    {
                        // For example, def "@type=3" has '@' at 0 and '=' at 5, so "@type" is
                        // replaced by "3".
                        code = code.Replace(def.Substring(def.IndexOf('@'), def.IndexOf('=')), SqlEscape(def.Substring(def.IndexOf('=') + 1)));
                    }
                    else
                    { }
                }
                
                //如果传递参数就替换这个父级
				string parentId = Query<string>("parent");
				if (code.IndexOf("@parentId") > -1 && parentId != null)
				{
					code = code.Replace("@parentId", SqlEscape(parentId));
				}
				// @SchoolID is replaced with LoginUser.CommpanyID before the query runs.
				code = code.Replace("@SchoolID", LoginUser.CommpanyID.ToString());
				DataTable dt;
				try
				{
					dt = bravolia.DAL.ExecuteSql.Query(code);
				}
				catch//字典表没有返回空
				{
					dt = new DataTable();
				}
				json += ",{\"value\":\"\",\"text\":\"请选择\",\"selected\":true}";
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					json += ",{\"value\":\"" + dt.Rows[i]["value"] + "\",\"text\":\"" + dt.Rows[i]["text"] + "\"}";
				}
				if (json.Length > 0)
				{
					// json always starts with the placeholder's leading comma here, so removing
					// one character yields a valid list such as
					// [{"value":"","text":"请选择","selected":true},{"value":"1","text":"A"}].
					json = json.Remove(0, 1);
				}
				jsonResult = "[" + json + "]";
			}

		}
		/// <summary>
		/// 行政区域查询
		/// </summary>
		public void dropdownArealist()
		{


			string parentid = Query<string>("parent");
			// A missing parent lists areas whose ParentId is '0'.
			if (string.IsNullOrEmpty(parentid)) parentid = "0";
			string searchSql = " select ID as \"value\",CodeName as \"text\" from SystemArea where ParentId= '" + SqlEscape(parentid) + "'";
			DataTable dt = bravolia.DAL.ExecuteSql.Query(searchSql);
			string json = string.Empty;
			json += ",{\"value\":\"\",\"text\":\"请选择\",\"selected\":true}";
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				json += ",{\"value\":\"" + dt.Rows[i]["value"] + "\",\"text\":\"" + dt.Rows[i]["text"] + "\"}";
			}
			if (json.Length > 0)
			{
				json = json.Remove(0, 1);
			}
			jsonResult = "[" + json + "]";
		}
		/// <summary>
		/// 查询单级下级
		/// </summary>
		public void dropdownGetListByWhere()
		{
			string field = Query<string>("field");
			string code = SQLCode.GetCode(field);
			//如果传递参数就替换这个父级
			string parentId = Query<string>("p_value");
			// A missing p_value makes SqlEscape return null, and string.Replace with a null
			// replacement removes @parentId from the code.
			code = code.Replace("@parentId", SqlEscape(parentId));
			DataTable dt;
			try
			{
				dt = bravolia.DAL.ExecuteSql.Query(code);
			}
			catch//字典表没有返回空
			{
				dt = new DataTable();
			}
			string json = string.Empty;
			json += ",{\"value\":\"\",\"text\":\"请选择\",\"selected\":true}";
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				json += ",{\"value\":\"" + dt.Rows[i]["value"] + "\",\"text\":\"" + dt.Rows[i]["text"] + "\"}";
			}
			if (json.Length > 0)
			{
				json = json.Remove(0, 1);
			}
			jsonResult = "[" + json + "]";
		}
		#region 数据格式化
		/// <summary>
		/// 数据格式化
		/// </summary>
		/// <param name="StringType"></param>
		/// <param name="dt"></param>
		/// <returns></returns>
		public virtual string GetDataTableToString(string StringType, DataTable dt)
		{
			// The loop inspects StringType but appends nothing, so the base version always returns
			// an empty string.
			StringBuilder sb = new StringBuilder();
			//判断前端的用途
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				if (StringType == "DefaultList")
				{
				}
                else if (StringType == "GetMyTeamYongJinDetailList")
				{
				   
				}
				
			}
			return sb.ToString();
		}
        #endregion
        #region 公共函数
        /// <summary>
        /// 图片目录  这是全局文件上传的目录
        /// </summary>
        public string uploadImgFolder = "/uploaded/Image/";
        #endregion
    }
}
