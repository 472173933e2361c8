/*
 * Provides helpers for producing static HTML pages. GetStringByUrl fetches a rendered page as
 * UTF-8 text, and WriteFile saves text to disk, creating folders as needed. SaveLog appends error
 * lines to a per-day log file under the LogPath setting. PagingSetTxt and ShowStaticPage build
 * pager HTML from a URL template in which each "{$CurrentPage}" is replaced by a page number.
 * GetStringByUrl reports failures only through SaveLog and an empty result.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace BRAVOLIA.Common
{
    public class CreateStaticPage
    {

        /// <summary>
        /// 根据url获取内容
        /// </summary>
        /// <param name="strUrl"></param>
        /// <returns></returns>
        public static string GetStringByUrl(string strUrl)
        {
            try
            {
                WebRequest request;
                WebResponse response;
                Stream responseStream;
                StreamReader streamReader;
                String html;
                request = WebRequest.Create(strUrl);
                // The using blocks dispose the response and reader even on the early return. The
                // body is decoded as UTF-8 whatever charset the server declares.
                using (response = request.GetResponse())
                {
                    responseStream = response.GetResponseStream();
                    using (streamReader = new StreamReader(responseStream, Encoding.GetEncoding("UTF-8")))
                    {
                        html = streamReader.ReadToEnd();
                        return html;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including an HTTP error status, is logged and returned as an empty
                // string, so callers cannot tell an error from an empty page.
                SaveLog("error:生成" + strUrl + "错误;" + e.Message);
                return "";
            }
        }

        /// <summary>
        /// 写入文件
        /// </summary>
        /// <param name="content"></param>
        /// <param name="fileSavePath"></param>
        public static void WriteFile(string content, string fileSavePath)
        {
            // Only '/' counts as a folder separator, and the part before the last one is created
            // if it is missing; "html/news/1.html" creates "html/news". When the only '/' is the
            // first character, the folder part is empty and nothing is created.
            if (fileSavePath.LastIndexOf('/') != -1)
            {//如果包含文件夹
                string tempPath = fileSavePath.Substring(0, (fileSavePath.LastIndexOf('/')));//从开始取到最后/的字符串
                if (!tempPath.Equals("") && !Directory.Exists(tempPath))
                {
                    Directory.CreateDirectory(tempPath);
                }
            }

            // An existing file is deleted first, so the new content fully replaces it.
            if (File.Exists(fileSavePath))
            {
                File.Delete(fileSavePath);
            }


            using (FileStream fs = File.Create(fileSavePath))
            {
                // GetBytes adds no byte-order mark, so the file holds only the UTF-8 bytes of the
                // content.
                Byte[] htmlFile = Encoding.GetEncoding("UTF-8").GetBytes(content);
                fs.Write(htmlFile, 0, htmlFile.Length);
            }
        }
        public static string LogPath
        {
            get
            {
                // The setting is read on every access. SaveLog puts it directly in front of the
                // file name, so it needs its own trailing separator to name a folder.
                return System.Configuration.ConfigurationManager.AppSettings["LogPath"];
            }
        }
        /// <summary>
        /// 保存错误日志
        /// </summary>
        /// <param name="StrContent">日志内容</param>
        public static void SaveLog(string StrContent)//保存错误日志（系统错误）
        {
            // One file is used per day: the short date string, with '/' replaced by '-', goes into
            // the name. OpenOrCreate together with the seek to the end appends to a file that
            // already exists.
            FileStream aFile = new FileStream(LogPath + System.DateTime.Now.ToShortDateString().Replace("/", "-") + "CreateStaticHtml.txt", FileMode.OpenOrCreate, FileAccess.Write);
            StreamWriter sw = new StreamWriter(aFile);
            sw.BaseStream.Seek(0, SeekOrigin.End);//将字符串写到文件末尾
            sw.WriteLine(StrContent + "\n");//写入内容   
            sw.Flush();
            sw.Close();
            aFile.Close();

        }


        /// <summary>
        /// 分页设置(生成静态页专用)
        /// </summary>
        /// <param name="pagehref"></param>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <param name="pre_pageurl"></param>
        /// <param name="next_pageurl"></param>
        /// <returns></returns>
        public static string PagingSetTxt(string pagehref, int CurrentPage, int PageSize, int RecordCount, int PageCount, out string pre_pageurl, out string next_pageurl)
        {
            string tmppagehref = pagehref;
            // On page 1 the previous text has no link; otherwise the template is filled with
            // CurrentPage - 1, so page 3 links to page 2.
            if (CurrentPage == 1)//如果是首页，应显示不带链接的“上一页”
            {
                pre_pageurl = "上一页";
            }
            else
            {
                tmppagehref = tmppagehref.Replace("{$CurrentPage}", (CurrentPage - 1).ToString());
                pre_pageurl = "<a href=\"" + tmppagehref + "\">上一页</a>";
            }


            // On the last page the next text is plain. The next link is built from the untouched
            // template, because tmppagehref may already hold a filled page number.
            if (CurrentPage == PageCount)//如果是末页，应显示不带链接的“下一页”
            {
                next_pageurl = "下一页";
            }
            else
            {
                tmppagehref = pagehref.Replace("{$CurrentPage}", (CurrentPage + 1).ToString()); next_pageurl = "<a href=\"" + tmppagehref + "\">下一页</a>";
            }

            // The returned pager shows the record total with unit "条" and the numbered page list,
            // but no page-count summary or jump menu. The out parameters carry separate previous
            // and next links.
            return ShowStaticPage(pagehref, CurrentPage, PageSize, RecordCount, PageCount, "条", true, false, false, true);
        }
        /// <summary>
        /// 分页设置txt
        /// </summary>
        /// <param name="pagehref"></param>
        /// <param name="CurrentPage"></param>
        /// <param name="PageSize"></param>
        /// <param name="RecordCount"></param>
        /// <param name="PageCount"></param>
        /// <param name="strUnit"></param>
        /// <param name="ShowTotal"></param>
        /// <param name="ShowPageTotal"></param>
        /// <param name="ShowAllPages"></param>
        /// <param name="ShowNumList"></param>
        /// <returns></returns>
        private static string ShowStaticPage(string pagehref, int CurrentPage, int PageSize, int RecordCount, int PageCount, string strUnit, bool ShowTotal, bool ShowPageTotal, bool ShowAllPages, bool ShowNumList)
        {
            // A zero RecordCount returns an empty pager before anything is built.
            int i = 0; //循环变量
            //如果记录数为零，则返回空字符串
            if (RecordCount == 0) { return ""; }
            string strTemp = "";
            //显示共xx条
            if (ShowTotal == true)
            {
                strTemp = strTemp + "共 <b>" + RecordCount + "</b> " + strUnit + "&nbsp;&nbsp;";
            }
            // Pages below 2 show plain first and previous text with no links.
            if (CurrentPage < 2)
            {
                strTemp = strTemp + "首页&nbsp;上一页&nbsp;";
            }
            else
            {
                strTemp = strTemp + "<a href='" + pagehref.Replace("{$CurrentPage}", "1") + "'>首页</a>&nbsp;<a href='" + pagehref.Replace("{$CurrentPage}", (CurrentPage - 1).ToString()) + "'>上一页</a>&nbsp;";
            }
            if (ShowNumList == true)
            {
                // With ten pages or fewer, every page number is listed and the current one is
                // shown in red.
                if (PageCount <= 10)
                {
                    //10页以内***************************************************************************************
                    for (i = 1; i <= PageCount; i++)
                    {
                        if (CurrentPage == i)
                        {
                            strTemp = strTemp + "<font color=red><b>" + i + "</b></font> ";
                        }
                        else
                        {
                            strTemp = strTemp + "<a href=" + pagehref.Replace("{$CurrentPage}", i.ToString()) + ">" + i + "</a> ";
                        }
                    }
                }
                else
                {
                    //10页以上***************************************************************************************
                    if (CurrentPage < 5)
                    {
                        //当前为第1、2、3、4页时
                        for (i = 1; i <= 10; i++)
                        {
                            if (CurrentPage == i)
                            {
                                strTemp = strTemp + "<font color=red><b>" + i + "</b></font> ";
                            }
                            else
                            {
                                strTemp = strTemp + "<a href=" + pagehref.Replace("{$CurrentPage}", i.ToString()) + ">" + i + "</a> ";
                            }
                        }//end for
                    }
                    else if ((PageCount - CurrentPage) < 5)
                    {
                        //当前为倒数第1、2、3、4页时
                        for (i = (PageCount - 10 + 1); i <= PageCount; i++)
                        {
                            if (CurrentPage == i)
                            {
                                strTemp = strTemp + "<font color=red><b>" + i + "</b></font> ";
                            }
                            else
                            {
                                strTemp = strTemp + "<a href=" + pagehref.Replace("{$CurrentPage}", i.ToString()) + ">" + i + "</a> ";
                            }
                        }//end for
                    }
                    else
                    {
                        //其余情况
                        for (i = (CurrentPage - 4); i <= (CurrentPage + 5); i++)
                        {
                            if (CurrentPage == i)
                            {
                                strTemp = strTemp + "<font color=red><b>" + i + "</b></font> ";
                            }
                            else
                            {
                                strTemp = strTemp + "<a href=" + pagehref.Replace("{$CurrentPage}", i.ToString()) + ">" + i + "</a> ";
                            }

                        }//end for
                    }//end if (CurrentPage < 5)
                }//end if (PageCount <= 10)
            }//end if (ShowNumList==true)
            // On or past the last page, next and last are shown as plain text.
            if ((PageCount - CurrentPage) < 1)
            {
                strTemp = strTemp + "下一页&nbsp;尾页";
            }
            else
            {
                strTemp = strTemp + "<a href='" + pagehref.Replace("{$CurrentPage}", (CurrentPage + 1).ToString()) + "'>下一页</a>&nbsp;<a href='" + pagehref.Replace("{$CurrentPage}", PageCount.ToString()) + "'>尾页</a>";
            }

            //显示每页XX条等信息
            if (ShowPageTotal == true)
            {
                // Adds the current page over the total, and the page size with its unit.
                strTemp = strTemp + "&nbsp;页次：<strong><font color=red>" + CurrentPage + "</font>/" + PageCount + "</strong>页 ";
                strTemp = strTemp + "&nbsp;<b>" + PageSize + "</b>" + strUnit + "/页";
            }
            if (ShowAllPages == true)
            {//显示下拉菜单进行页面选择
                // The dropdown lists every page and navigates to the chosen option's URL when it
                // changes, with the current page preselected.
                strTemp = strTemp + "&nbsp;转到：<select name='page' size='1'  align='absmiddle' onchange=javascript:window.location=this.options[this.selectedIndex].value;>";
                for (i = 1; i <= PageCount; i++)
                {
                    strTemp = strTemp + "<option value='" + pagehref.Replace("{$CurrentPage}", i.ToString()) + "'";
                    if (CurrentPage == i)
                    {
                        strTemp = strTemp + " selected ";
                    }
                    strTemp = strTemp + ">第" + i + "页</option>";
                }
                strTemp = strTemp + "</select>";
            }

            return strTemp;
        }
    }
}
