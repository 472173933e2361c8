using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using BRAVOLIA.Common;
using BRAVOLIA.Common.Aliyun;
using NPOI.HSSF.UserModel;
using Xunit;

/// <summary>A request of a site rooted in a folder, so that HttpContext.Current.Server.MapPath works without a web host.</summary>
class SiteRequest : System.Web.Hosting.SimpleWorkerRequest
{
    readonly string root;
    public SiteRequest(string root, string query) : base("/", root, "default.aspx", query, new StringWriter()) { this.root = root; }
    public override string MapPath(string virtualPath) { return Path.Combine(root, virtualPath.TrimStart('/')); }

    public static void Enter(string root, string query = "")
    {
        AppDomain.CurrentDomain.SetData(".appVPath", "/");
        AppDomain.CurrentDomain.SetData(".appPath", root);
        HttpContext.Current = new HttpContext(new SiteRequest(root, query));
    }
}

public abstract class TempDirTest : IDisposable
{
    protected readonly string Dir = Path.Combine(Path.GetTempPath(), "common-tests-" + Guid.NewGuid().ToString("N")) + "/";
    protected TempDirTest() { Directory.CreateDirectory(Dir); }
    public void Dispose() { HttpContext.Current = null; Directory.Delete(Dir, true); }

    protected static void Ffmpeg(string args)
    {
        using (Process p = Process.Start(new ProcessStartInfo("ffmpeg", "-y -nostdin -loglevel error " + args) { UseShellExecute = false }))
        {
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
        }
    }

    protected string MakePng(string name, int w, int h)
    {
        using (Bitmap bmp = new Bitmap(w, h))
        {
            using (Graphics g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
            bmp.Save(Dir + name, ImageFormat.Png);
        }
        return Dir + name;
    }
}

public class DesTests
{
    [Fact]
    public void EncryptDecryptRoundTripsAsHexThatSurvivesUrlDecoding()
    {
        string plain = "492f9cb4-4f61-4cbf-8a60-0c5511a213e2 密码+/=%";
        string enc = DESEncrypt.Encrypt(plain);
        Assert.Matches("^[0-9A-F]+$", enc);
        Assert.Equal(enc, HttpUtility.UrlDecode(HttpUtility.UrlDecode(enc)));
        Assert.Equal(plain, DESEncrypt.Decrypt(enc));
        Assert.NotEqual(enc, DESEncrypt.Encrypt(plain, "other"));
        Assert.Equal(plain, DESEncrypt.Decrypt(DESEncrypt.Encrypt(plain, ""), ""));
    }
}

public class ExcelTests
{
    [Fact]
    public void ExportExcelWinFormWritesTitleHeadersAndJoinedFields()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("id"); dt.Columns.Add("name"); dt.Columns.Add("city");
        dt.Rows.Add("1", "张三", "上海");
        dt.Rows.Add("2", "李四", "北京");
        string dirName = "xls" + Guid.NewGuid().ToString("N");
        ExcelHelper excel = new ExcelHelper("用户列表", new[] { "编号", "姓名" }, new[] { "id", "name-city" }, new[] { 0, 120 });

        Assert.Equal("提示：创建成功！", excel.ExportExcel_WinForm(dt, dirName, "users"));

        string path = Environment.CurrentDirectory + "\\" + dirName + "\\users.xls";
        using (FileStream fs = File.OpenRead(path))
        {
            var sheet = new HSSFWorkbook(fs).GetSheetAt(0);
            Assert.Equal("用户列表", sheet.GetRow(0).GetCell(0).StringCellValue);
            Assert.Equal("姓名", sheet.GetRow(1).GetCell(1).StringCellValue);
            Assert.Equal("1", sheet.GetRow(2).GetCell(0).StringCellValue);
            Assert.Equal("李四-北京", sheet.GetRow(3).GetCell(1).StringCellValue);
            Assert.Equal(100 * 37, sheet.GetColumnWidth(0));
        }
        File.Delete(path);
        Directory.Delete(Environment.CurrentDirectory + "\\" + dirName);
    }

    [Fact]
    public void ExportExcelWinFormWritesAOneColumnList()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("id");
        dt.Rows.Add("7");
        string dirName = "xls" + Guid.NewGuid().ToString("N");
        Assert.Equal("提示：创建成功！", new ExcelHelper("t", new[] { "编号" }, new[] { "id" }, new[] { 0 }).ExportExcel_WinForm(dt, dirName, "one"));
        using (FileStream fs = File.OpenRead(Path.Combine(Environment.CurrentDirectory, dirName, "one.xls")))
            Assert.Equal("7", new HSSFWorkbook(fs).GetSheetAt(0).GetRow(2).GetCell(0).StringCellValue);
        Directory.Delete(Path.Combine(Environment.CurrentDirectory, dirName), true);
    }

    [Fact]
    public void ExportExcelWinFormReturnsTheErrorForAnUnknownField()
    {
        DataTable dt = new DataTable();
        dt.Columns.Add("id");
        dt.Rows.Add("1");
        string result = new ExcelHelper("t", new[] { "a", "b" }, new[] { "id", "nope" }, new[] { 0, 0 }).ExportExcel_WinForm(dt, "xlsbad", "x");
        Assert.Contains("nope", result);
        Assert.False(File.Exists(Environment.CurrentDirectory + "\\xlsbad\\x.xls"));
    }
}

public class ImageTests : TempDirTest
{
    [Fact]
    public void ThumbnailFitsTheTargetSizeAndSkipsSmallImages()
    {
        string src = MakePng("big.png", 400, 200);
        UpLoadImage.Thumbnail(100, 300, src, Dir + "thumb.jpg");
        using (Image img = Image.FromFile(Dir + "thumb.jpg"))
        {
            Assert.Equal(new Size(100, 300), img.Size);
            Assert.Equal(ImageFormat.Jpeg, img.RawFormat);
            Color band = ((Bitmap)img).GetPixel(50, 10), middle = ((Bitmap)img).GetPixel(50, 150);
            Assert.True(band.R > 240 && band.G > 240 && band.B > 240);
            Assert.True(middle.R > 200 && middle.G < 60);
            Assert.True(((Bitmap)img).GetPixel(50, 110).G > 240);
        }
        UpLoadImage.Thumbnail(500, 500, src, Dir + "none.jpg");
        Assert.False(File.Exists(Dir + "none.jpg"));
    }

    [Fact]
    public void MakeImageKeepsTheAspectRatioUnderTheSiteFolder()
    {
        SiteRequest.Enter(Dir);
        Directory.CreateDirectory(Dir + "thumb");
        new UploadPicture().MakeImage(MakePng("up.png", 400, 200), "/thumb/", 100, "t.jpg");
        using (Image img = Image.FromFile(Dir + "thumb/t.jpg"))
            Assert.Equal(new Size(100, 50), img.Size);
    }
}

public class FileHelperTests : TempDirTest
{
    [Fact]
    public void FileChoresWriteReadMoveRenameSizeDelete()
    {
        string folder = Dir + "a/b/";
        Assert.True(FileHelper.CreateDir(folder, true));
        File.WriteAllText(Dir + "tpl.html", "<h1>{title}</h1>");
        Assert.True(FileHelper.CreateHtmlFile(Dir + "tpl.html", folder, new Hashtable { { "{title}", "标题" } }, "page"));
        Assert.Equal("<h1>标题</h1>", FileHelper.ReadAllText(folder + "page.html"));
        Assert.Equal(18, FileHelper.GetFileSize(folder + "page.html"));
        Assert.Equal("18.00 Byte", FileHelper.GetFileSizeKB(folder + "page.html"));
        Assert.Equal("1.50 K", FileHelper.CountSize(1536));

        Assert.True(FileHelper.MoveOneFile(folder + "page.html", Dir + "moved.html", true));
        Assert.False(File.Exists(folder + "page.html"));
        Assert.True(FileHelper.ReNameFiles(Dir + "moved.html", "renamed.html"));
        Assert.Equal("<h1>标题</h1>", FileHelper.ReadAllText(Dir + "renamed.html"));
        FileHelper.DeleteFile(Dir + "renamed.html", true);
        Assert.False(File.Exists(Dir + "renamed.html"));
    }

    [Fact]
    public void FolderChoresCopyRenameAndMoveTheFilesByName()
    {
        Directory.CreateDirectory(Dir + "a");
        File.WriteAllText(Dir + "a/x.txt", "x");
        File.WriteAllText(Dir + "a/y.txt", "y");
        SiteRequest.Enter(Dir);
        Assert.True(FileHelper.CopyFiles("/a", "/b", new List<string> { "x.txt" }));
        Assert.Equal(new[] { "x.txt" }, Directory.GetFiles(Dir + "b").Select(Path.GetFileName));
        Assert.True(FileHelper.ReNameFiles(Dir + "b", new Dictionary<string, string> { { "x.txt", "z" } }));
        Assert.Equal("x", File.ReadAllText(Dir + "b/z.txt"));
        Assert.True(FileHelper.MoveFiles(Dir + "a", Dir + "c", true));
        Assert.Equal(new[] { "x.txt", "y.txt" }, Directory.GetFiles(Dir + "c").Select(Path.GetFileName).OrderBy(n => n));
        Assert.Empty(Directory.GetFiles(Dir + "a"));
    }

    [Fact]
    public void FileChoresReportFailureForMissingFiles()
    {
        Assert.False(FileHelper.MoveOneFile(Dir + "missing.txt", Dir + "x.txt", true));
        Assert.False(FileHelper.ReNameFiles(Dir + "missing.txt", "y.txt"));
        Assert.Equal("0.00 Byte", FileHelper.GetFileSizeKB(Dir + "missing.txt"));
        FileHelper.DeleteFile(Dir + "missing.txt", true);
    }
}

public class StaticPageTests : TempDirTest
{
    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    [Fact]
    public void CreateStaticPageFetchesAPageAndWritesIt()
    {
        string url = "http://localhost:" + FreePort() + "/";
        using (HttpListener listener = new HttpListener())
        {
            listener.Prefixes.Add(url);
            listener.Start();
            Thread server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext c = listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("<html>静态页 " + c.Request.Url.AbsolutePath + "</html>");
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            server.Start();

            string html = CreateStaticPage.GetStringByUrl(url + "news/1.aspx");
            Assert.Equal("<html>静态页 /news/1.aspx</html>", html);
            CreateStaticPage.WriteFile(html, Dir + "html/news/1.html");
            Assert.Equal(html, File.ReadAllText(Dir + "html/news/1.html"));

            SiteRequest.Enter(Dir, "v=1");
            FileHelper.CreateCSSorJavascrit(url + "site.js.aspx", Dir, "site", true);
            Assert.Equal("<html>静态页 /site.js.aspx</html>", FileHelper.ReadAllText(Dir + "site.js"));
            listener.Stop();
        }
    }

    [Fact]
    public void GetStringByUrlLogsAnUnreachablePage()
    {
        string url = "http://localhost:" + FreePort() + "/gone.aspx";
        Assert.Equal("", CreateStaticPage.GetStringByUrl(url));
        string log = CreateStaticPage.LogPath + DateTime.Now.ToShortDateString().Replace("/", "-") + "CreateStaticHtml.txt";
        Assert.Contains("error:生成" + url, File.ReadAllText(log));
    }
}

public class SaveErrorLogTests
{
    [Fact]
    public void SaveLogAppendsToTheDayAndNamedFiles()
    {
        string msg = "fault " + Guid.NewGuid();
        SaveErrorLog.SaveLog(msg);
        SaveErrorLog.SaveLog(msg + " second");
        string day = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + DateTime.Now.ToShortDateString().Replace("/", "-") + "AppErrorLog.txt");
        Assert.Contains(msg + "      [", day);
        Assert.Contains(msg + " second", day);

        string name = "named" + Guid.NewGuid().ToString("N"), before = DateTime.Now.ToString("yyyyMMddHHmm");
        SaveErrorLog.SaveLog(msg, name);
        string file = new[] { before, DateTime.Now.ToString("yyyyMMddHHmm") }.Select(t => AppDomain.CurrentDomain.BaseDirectory + t + name + ".txt").First(File.Exists);
        Assert.Equal(msg, File.ReadAllText(file));
        File.Delete(file);
    }
}

public class VideoTests : TempDirTest
{
    [Fact]
    public void VideoHelperReadsInfoConvertsAndMakesAThumbnail()
    {
        Directory.CreateDirectory(Dir + "v");
        Ffmpeg("-f lavfi -i testsrc=size=1280x720:rate=5 -t 1 -c:v mpeg4 -pix_fmt yuv420p \"" + Dir + "v/a.mp4\"");

        var info = VideoHelper.GetVideoInfo(Dir + "v/a.mp4", true);
        Assert.Equal(1280, info.Width);
        Assert.Equal(720, info.Height);

        Assert.True(VideoHelper.ChangeFileAsMp4_SD(Dir + "v/a.mp4", Dir + "sd/a.mp4", true));
        var sd = VideoHelper.GetVideoInfo(Dir + "sd/a.mp4", true);
        Assert.Equal(960, sd.Width);
        Assert.Equal(540, sd.Height);

        SiteRequest.Enter(Dir);
        Assert.Equal(Dir + "v/a.jpg", VideoHelper.GetVideoThumbnail("/v/a.mp4"));
        using (Image img = Image.FromFile(Dir + "v/a.jpg"))
            Assert.Equal(new Size(1280, 720), img.Size);
    }

    [Fact]
    public void VideoDurationIsReadEvenWhenFfmpegPrintsMoreThanThePipeHolds()
    {
        Directory.CreateDirectory(Dir + "mencoder");
        File.Copy("/usr/bin/ffmpeg", Dir + "mencoder/ffmpeg.exe");
        File.WriteAllText(Dir + "meta.txt", ";FFMETADATA1\ncomment=" + string.Join("\\\n", Enumerable.Range(0, 4000).Select(i => "line " + i + " of the comment")) + "\n");
        Ffmpeg("-f lavfi -i testsrc=size=64x64:rate=5 -i \"" + Dir + "meta.txt\" -map_metadata 1 -t 3 -c:v mpeg4 \"" + Dir + "long.mkv\"");
        SiteRequest.Enter(Dir);
        HttpContext site = HttpContext.Current;
        var read = System.Threading.Tasks.Task.Run(() => { HttpContext.Current = site; return VideoHelper.GetVideoDuration("/long.mkv"); });
        Assert.True(read.Wait(60000));
        Assert.Equal(3, read.Result);
    }

    [Fact]
    public void ChangeFileAsMp4ReturnsFalseWhenNothingIsOrCanBeConverted()
    {
        Ffmpeg("-f lavfi -i testsrc=size=320x240:rate=5 -t 1 -c:v mpeg4 -b:v 100k \"" + Dir + "small.mp4\"");
        Assert.False(VideoHelper.ChangeFileAsMp4_HD(Dir + "small.mp4", Dir + "out/small.mp4", true));
        Assert.False(File.Exists(Dir + "out/small.mp4"));
        Assert.False(VideoHelper.ChangeFileAsMp4_SD(Dir + "missing.mp4", Dir + "out/m.mp4", true));
        File.WriteAllText(Dir + "text.mp4", "not a video");
        Assert.False(VideoHelper.ChangeFileAsMp4_FHD(Dir + "text.mp4", Dir + "out/t.mp4", true));
        Assert.False(File.Exists(Dir + "out/t.mp4"));
    }
}

public class AliyunTests : TempDirTest
{
    public AliyunTests() { Environment.SetEnvironmentVariable("ALIYUN_STANDIN_DIR", Dir + "cloud"); }

    [Fact]
    public void UploadVideoStoresTheFileAndDeleteVideoRemovesIt()
    {
        File.WriteAllBytes(Dir + "clip.mp4", new byte[] { 1, 2, 3, 4 });
        AliYunPlayVideoInfo video = AliYunUploadVideo.UploadVideo(Dir + "clip.mp4", true);
        Assert.NotNull(video);
        Assert.Equal("/sv/" + video.VideoId + "/clip.mp4", video.Address);
        string stored = Dir + "cloud/outin-vod" + video.Address;
        Assert.Equal(new byte[] { 1, 2, 3, 4 }, File.ReadAllBytes(stored));

        Assert.True(AliYunUploadVideo.DeleteVideo(video.VideoId));
        Assert.False(File.Exists(stored));
        Assert.True(AliYunUploadVideo.DeleteVideo(""));
    }

    [Fact]
    public void UploadVideoOfAMissingFileReturnsNull()
    {
        Assert.Null(AliYunUploadVideo.UploadVideo(Dir + "missing.mp4", true));
    }

    [Fact]
    public void SendSmsMapsTheServiceCode()
    {
        Assert.Equal("请求成功", SendSms.Send("13800138000", "签名", "SMS_100", "{\"code\":\"1234\"}", "out1"));
        Assert.Equal("非法手机号", SendSms.Send("abc", "签名", "SMS_100", "{}", ""));
    }
}

public class SmallHelperTests : TempDirTest
{
    [Fact]
    public void ArrayProcessingSearchesSplitAndPaddedArrays()
    {
        Assert.True(ArrayProcessing.InArray("b", "a,b,c"));
        Assert.False(ArrayProcessing.InArray("B", "a,b,c"));
        Assert.True(ArrayProcessing.InArray("B", "a|b", "|", true));
        Assert.False(ArrayProcessing.InArray("", ""));
        Assert.Equal(2, ArrayProcessing.GetInArrayID("C", new[] { "a", "b", "c" }));
        Assert.Equal(-1, ArrayProcessing.GetInArrayID("d", new[] { "a", "b", "c" }));
        Assert.Equal(new[] { "ab", "abcd", null }, ArrayProcessing.PadStringArray(new[] { "ab", "", "abcdef" }, -1, 4));
        Assert.Equal(new[] { "abcd" }, ArrayProcessing.PadStringArray(new[] { "a", "abcdef" }, 4, 2));
    }

    [Fact]
    public void NumberProcessingKeepsDigitsAndDots()
    {
        Assert.Equal("1.52", NumberProcessing.GetNumbers("v1.5b2"));
        Assert.Equal("", NumberProcessing.GetNumbers(" "));
        Assert.Equal("", NumberProcessing.GetNumbers(null));
    }

    [Fact]
    public void CommunalReadsKeywordsAndTitleFromTheSiteXml()
    {
        File.WriteAllText(Dir + "keywordSet.xml", "<Property><Site title=\"赛车\"/><Site_keyword keyword=\"方向盘\"/><Site_Desc description=\"踏板\"/></Property>");
        SiteRequest.Enter(Dir);
        Assert.Equal("赛车", Communal.GetSeoTitle());
        Assert.Equal("<meta name=\"Keywords\" content=\"方向盘\"/><meta name=\"Description\" content=\"踏板\" />", Communal.GetKeyWordAndDesc());
        File.WriteAllText(Dir + "keywordSet.xml", "<Property/>");
        Assert.Equal("", Communal.GetSeoTitle());
    }
}
