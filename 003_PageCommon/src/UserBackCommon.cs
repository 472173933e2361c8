using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using BRAVOLIA.Common;
using bravolia.DAL;
using bravolia.Model;

namespace PageCommon
{
    /// <summary>
    /// Base page for back-office pages. OnPreInit runs AuthorityValidation, so every derived page
    /// has the login check done and the view/edit/add/del flags set before its own code runs.
    /// </summary>
    public class UserBackCommon : Page
    {
        private bravolia.DAL.SystemCategory dal_SystemCategory = new bravolia.DAL.SystemCategory();

        public string adminid = "492f9cb4-4f61-4cbf-8a60-0c5511a213e2";
        public bool IsAdminRole = false;

        public string UserId = string.Empty;
        public string RoleID = string.Empty;

        public bool view= false;
        public bool edit = false;
        public bool add = false;
        public bool del = false;

        public string operate_button = string.Empty;

        public string[] arry_MenuRole;


        public void AuthorityValidation()
        {
            //用登录账户正确性判断
            bravolia.Model.SystemUser suser = LoginUser.UserId.Length == 0 ? null : new bravolia.DAL.SystemUser().GetModel(Guid.Parse(LoginUser.UserId));

            // An empty login id or an unknown user sends the browser to LoginOut.aspx, and
            // Response.End stops the rest of the request.
            if (suser==null)
            {
                HttpContext.Current.Response.Redirect("LoginOut.aspx");
                HttpContext.Current.Response.End();
            }
            else
            {
                UserId = LoginUser.UserId;
                RoleID = LoginUser.RoleID;
                // This user is treated as admin, and its RoleID is replaced by a fixed role id, so
                // its menu rights come from that role.
                if (UserId.ToString().Equals(adminid))
                {
                    IsAdminRole = true;
                    RoleID = "67A07E6C-3F73-4E05-9FA4-6396368C383F";
                }

                
               

                bravolia.DAL.SystemMenu dal = new bravolia.DAL.SystemMenu();
                string user_role = dal.GetMenuRoleByRoleID(RoleID.ToString());
                // A missing or non-integer menuid gives 0, so only "0_..." entries would grant
                // rights.
                int MenuID = Query<int>("menuid");
                // The role string is a comma list such as "12_view,12_edit,7". With menuid 12 that
                // grants view and edit but not add or del.
                arry_MenuRole = user_role.Split(',');
                view = arry_MenuRole.Contains(MenuID + "_view") ? true : false;
                edit = arry_MenuRole.Contains(MenuID + "_edit") ? true : false;
                add = arry_MenuRole.Contains(MenuID + "_add") ? true : false;
                del = arry_MenuRole.Contains(MenuID + "_del") ? true : false;
                // The four flags are also stored in cookies as "True" or "False".
                CookieHelper.AddCookies("edit", edit.ToString());
                CookieHelper.AddCookies("del" , del.ToString());
                CookieHelper.AddCookies("add" , add.ToString());
                CookieHelper.AddCookies("view", view.ToString());
                if (IsAdminRole)
                {
                    operate_button += "<a id=\"btnConfigHead\" class=\"layui-btn\">配置表头</a>";
                }
                if (add)
                {
                    operate_button += "<a id=\"btnAdd\" class=\"layui-btn\">添加</a>";
                }
                if (del)
                {
                    operate_button += "<a id=\"btnDelete\" class=\"layui-btn\">删除</a>";
                }

                // Extra buttons: a menu id mapped to this page's lowercased path and query is
                // shown only if that id appears as a bare entry in the role list.
                Dictionary<int, string> dic= dal.GetMenuIDByRoleMenuUrl(Request.Url.PathAndQuery.ToLower());
                foreach (var item in dic)
                {
                    if (arry_MenuRole.Contains(item.Key.ToString()))
                    {
                        operate_button += "<a id=\"btnOther" + item.Key + "\" class=\"layui-btn\">" + item.Value + "</a>";
                    }
                }


            }
        }

        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);
            AuthorityValidation();
        }
        public T Query<T>(Enum key)
        {

            return Query<T>(key.ToString(), default(T));
        }

        public T Query<T>(string key)
        {
            return Query<T>(key, default(T));
        }

        public T Query<T>(string key, T defaultValue)
        {
            return Query<T>(key, defaultValue, false);
        }

        /// <summary>
        /// An absent key gives defaultValue. For int, a value that fails to parse also gives
        /// defaultValue. Any other T receives the trimmed, HTML-decoded string (or the filtered
        /// one), so T must accept a string or the cast throws InvalidCastException.
        /// </summary>
        public static T Query<T>(string key, T defaultValue, bool filter)
        {
            if (HttpContext.Current.Request[key] == null)
                return defaultValue;

            object o;
            if (typeof(T).Name == "Int32")
            {
                int result = 0;


                if (!int.TryParse(HttpContext.Current.Request[key], out result))
                {
                    return defaultValue;
                }
                o = result;
            }
            else
            {
                if (filter)
                    o = FilterValue(HttpContext.Current.Request[key]);
                else
                    o = System.Web.HttpUtility.HtmlDecode(HttpContext.Current.Request[key].Trim());
            }
            return (T)o;
        }


        /// <summary>
        /// Removes single and double quotes, commas, parentheses and semicolons, then trims spaces.
        /// Null gives an empty string.
        /// </summary>
        public static string FilterValue(string strFilter)
        {
            if (strFilter == null) return "";
            string fstr = strFilter;
            string[] AryWord = { "'", ",", "(", ")", ";", "\"" };
            for (int i = 0; i < AryWord.Length; i++)
            {
                fstr = fstr.Replace(AryWord[i], "");
            }
            return fstr.Trim(' ');
        }

        private static string SqlQuote(object value)
        {
            // Doubles single quotes for use inside a quoted SQL literal. Null gives an empty
            // string.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }



        public string GetHeader(string listName,bool showCheckBox)
        {
            string header = string.Empty;
     
            int totalCount = 0;
            int pageindex = 0;
            DataTable dt = ExecuteSql.GetSystemHeader(listName);
            // When no header rows exist for the list, they are generated once, stored, and then
            // read again. Names containing "V_" take their column names from one page of their
            // query. Other names take one row per column from the table structure.
            if (dt.Rows.Count == 0)
            {
                if(listName.IndexOf("V_")>-1)
                {
                    string sql = SQLCode.GetCode(listName);
                    dt = ExecuteSql.GetDataPageListOnly(sql, "", 1, 1, "", ref totalCount, ref pageindex);

                }
                else
                {
                    dt = ExecuteSql.GetSystemTableJieGou(listName);
                }

                StringBuilder sb1 = new StringBuilder();
                List<string> str_list = new List<string>();
                // For "V_" names the loop runs once and puts every insert into one string. For
                // tables it adds one insert per structure row.
                for (int i= 0; i < (listName.IndexOf("V_") > -1 ? 1 : dt.Rows.Count); i++)
                {
                    sb1 = new StringBuilder();
                    if (listName.IndexOf("V_") > -1)
                    {
                        for (int j = 0; j < dt.Columns.Count; j++)
                        {
                            // New headers start with SortNo 100, width 100 and min width 100. View
                            // columns get an empty title, while table columns take the column
                            // description.
                            sb1.AppendFormat("insert into SystemHeader(ID,TableName,show_field,show_title,SortNo,show_width,show_minWidth) values('{0}','{1}','{2}','',100,100,100)"
                              , Guid.NewGuid().ToString(), SqlQuote(listName), SqlQuote(dt.Columns[j].ColumnName));
                        }

                    }
                    else
                    {
                        //列属性
                        sb1.AppendFormat("insert into SystemHeader(ID,TableName,show_field,show_title,SortNo,show_width,show_minWidth) values('{0}','{1}','{2}','{3}',100,100,100)"
                          , Guid.NewGuid().ToString(), SqlQuote(listName), SqlQuote(dt.Rows[i]["字段名"].ToString()), SqlQuote(dt.Rows[i]["字段说明"]));
                    }
                    str_list.Add(sb1.ToString());
                }
                // All inserts run in one transaction. The headers are then reloaded, so the stored
                // rows drive the output.
                ExecuteSql.ExecuteSqlTran(str_list);
                dt = ExecuteSql.GetSystemHeader(listName);
               
            }

            //通过表头设置进行Layui表格列拼接
            StringBuilder callBackMethod = new StringBuilder();
            string colstr = "";

            for (int i= 0; i < dt.Rows.Count; i++)
            {
                // Only rows whose IsHidden is exactly "False" become columns.
                if (dt.Rows[i]["IsHidden"].ToString().Equals("False"))

                {
                    colstr = "";
                    callBackMethod.Append("<th lay-data=\"{");

                    for (int j = 0; j < dt.Columns.Count; j++)
                    {

                        if (dt.Rows[i][j] != null && !string.IsNullOrEmpty(dt.Rows[i][j].ToString()))
                        {
                            // Only non-empty "show_" columns become options, with the prefix
                            // removed, and a value of "False" drops the option. Example:
                            // show_field "Name" and show_width "100" give
                            // field:'Name',width:'100'.
                            if (dt.Columns[j].ColumnName.IndexOf("show_") > -1)
                            {
                                if (!dt.Rows[i][j].ToString().Equals("False"))
                                {
                                    if (dt.Columns[j].ColumnName.Replace("show_", "").Equals("templet"))
                                    {
                                        // A templet without '#' is taken as a function name and
                                        // wrapped as function(d){return X(d);}. With '#' it is
                                        // passed through as a template string.
                                        if (dt.Rows[i][j].ToString().IndexOf("#") == -1)
                                        {
                                            colstr = colstr + ",templet:function(d){return " + dt.Rows[i][j] + "(d);}";
                                        }
                                        else
                                        {
                                            colstr = colstr + ",templet:'" + dt.Rows[i][j] + "'";
                                        }
                                    }
                                    else
                                    {
                                        colstr = colstr + "," + dt.Columns[j].ColumnName.Replace("show_", "") + ":'"
                                        + dt.Rows[i][j] + "'";
                                    }
                                }
                            }

                        }
                    }
                    // Remove(0, 1) drops the leading comma. A visible row with no usable show_
                    // value leaves colstr empty, and then Remove throws
                    // ArgumentOutOfRangeException.
                    callBackMethod.Append(colstr.Remove(0, 1) + "}\"></th>");

                }


            }
            

            if (showCheckBox)
            {
                // The checkbox column is fixed to the left and always comes first.
                header += " <th lay-data=\"{ type: 'checkbox',fixed:'left' }\"></th>" + callBackMethod;
             
            }
            else
            {
                header += callBackMethod;
            }

            return header;
        }



        protected void JscriptMsg(string msgtitle, string url)
        {
            string js = "jsprint(\"" + msgtitle + "\", \"" + url + "\")";
            // Both JscriptMsg overloads register under the key "JsPrint", so only the first one
            // registered in a request is emitted.
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "JsPrint", js, true);
        }

        protected void JscriptShow(string title, string msgtitle, string url)
        {
            string js = "jsdialogshow(\""+title+"\",\"" + msgtitle + "\", \"" + url + "\")";
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "JsShow", js, true);
        }

        protected void JscriptMsg(string msgtitle, string url, string callback)
        {
            // callback is inserted unquoted, so it must be a JavaScript expression such as a
            // function name.
            string js = "jsprint(\"" + msgtitle + "\", \"" + url + "\", " + callback + ")";
            ClientScript.RegisterClientScriptBlock(this.Page.GetType(), "JsPrint", js, true);
        }
    }
}
