/*
 * Sends WeChat template messages for a school's official account. The main path starts at
 * SendTempletMessge(SendTemplateParam, title), which calls GetTemplateModel. GetTemplateModel
 * fetches an access token, downloads the account's private template list, picks the template whose
 * title matches and counts its keyword slots. GetTempCode then turns the caller's values into a
 * JSON payload for that many slots, GetResponseData posts it and returns the raw reply, and the
 * reply is parsed into SendStatus. The token fetched during lookup rides on the returned
 * TemplateModel, so lookup and send share one token. The second overload skips the lookup and
 * posts caller-built JSON as it is.
 */
using bravolia.Model;
using BRAVOLIA.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Net;
using System.Text;
using System.Web;
using System.Web.Script.Serialization;

namespace PageCommon
{
    /// <summary>
    /// Static entry points only; the class keeps no state between calls, so each send fetches the
    /// template list and a token again.
    /// </summary>
    public class WeiXinMsgPush2
    {
        /// <summary>
        /// Returns the first template whose title equals TemplateTitle, with keywordcount and
        /// access_token filled in, or null when the token is empty or no title matches.
        /// </summary>
        public static TemplateModel GetTemplateModel(string SchoolID,string TemplateTitle)
        {
            // An empty or null token ends the lookup at once; it is logged and the caller gets
            // null.
            string access_token = WeixinHelper.GetAccessToken(SchoolID);
            if(!string.IsNullOrEmpty(access_token))
            {
                string url = "https://api.weixin.qq.com/cgi-bin/template/get_all_private_template?access_token="+access_token;
                string responseMsg = string.Empty;
                string strResult = WeixinHelper.Get(url, out responseMsg, null);
                // The template list is the reply's template_list property; an error reply (an
                // expired or invalid token) has none, so no template matches.
                List<TemplateModel> templateModelTempList = (JsonHelper.JsonToModel<JObject>(strResult)["template_list"] ?? new JArray()).ToObject<List<TemplateModel>>();
                foreach (TemplateModel templateModel in templateModelTempList)
                {
                    // The comparison is ordinal and case-sensitive, so the title must match the
                    // one on the WeChat account exactly.
                    if(TemplateTitle == templateModel.title)
                    {
                        int KeywordCount = 0;
                        if(templateModel!=null)
                        {
                            int n=0;
                            string str = templateModel.content;
                            // Each pass finds the next "keyword" and cuts the string 8 characters
                            // past where it starts, skipping "keyword" and a one-digit number. For
                            // content "{{first.DATA}} {{keyword1.DATA}} {{keyword2.DATA}}
                            // {{remark.DATA}}" the passes find keyword1, then keyword2, then
                            // nothing, so KeywordCount ends at 3.
                            do
                            {
                                n = str.IndexOf("keyword");
                                str = str.Substring(n + 8);
                                KeywordCount++;
                            } while (n > -1);
                        }
                        // The final pass runs with n = -1 and still adds one, so one is subtracted
                        // here: in the example above, 3 becomes 2 slots.
                        templateModel.keywordcount = (KeywordCount - 1);
                        // The token is stored so SendTempletMessge can post with the same token it
                        // used to read the template list.
                        templateModel.access_token = access_token;
                        return templateModel;
                    }
                }
                // No template has this title, or the reply held no template list, so the caller gets
                // null just as it does when the token is missing.
                return null;
            }
            else
            {
                SaveErrorLog.SaveLog("WeiXinMsgPush2 token 为空");
                return null;
            }
        }
        /// <summary>
        /// Looks up the template by title, builds the payload for its keyword count and posts it. A
        /// failed lookup returns errcode "-1" without any request being sent.
        /// </summary>
        public static SendStatus SendTempletMessge(SendTemplateParam sendTemplateParam, string TemplateTitle)
        {
            SendStatus sendStatus = new SendStatus();
            TemplateModel templateModel = GetTemplateModel(sendTemplateParam.SchoolID, TemplateTitle);
            if (templateModel != null)
            {
                // keywordcount decides which keywordN properties of sendTemplateParam are read;
                // those within the count must be set.
                string postDataStr = GetTempCode(templateModel.template_id, sendTemplateParam, templateModel.keywordcount);
                string Url = "https://api.weixin.qq.com/cgi-bin/message/template/send?access_token=" + templateModel.access_token;
                string Resultstrng = GetResponseData(postDataStr, Url);
                // The parsed reply is returned as it is, so a WeChat error shows up in errcode and
                // errmsg rather than as an exception.
                sendStatus = JsonHelper.JsonToModel<SendStatus>(Resultstrng);
                return sendStatus;
            }
            else
            {
                // "-1" is set locally only for a missing template or an empty token. Both cases
                // reach here because GetTemplateModel returns null for each.
                sendStatus.errcode = "-1";
                sendStatus.errmsg = "未找到微信消息模板,请确定模板名称是否正确！";
                return sendStatus;
            }
           
        }
        /// <summary>
        /// 数据交互
        /// </summary>
        /// <param name="JSONData">接口上传的JSON数据信息</param>
        /// <param name="Url">请求Http地址(含请求参数)</param>
        /// <returns></returns>
        public static string GetResponseData(string JSONData, string Url)
        {
            //转json数据流
            byte[] buffer = Encoding.UTF8.GetBytes(JSONData);
            //创建HTTP请求
            HttpWebRequest MyHttpWebRequest = (HttpWebRequest)WebRequest.Create(Url);
            //转换请求方式
            MyHttpWebRequest.Method = "POST";
            //请求数据长度赋值
            MyHttpWebRequest.ContentLength = buffer.Length;
            //写入请求数据
            MyHttpWebRequest.ContentType = "json";
            // ContentLength must be set before the request stream is opened, since HttpWebRequest
            // sends the headers with the first write.
            Stream newStream = MyHttpWebRequest.GetRequestStream();
            newStream.Write(buffer, 0, buffer.Length);
            //Http请求时间
            MyHttpWebRequest.Timeout = 90000;
            //Http 请求头设置
            MyHttpWebRequest.Headers.Set("Pragma", "no-cache");
            //Http 请求返回字符串数据
            HttpWebResponse MyHttpWebResponse = (HttpWebResponse)MyHttpWebRequest.GetResponse();
            // The whole reply is read as UTF-8 text before any check; network or HTTP errors from
            // GetResponse are not caught here and reach the caller.
            Stream streamRecive = MyHttpWebResponse.GetResponseStream();
            Encoding Encode = Encoding.UTF8;
            StreamReader streamReader = new StreamReader(streamRecive, Encode);
            string strResult = streamReader.ReadToEnd();
            streamRecive.Dispose();
            streamReader.Dispose();
            // A reply counts as a success only if the text "ok" appears anywhere in it; any other
            // reply is logged together with the JSON that was posted.
            if (strResult.IndexOf("ok") == -1)
            {
                // Replies containing "43004" at an index above zero skip the log. A reply that
                // starts with it is still logged, because IndexOf returns 0 there.
                if (strResult.IndexOf("43004") >0)
                {
                }
                else
                    SaveErrorLog.SaveLog("GetResponseData_strResult:" + strResult + " -->" + JSONData);
            }
            // The raw reply string is returned whether or not it was logged, and callers parse it
            // themselves.
            return strResult;
        }
        /// <summary>
        /// 根据不同的模板生成相对应的JSON数据包
        /// </summary>
        /// <param name="template_id">微信公众平台返回的唯一标记</param>
        /// <param name="sendTemplateParam">发送消息的主体信息</param>
        /// <param name="keywordCount">模板中的关键字个数</param>
        /// <returns></returns>
        public static string GetTempCode(string template_id,SendTemplateParam sendTemplateParam, int keywordCount)
        {
            //下面代码是根据不同模板内容组合HTTP POST所需的JSON数据结构
            string textSub = "";
            // Only counts 1 to 5 add keyword entries. Any other count, including 0 or 6, leaves
            // textSub empty, so the payload carries just first and remark. For example, a count of
            // 2 gives first, keyword1, keyword2, remark.
            if (keywordCount == 1)
            {
                // Every keyword entry ends with a comma because the remark entry is always
                // appended after it.
                textSub = "\"keyword1\": { \"value\": \"" + JsonText(sendTemplateParam.keyword1.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword1.color)+"\"}," ;
            }
            else if (keywordCount == 2)
            {
                textSub = "\"keyword1\": { \"value\": \"" + JsonText(sendTemplateParam.keyword1.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword1.color) + "\"}," +
                    "\"keyword2\": { \"value\": \"" + JsonText(sendTemplateParam.keyword2.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword2.color) + "\"}," ;
            }
            else if (keywordCount == 3)
            {
                textSub = "\"keyword1\": { \"value\": \"" + JsonText(sendTemplateParam.keyword1.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword1.color) + "\"}," +
                    "\"keyword2\": { \"value\": \"" + JsonText(sendTemplateParam.keyword2.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword2.color) + "\"}," +
                    "\"keyword3\": { \"value\": \"" + JsonText(sendTemplateParam.keyword3.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword3.color) + "\"}," ;
            }
            else if (keywordCount == 4)
            {
                textSub = "\"keyword1\": { \"value\": \"" + JsonText(sendTemplateParam.keyword1.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword1.color) + "\"}," +
                    "\"keyword2\": { \"value\": \"" + JsonText(sendTemplateParam.keyword2.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword2.color) + "\"}," +
                    "\"keyword3\": { \"value\": \"" + JsonText(sendTemplateParam.keyword3.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword3.color) + "\"}," +
                    "\"keyword4\": { \"value\": \"" + JsonText(sendTemplateParam.keyword4.value) + 
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword4.color) + "\"}," ;
            }
            else if (keywordCount == 5)
            {
                textSub = "\"keyword1\": { \"value\": \"" + JsonText(sendTemplateParam.keyword1.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword1.color) + "\"}," +
                    "\"keyword2\": { \"value\": \"" + JsonText(sendTemplateParam.keyword2.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword2.color) + "\"}," +
                    "\"keyword3\": { \"value\": \"" + JsonText(sendTemplateParam.keyword3.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword3.color) + "\"}," +
                    "\"keyword4\": { \"value\": \"" + JsonText(sendTemplateParam.keyword4.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword4.color) + "\"}," +
                    "\"keyword5\": { \"value\": \"" + JsonText(sendTemplateParam.keyword5.value) +
                    "\",\"color\":\"" + JsonText(sendTemplateParam.keyword5.color) + "\"}," ;
            }
            // The payload is built by string concatenation in the template-message shape: touser,
            // template_id, url, a fixed topcolor, and data holding first, keywords and remark, each
            // value escaped by JsonText. The first entry carries no color.
            string tempCode = "{\"touser\": \"" + JsonText(sendTemplateParam.touser) +
                "\",\"template_id\": \"" + JsonText(template_id) +
                "\", \"url\":\"" + JsonText(sendTemplateParam.url) +
                "\", \"topcolor\": \"#FF0000\", \"data\": {\"first\": {\"value\": \"" + JsonText(sendTemplateParam.first) +
                "\"}," +
                textSub +
                "\"remark\": {\"value\": \"" + JsonText(sendTemplateParam.remark.value) +
                "\",\"color\":\"" + JsonText(sendTemplateParam.remark.color) + "\" }}}";
            // sendTemplateParam.remark must be non-null, since its value and color are read for
            // every payload whatever the keyword count.
            return tempCode;
        }
        /// <summary>
        /// 把值写成JSON字符串的内容（不含两端引号），null 写成空串
        /// </summary>
        private static string JsonText(string value)
        {
            // Concatenating with string.Empty is how a null becomes "", so a missing color
            // produces "color":"" instead of failing.
            return JsonHelper.QuotationStringToJson(value + string.Empty);
        }
        /// <summary>
        /// 发送模板
        /// </summary>
        /// <param name="SchoolID"></param>
        /// <param name="JSONData"></param>
        /// <returns></returns>
        public static SendStatus SendTempletMessge(string SchoolID,string JSONData)
        {
            SendStatus sendStatus = new SendStatus();
            // Unlike the template path, the token is not checked here, so an empty token is still
            // put into the URL and WeChat's error reply is parsed as the status.
            string access_token = WeixinHelper.GetAccessToken(SchoolID);
            string Url = "https://api.weixin.qq.com/cgi-bin/message/template/send?access_token=" + access_token;
            // JSONData is posted as the caller built it; nothing here checks or escapes its
            // contents.
            string Resultstrng = GetResponseData(JSONData, Url);
            sendStatus = JsonHelper.JsonToModel<SendStatus>(Resultstrng);
            return sendStatus;
        }

    }   
    /// <summary>
    /// Filled from one entry of the template_list reply by Newtonsoft property names, then
    /// completed by GetTemplateModel.
    /// </summary>
    public  class TemplateModel
    {
        #region 一级字段
        private string _template_id;
        public string template_id
        {
            get
            {
                return _template_id;
            }
            set
            {
                _template_id = value;
            }
        }
        private string _title;
        public string title
        {
            get
            {
                return _title;
            }
            set
            {
                _title = value;
            }
        }
        private string _primary_industry;
        public string primary_industry
        {
            get
            {
                return _primary_industry;
            }
            set
            {
                _primary_industry = value;
            }
        }
        private string _deputy_industry;
        public string deputy_industry
        {
            get
            {
                return _deputy_industry;
            }
            set
            {
                _deputy_industry = value;
            }
        }
        private string _content;
        public string content
        {
            get
            {
                return _content;
            }
            set
            {
                _content = value;
            }
        }
        private string _example;
        public string example
        {
            get
            {
                return _example;
            }
            set
            {
                _example = value;
            }
        }
        /// <summary>
        /// Not set from the reply; GetTemplateModel writes the number of "keyword" occurrences
        /// found in content.
        /// </summary>
        private int _keywordcount;
        public int keywordcount
        {
            get
            {
                return _keywordcount;
            }
            set
            {
                _keywordcount = value;
            }
        }

        /// <summary>
        /// Not set from the reply either; it carries the token from the lookup to the send.
        /// </summary>
        private string _access_token;
        public string access_token
        {
            get
            {
                return _access_token;
            }
            set
            {
                _access_token = value;
            }
        }


        #endregion
    }

    /// <summary>
    /// One value/color pair in the payload's data section, used for each keyword and for remark.
    /// </summary>
    public class KeyWord
    {
        /// <summary>
        /// When no color is passed, the default "#173177" is written into the payload.
        /// </summary>
        public KeyWord(string val,string col="#173177")
        {
            value = val;
            color = col;
        }
        #region 一级字段
        private string _value;
        public string value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        private string _color;
        public string color
        {
            get
            {
                return _color;
            }
            set
            {
                _color = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// Caller input for SendTempletMessge. SchoolID only selects the access token and is never
    /// written into the payload.
    /// </summary>
    public class SendTemplateParam
    {
        #region 一级字段
        private string _SchoolID;
        public string SchoolID
        {
            get
            {
                return _SchoolID;
            }
            set
            {
                _SchoolID = value;
            }
        }
        /// <summary>
        /// Written into the payload as touser, so it must name the recipient on this school's
        /// account.
        /// </summary>
        private string _touser;
        public string touser
        {
            get
            {
                return _touser;
            }
            set
            {
                _touser = value;
            }
        }
        private string _url;
        public string url
        {
            get
            {
                return _url;
            }
            set
            {
                _url = value;
            }
        }
        /// <summary>
        /// A plain string rather than a KeyWord, so the first entry goes out with a value and no
        /// color.
        /// </summary>
        private string _first;
        public string first
        {
            get
            {
                return _first;
            }
            set
            {
                _first = value;
            }
        }
        /// <summary>
        /// Required for every send; GetTempCode reads it unconditionally.
        /// </summary>
        private KeyWord _remark;
        public KeyWord remark
        {
            get
            {
                return _remark;
            }
            set
            {
                _remark = value;
            }
        }
        /// <summary>
        /// keyword1 to keyword5 are read in order up to the template's keyword count; those past
        /// the count are ignored even when set.
        /// </summary>
        private KeyWord _keyword1;
        public KeyWord keyword1
        {
            get
            {
                return _keyword1;
            }
            set
            {
                _keyword1 = value;
            }
        }
        private KeyWord _keyword2;
        public KeyWord keyword2
        {
            get
            {
                return _keyword2;
            }
            set
            {
                _keyword2 = value;
            }
        }
        private KeyWord _keyword3;
        public KeyWord keyword3
        {
            get
            {
                return _keyword3;
            }
            set
            {
                _keyword3 = value;
            }
        }
        private KeyWord _keyword4;
        public KeyWord keyword4
        {
            get
            {
                return _keyword4;
            }
            set
            {
                _keyword4 = value;
            }
        }
        private KeyWord _keyword5;
        public KeyWord keyword5
        {
            get
            {
                return _keyword5;
            }
            set
            {
                _keyword5 = value;
            }
        }
        #endregion
    }

    /// <summary>
    /// Holds WeChat's send reply, or the local "-1" status when no template matched.
    /// </summary>
    public class SendStatus
    {
        /// <summary>
        /// Kept as a string, so callers compare codes as text such as "0" or "-1".
        /// </summary>
        private string _errcode;
        public string errcode
        {
            get
            {
                return _errcode;
            }
            set
            {
                _errcode = value;
            }
        }
        private string _errmsg;
        public string errmsg
        {
            get
            {
                return _errmsg;
            }
            set
            {
                _errmsg = value;
            }
        }
        private string _msgid;
        public string msgid
        {
            get
            {
                return _msgid;
            }
            set
            {
                _msgid = value;
            }
        }
    }
}
