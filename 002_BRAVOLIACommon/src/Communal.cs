/*
 * Provides miscellaneous page helpers. They return the program's start-up folder, open a path in
 * Explorer, and build SEO meta tags and a title from keywordSet.xml at the site root through
 * XmlHelper. They also emit a script block that writes a Flash video player. The XML-reading
 * methods depend on the current HttpContext.
 */
using System.Text;
using System.Data.SqlClient;
using System.Web;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// 公共专用类
    /// </summary>
   public  class Communal
    {
       /// <summary>
       /// 获取程序目录
       /// </summary>
       /// <returns></returns>
       public static string GetApplicationPath()
       {
           // The value comes from Windows Forms and is the directory of the started executable.
           return System.Windows.Forms.Application.StartupPath;
       }

        //打开指定的文件。
        public void Open_File(string path)
        {
            // Passes the path to explorer.exe as its argument and returns without waiting for it.
            System.Diagnostics.Process.Start("explorer.exe", path);
        }
       /// <summary>
       /// 获取站点关键字和描述
       /// </summary>
       /// <returns></returns>
       public static string GetKeyWordAndDesc()
       {
           string strHtml = string.Empty;
           // The file path is mapped from the site root on every call, and nothing is cached.
           string path = HttpContext.Current.Server.MapPath("/keywordSet.xml");
           string keyword = XmlHelper.Read(path, "/Property/Site_keyword", "keyword");
           string description = XmlHelper.Read(path, "/Property/Site_Desc", "description");
           // Both meta tags are returned concatenated into one HTML string.
           strHtml = "<meta name=\"Keywords\" content=\"" + keyword + "\"/><meta name=\"Description\" content=\"" + description + "\" />";
           return strHtml;

       }
       /// <summary>
       /// seo标题
       /// </summary>
       /// <returns></returns>
       public static string GetSeoTitle()
       {
           string strHtml = string.Empty;
           string path = HttpContext.Current.Server.MapPath("/keywordSet.xml");
          return XmlHelper.Read(path, "/Property/Site", "title");
       }

       /// <summary>
       /// 写视频播放框的HTML代码
       /// </summary>
       /// <param name="VName">视频名称</param>
       /// <param name="VFilePath">视频路径</param>
       /// <param name="width">宽度</param>
       /// <param name="height">高度</param>
       /// <returns>返回HTML代码</returns>
       public static string GetVideo(string VName, string VFilePath, int width, int height)
       {
           StringBuilder sb = new StringBuilder();
           int i = 0;
           string texts = "var texts='";
           string files = "var files='";
           // The script declares width, height, title and file variables, which the later
           // document.write lines splice into both the object markup and the embed markup.
           sb.Append("<script type=\"text/javascript\">\n\r");
           sb.Append("var swf_width=" + width + "\n\r");
           sb.Append("var swf_height=" + height + "\n\r");
           // Each value is HTML-attribute-encoded first, because document.write places it inside
           // an attribute. It is then JavaScript-string-encoded so it can sit in the single-quoted
           // script literal, and a "|" follows each entry.
           texts = texts + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlAttributeEncode(VName)) + "|";
           files = files + HttpUtility.JavaScriptStringEncode(HttpUtility.HtmlAttributeEncode(VFilePath)) + "|";
           i++;
           sb.Append(texts + "'\n\r");
           sb.Append(files + "'\n\r");
           sb.Append("document.write('<object classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=6,0,0,0\" width=\"'+ swf_width +'\" height=\"'+ swf_height +'\">');\n\r");
           sb.Append("document.write('<param name=\"movie\" value=\"/userBack/flash/videoplay.swf\"><param name=\"quality\" value=\"high\">');\n\r");
           sb.Append("document.write('<param name=\"menu\" value=\"false\"><param name=\"allowFullScreen\" value=\"true\" />');\n\r");
           sb.Append("document.write('<param name=\"FlashVars\" value=\"vcastr_file='+files+'&vcastr_title='+texts+'\">');\n\r");
           sb.Append("document.write('<param name=\"wmode\" value=\"transparent\" />');\n\r");
           sb.Append("document.write('<embed src=\"/userBack/flash/videoplay.swf\" allowFullScreen=\"true\" FlashVars=\"vcastr_file='+files+'&vcastr_title='+texts+'\" menu=\"false\" quality=\"high\" width=\"'+ swf_width +'\" height=\"'+ swf_height +'\" type=\"application/x-shockwave-flash\" pluginspage=\"http://www.macromedia.com/go/getflashplayer\" />'); document.write('</object>');\n\r ");
           sb.Append("</script>\n\r");
           return sb.ToString();
       }

    }
}
