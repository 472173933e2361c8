using System;
using System.Collections.Generic;
using System.Data;
using BRAVOLIA.Common;
using bravolia.DAL;
using PageCommon;

namespace WebHost
{
    /// <summary>
    /// This example site's own ajax calls (site.ajax?method=...), one per PageCommon/BRAVOLIA.Common job
    /// that needs a request.
    /// </summary>
    public class SiteAjax : AjaxBase
    {
        public void Login()
        {
            JsonOutResult(new LoginUser().ExitsUser(Query<string>("LoginID"), Query<string>("LoginPwd")));
        }

        public void UpdateUser()
        {
            JsonOutResult(new LoginUser().UpdateUser(Query<string>("ID"), Query<string>("LoginID"), Query<string>("LoginPwd")));
        }

        /// <summary>The login state the cookies carry: user, role, company.</summary>
        public void CurrentUser()
        {
            // Comma-joined in the order user, role, company.
            JsonOutResult(LoginUser.UserId + "," + LoginUser.RoleID + "," + LoginUser.CommpanyID);
        }

        public void AddFile()
        {
            JsonOutResult(BusinessSystemFile.AddFilePath(Guid.NewGuid().ToString(), Query<string>("TableID"), Query<string>("TableName"), LoginUser.UserId, Query<string>("path")));
        }

        public void AddImage()
        {
            // The image name is generated with ".jpg" because the base64 image is stored as JPEG.
            JsonOutResult(BusinessSystemFile.AddFilePath_Base64ToJpeg(Guid.NewGuid().ToString(), Query<string>("TableID"), Query<string>("TableName"), Query<string>("img"), LoginUser.UserId, UploadPathSet.GetImageUploadPathAndCreateImageName(".jpg")));
        }

        public void FileList()
        {
            DataTable dt = BusinessSystemFile.GetPageIndexList(Query<int>("page", 1));
            // Rows of one page only; the row count of that page is sent as the count.
            jsonResult = JsonHelper.OutResult(true, dt, dt.Rows.Count);
        }

        public void DeleteFiles()
        {
            JsonOutResult(BusinessSystemFile.DeleteSystemFileByTableID(Query<string>("TableID"), Query<string>("TableName")));
        }

        public void Upload()
        {
            FileHelperUploadResult r = FileHelper.UploadFile(UploadPathSet.FileFolderPath);
            // Success and failure both come back in data: the saved path or the error message.
            JsonOutResult(r.success ? r.FullPath : r.ErrMsg);
        }

        public void UploadImage()
        {
            // Only the first posted file is used.
            JsonOutResult(UpLoadImage.UpImageFile(_context.Request.Files[0], UploadPathSet.ImageFolderPath, 100, 100));
        }

        /// <summary>The customer list as /uploaded/Excel/{name}.xls</summary>
        public void Export()
        {
            // The SQL for V_Customer comes from SQLCode, the same source the list pages use.
            DataTable dt = ExecuteSql.Query(SQLCode.GetCode("V_Customer"));
            ExcelHelper excel = new ExcelHelper("客户", new[] { "学校", "电话" }, new[] { "C_SchoolName", "C_Tel" }, new[] { 200, 120 });
            // The folder is relative to the site root, so the file ends up at
            // /uploaded/Excel/{name}.xls.
            JsonOutResult(excel.ExportExcel_Web(dt, "/uploaded/Excel", Query<string>("name")));
        }

        public void AccessToken()
        {
            JsonOutResult(WeixinHelper.GetAccessToken(SchoolID));
        }

        public void JsSign()
        {
            JsonOutResult(WeixinHelper.Sign(WeixinHelper.GetJsApiTicket(SchoolID), Query<string>("url")));
        }

        public void Followers()
        {
            int total, count;
            List<string> list = WeixinHelper.GetUserList(SchoolID, out total, out count, Query<string>("next"));
            JsonOutResult(list, total);
        }

        public void SendTemplate()
        {
            SendTemplateParam p = new SendTemplateParam();
            p.SchoolID = SchoolID;
            p.touser = Query<string>("touser");
            // Optional fields default to ""; touser and title have no default.
            p.url = Query<string>("url", "");
            p.first = Query<string>("first", "");
            p.keyword1 = new KeyWord(Query<string>("keyword1", ""));
            p.keyword2 = new KeyWord(Query<string>("keyword2", ""));
            p.remark = new KeyWord(Query<string>("remark", ""));
            JsonOutResult(WeiXinMsgPush2.SendTempletMessge(p, Query<string>("title")));
        }

        public void Distance()
        {
            JsonOutResult(TencentMatrix.GetDistance(Query<string>("from"), Query<string>("to")));
        }

        /// <summary>Calls the video API at api with every other query value as its parameters.</summary>
        public void VideoApi()
        {
            Dictionary<string, string> param = new Dictionary<string, string>();
            foreach (string key in _context.Request.QueryString.AllKeys)
            {
                // "method" selects this call and "api" names the endpoint, so neither is forwarded
                // as a parameter.
                if (key != "method" && key != "api") param.Add(key, _context.Request.QueryString[key]);
            }
            JsonOutResult(LIVEbokeccHelper.GetUrl(Query<string>("api"), param));
        }
    }
}
