using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using BRAVOLIA.Common;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using WebHost;
using Xunit;
using static WebFixture;

/// <summary>PageCommon and its data layer through the example site.</summary>
[Collection("web")]
public class WebTests
{
    readonly WebFixture web;

    public WebTests(WebFixture web)
    {
        this.web = web;
    }

    static string[] Texts(string json)
    {
        return JArray.Parse(json).Select(o => (string)o["text"]).ToArray();
    }

    JToken Model(string table, string id)
    {
        return web.Json("crud.ajax", "method=GetModel&TableName=" + table + "&ID=" + id)["data"];
    }

    bool Ok(string query)
    {
        return (bool)web.Json("crud.ajax", query)["success"];
    }

    static byte[] Png(int width, int height)
    {
        using (Bitmap bmp = new Bitmap(width, height))
        using (MemoryStream ms = new MemoryStream())
        {
            bmp.Save(ms, ImageFormat.Png);
            return ms.ToArray();
        }
    }

    [Fact]
    public void AjaxDispatch_RunsTheNamedMethod_UnknownGivesErrorJson()
    {
        Assert.Equal(new[] { "请选择", "北京", "上海" }, Texts(web.Get("crud.ajax", "method=dropdownArealist&parent=1").Text));
        JObject r = web.Json("crud.ajax", "method=NoSuchMethod");
        Assert.False((bool)r["success"]);
        Assert.Equal("not found the method : NoSuchMethod", (string)r["msg"]);
    }

    [Fact]
    public void List_PagesOrdersAndSearches_HeaderComesFromColumnComments()
    {
        string header = web.Get("crud.ajax", "method=GetHeader&tableName=Customer&showOperate=bar").Text;
        Assert.StartsWith("[[ { type: 'numbers' }, { type: 'checkbox' },{", header);
        Assert.Contains("{field:'C_SchoolName',title:'学校名称',width:'100',minWidth:'100'}", header);
        Assert.EndsWith("toolbar: '#bar'} ]]", header);

        JObject page = web.Json("crud.ajax", "method=GetList&listName=V_Customer&OrderBy=" + Enc("C_Tel desc") + "&page=2&limit=1");
        Assert.Equal(2, (int)page["count"]);
        Assert.Equal("阳光幼儿园", (string)page["data"].Single()["C_SchoolName"]);

        JObject byColumn = web.Json("crud.ajax", "method=GetList&tableName=Customer&page=1&limit=10&C_SchoolName=" + Enc("星星"));
        Assert.Equal("星星小学", (string)byColumn["data"].Single()["C_SchoolName"]);
        JObject bySql = web.Json("crud.ajax", "method=GetList&tableName=Customer&searchSql=" + Enc("C_Tel like '010%'") + "&page=1&limit=10");
        Assert.Equal("阳光幼儿园", (string)bySql["data"].Single()["C_SchoolName"]);
        Func<string, JObject> search = sql => web.Json("crud.ajax", "method=GetList&tableName=Customer&searchSql=" + Enc(sql) + "&page=1&limit=10");
        Assert.Equal("星星小学", (string)search("where_or='C_SchoolName|星星小学'")["data"].Single()["C_SchoolName"]);
        string id = Guid.NewGuid().ToString();
        Assert.True(Ok("method=Add&TableName=Customer&ID=" + id + "&IsDelete=0&C_SchoolName=" + Enc(@"O'Brien\Kids")));
        JObject brien = search(@"C_SchoolName = 'O''Brien\Kids'");
        Assert.True(Ok("method=Delete&TableName=Customer&ID=" + id));
        Assert.Equal(id, (string)brien["data"].Single()["ID"]);
    }

    [Fact]
    public void Crud_AddUpdateDelete_PasswordIsStoredEncrypted()
    {
        string a = Guid.NewGuid().ToString(), b = Guid.NewGuid().ToString();
        foreach (string id in new[] { a, b })
        {
            Assert.True(Ok("method=Add&TableName=SystemUser&ID=" + id + "&LoginID=c" + id.Substring(0, 8) + "&LoginPwd=pw1&nickname=n1&userStatus=1"));
        }
        Assert.Equal(DESEncrypt.Encrypt("pw1"), (string)Model("SystemUser", a)[0]["LoginPwd"]);

        Assert.True(Ok("method=Update&TableName=SystemUser&ID=" + a + "&nickname=n2&LoginPwd=pw2"));
        Assert.True(Ok("method=UpdateOnly&TableName=SystemUser&ID=" + a + "&field=address&field_value=" + Enc("北京")));
        JToken row = Model("SystemUser", a)[0];
        Assert.Equal(new[] { "n2", DESEncrypt.Encrypt("pw2"), "北京" }, new[] { (string)row["nickname"], (string)row["LoginPwd"], (string)row["address"] });
        Assert.True(Ok("method=Update&TableName=SystemUser&ID=" + a + "&nickname=n3"));
        Assert.Equal(DESEncrypt.Encrypt("pw2"), (string)Model("SystemUser", a)[0]["LoginPwd"]);

        Assert.True(Ok("method=Delete&TableName=SystemUser&ID=" + a));
        Assert.Empty(Model("SystemUser", a));
        Assert.True(Ok("method=DeleteList&TableName=SystemUser&ids=" + Enc("'" + b + "'")));
        Assert.False(Ok("method=DeleteList&TableName=SystemUser&ids=" + Enc("'" + b + "'")));
    }

    [Fact]
    public void DropDowns_FollowParent_AndTheLoggedInUsersSchool()
    {
        Assert.Equal(new[] { "请选择", "新闻", "通知" }, Texts(web.Get("crud.ajax", "method=dropdownlist&field=C_Category&parent=00000000-0000-0000-0000-000000000000").Text));
        Assert.Equal(new[] { "请选择" }, Texts(web.Get("crud.ajax", "method=dropdownlist&field=NoSuchCode").Text));
        Assert.Equal(new[] { "请选择", "校园新闻" }, Texts(web.Get("crud.ajax", "method=dropdownGetListByWhere&field=C_Category&p_value=c0000000-0000-0000-0000-000000000001").Text));
        Assert.Equal(new[] { "请选择", "朝阳区" }, Texts(web.Get("crud.ajax", "method=dropdownArealist&parent=2").Text));
        JToken areas = web.Json("crud.ajax", "method=layuidropdownlist&field_obj=C_Arealist")["data"];
        Assert.Equal(new[] { "", "北京", "上海" }, areas.Select(o => (string)o["text"] ?? "").ToArray());
        string editor = web.Login("editor", "editor888").Cookies;
        Assert.Equal(new[] { "请选择", "阳光幼儿园" }, Texts(web.Get("crud.ajax", "method=dropdownlist&field=C_School", editor).Text));
    }

    [Fact]
    public void Login_ChecksNamePasswordAndStatus_SetsEncryptedCookies_UpdateUserChangesThem()
    {
        Func<Reply, string> result = r => (string)JObject.Parse(r.Text)["data"];
        Assert.Equal("nameEmpty", result(web.Login("", "x")));
        Assert.Equal("pwdEmpty", result(web.Login("editor", "")));
        Assert.Equal("jinyong", result(web.Login("stopped", "guest888")));
        Assert.Equal("false", result(web.Login("editor", "wrong")));
        Reply ok = web.Login("editor", "editor888");
        Assert.Equal("sucess", result(ok));
        Assert.DoesNotContain("e0000000", ok.Cookies);
        Assert.Equal("e0000000-0000-0000-0000-000000000002,b0000000-0000-0000-0000-000000000002,a0000000-0000-0000-0000-000000000001",
            (string)web.Data("CurrentUser", ok.Cookies));

        string id = Guid.NewGuid().ToString(), name = "u" + id.Substring(0, 8);
        Assert.True(Ok("method=Add&TableName=SystemUser&ID=" + id + "&LoginID=" + name + "&LoginPwd=old&userStatus=1"));
        Assert.True((bool)web.Data("UpdateUser&ID=" + id + "&LoginID=" + name + "x&LoginPwd=new"));
        Assert.Equal("false", result(web.Login(name, "old")));
        Assert.Equal("sucess", result(web.Login(name + "x", "new")));
        Ok("method=Delete&TableName=SystemUser&ID=" + id);
    }

    [Fact]
    public void BackOfficePage_ShowsTheListAndButtonsTheRoleGrants_SendsUnknownUserToLogout()
    {
        Func<string, string, string> page = (name, pwd) => web.Get("admin/list.aspx", "menuid=12", web.Login(name, pwd).Cookies).Text;
        string editor = page("editor", "editor888");
        Assert.Contains("id=\"btnAdd\"", editor);
        Assert.Contains("id=\"btnOther13\" class=\"layui-btn\">导出", editor);
        Assert.DoesNotContain("btnDelete", editor);
        Assert.DoesNotContain("btnOther14", editor);
        Assert.DoesNotContain("btnConfigHead", editor);
        Assert.Contains("<th lay-data=\"{ type: 'checkbox',fixed:'left' }\"></th><th lay-data=\"{field:", editor);
        Assert.DoesNotContain("lay-data", page("guest", "guest888"));
        string admin = page("admin", "admin888");
        Assert.Contains("btnConfigHead", admin);
        Assert.Contains("btnDelete", admin);
        Assert.Contains("btnOther14", admin);

        Reply stranger = web.Get("admin/list.aspx", "menuid=12", "systemUserId=" + DESEncrypt.Encrypt(Guid.NewGuid().ToString()));
        Assert.Equal(302, stranger.Status);
        Assert.Contains(stranger.Headers, h => h.StartsWith("Location:") && h.Contains("LoginOut.aspx"));
        Assert.Equal(302, web.Get("admin/list.aspx", "menuid=12").Status);
    }

    [Fact]
    public void Attachments_AddListDeleteByTableId_RemoveTheFiles()
    {
        string admin = web.Login("admin", "admin888").Cookies, table = Guid.NewGuid().ToString();
        string file = "/uploaded/File/att-" + table + ".txt";
        Directory.CreateDirectory(web.Site + "/uploaded/File");
        File.WriteAllText(web.Site + file, new string('x', 2048));
        Assert.True((bool)web.Data("AddFile&TableName=Article&TableID=" + table + "&path=" + Enc(file), admin));
        byte[] form = Encoding.ASCII.GetBytes("TableName=Article&TableID=" + table + "&img=" + Enc("data:image/png;base64," + Convert.ToBase64String(Png(1200, 30))));
        Assert.True((bool)JObject.Parse(web.Post("site.ajax", "method=AddImage", "application/x-www-form-urlencoded", form, admin).Text)["data"]);

        JToken[] rows = web.Json("site.ajax", "method=FileList")["data"].Where(r => (string)r["tableID"] == table).ToArray();
        JToken text = rows.Single(r => (string)r["fileRootPath"] == file), image = rows.Single(r => (string)r["fileExtend"] == ".jpg");
        Assert.Equal(new[] { "2.00KB", "492f9cb4-4f61-4cbf-8a60-0c5511a213e2", ".txt" }, new[] { (string)text["fileSize"], (string)text["CreateUserID"], (string)text["fileExtend"] });
        string jpg = web.Site + (string)image["fileRootPath"];
        using (Image img = Image.FromFile(jpg))
        {
            Assert.Equal(new[] { 1080, 27 }, new[] { img.Width, img.Height });
        }

        Assert.True((bool)web.Data("DeleteFiles&TableName=Article&TableID=" + table));
        Assert.False(File.Exists(web.Site + file) || File.Exists(jpg));
        Assert.DoesNotContain(web.Json("site.ajax", "method=FileList")["data"], r => (string)r["tableID"] == table);
    }

    [Fact]
    public void UploadAndExcelExport_WriteUnderTheSite()
    {
        Func<string, string, byte[], string> upload = (method, name, bytes) =>
        {
            byte[] head = Encoding.UTF8.GetBytes("--B0\r\nContent-Disposition: form-data; name=\"f\"; filename=\"" + name + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] body = head.Concat(bytes).Concat(Encoding.UTF8.GetBytes("\r\n--B0--\r\n")).ToArray();
            return (string)JObject.Parse(web.Post("site.ajax", "method=" + method, "multipart/form-data; boundary=B0", body).Text)["data"];
        };
        string txt = upload("Upload", "a.txt", Encoding.UTF8.GetBytes("hello"));
        Assert.StartsWith("/uploaded/File/" + DateTime.Now.ToString("yyyyMM") + "/", txt);
        Assert.Equal("hello", File.ReadAllText(web.Site + txt));
        Assert.NotEqual(txt, upload("Upload", "c.txt", Encoding.UTF8.GetBytes("again")));
        Assert.Equal("hello", File.ReadAllText(web.Site + txt));
        string png = upload("UploadImage", "b.png", Png(300, 200));
        Assert.True(File.Exists(web.Site + png));
        Assert.True(File.Exists(web.Site + png.Substring(0, png.LastIndexOf('/') + 1) + "s" + Path.GetFileName(png)));

        Assert.Equal("提示：创建成功！", (string)web.Data("Export&name=customers"));
        using (FileStream fs = File.OpenRead(web.Site + "/uploaded/Excel/customers.xls"))
        {
            HSSFWorkbook book = new HSSFWorkbook(fs);
            string cells = string.Join("|", Enumerable.Range(0, book.GetSheetAt(0).LastRowNum + 1)
                .Select(i => book.GetSheetAt(0).GetRow(i)).Where(r => r != null).SelectMany(r => r.Cells).Select(c => c.ToString()));
            Assert.Contains("星星小学|021-7654321", cells);
        }
    }
}
