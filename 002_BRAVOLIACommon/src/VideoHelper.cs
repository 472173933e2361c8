/*
 * Wraps ffmpeg for video work: reading stream info, shrinking oversized or high-bitrate videos to
 * MP4, grabbing a JPEG thumbnail, reading duration, and saving Base64 data URIs as files. Most
 * methods take site-relative paths and turn them into physical ones through FileHelper.GetMapPath,
 * and an IsHardDisk flag lets some callers pass physical paths instead. The three ChangeFileAsMp4
 * variants call GetVideoInfo on the source to decide whether to re-encode, then hand the built
 * settings to NReco's FFMpegConverter. Several methods catch failures and report them as false, an
 * empty string or zero, logging some of them through SaveErrorLog.
 */
using Aliyun.Acs.Core;
using Aliyun.Acs.Core.Exceptions;
using Aliyun.Acs.Core.Http;
using Aliyun.Acs.Core.Profile;
using Aliyun.OSS;
using AlibabaCloud.SDK.Dysmsapi20170525;
using AlibabaCloud.SDK.Dysmsapi20170525.Models;
using Microsoft.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using NReco.VideoConverter;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing.Imaging;
using System.IO;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Windows.Forms;


namespace BRAVOLIA.Common
{
    /// <summary>
    /// 视频上传和转码帮助类
    /// </summary>
    public class VideoHelper
    {
        #region 视频转MP4格式
        /// <summary>
        /// 视频转MP4格式
        /// </summary>
        /// <param name="virtual_FullPath">视频绝对路径</param>
        /// <param name="virtual_NewFullPath">新路径</param>
        /// <returns></returns>
        public static bool ChangeFileAsMp4_SD(string virtual_FullPath, string virtual_NewFullPath, bool IsHardDisk = false)
        {
            // Returns true only when an ffmpeg conversion was actually run; a missing source, a
            // video already at most 960 wide with bitrate at most 900, or any exception all yield
            // false.
            try
            {
                string VIdeoPath = string.Empty;
                string NewVideoPath = string.Empty;
                // IsHardDisk true means both paths are already physical; otherwise both are mapped
                // from the site root.
                if (IsHardDisk)
                {
                    VIdeoPath = virtual_FullPath;
                    NewVideoPath = virtual_NewFullPath;
                }
                else
                {
                    VIdeoPath = FileHelper.GetMapPath(virtual_FullPath);
                    NewVideoPath = FileHelper.GetMapPath(virtual_NewFullPath);
                }
                if (File.Exists(VIdeoPath) == true)
                {
                    bool is_change = false;
                    var ffMpegconvert = new FFMpegConverter();
                    NReco.VideoConverter.ConvertSettings ffConvertSettings = new NReco.VideoConverter.ConvertSettings();

                    //视频处理
                    VideoEncoder.VideoFile file = VideoHelper.GetVideoInfo(VIdeoPath, true);
                    // VIdeoPath is already physical here, so GetVideoInfo is called with
                    // IsHardDisk true to avoid mapping it twice; widths over 960 are scaled down
                    // to 960 keeping the aspect ratio.
                    if (file.Width > 960)
                    {
                        //计算高度
                        double d = file.Width / Convert.ToDouble(960);
                        int w = 960;
                        // Height is divided by the width ratio: 1920x1080 gives d = 2.0 and h =
                        // 540. Math.Round without a MidpointRounding argument rounds an exact .5
                        // to the even neighbour.
                        int h = (int)Math.Round(Convert.ToDouble(file.Height / d), 0);    //四舍五入
                        // -b:v caps video bitrate at 900k only when the source exceeds 900; -r 25
                        // sets a 25 fps output and -s the new frame size.
                        if (file.VideoBitRate > 900)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 900k  -r 25  -s " + w + "x" + h + " ";
                        }
                        else
                        {
                            ffConvertSettings.CustomOutputArgs = " -r 25  -s " + w + "x" + h + " ";
                        }
                        is_change = true;
                    }
                    else
                    {
                        // Narrow enough videos are re-encoded only for bitrate; if bitrate is also
                        // at or below 900, is_change stays false and no output file is written.
                        if (file.VideoBitRate > 900)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 900k -r 25 ";
                            is_change = true;
                        }
                    }

                    if (is_change == true)
                    {
                        // The destination folder is created first so ConvertMedia can write into
                        // it; the format argument names mp4 explicitly as the output format.
                        FileHelper.CreateDir(FileHelper.GetFolderPath(NewVideoPath), true);   //创建目录
                        ffMpegconvert.ConvertMedia(VIdeoPath, null, NewVideoPath, "mp4", ffConvertSettings);
                        return true;
                    }
                    return false;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                // All three variants log under the same [ChangeFileAsMp4] tag, so the logged paths
                // are what tell the calls apart.
                SaveErrorLog.SaveLog("[ChangeFileAsMp4]virtual_videoFilePath:" + virtual_FullPath + " virtual_NewvideoFilePath:" + virtual_NewFullPath + " error:" + ex.Message + " StackTrace:" + ex.StackTrace);
                return false;

            }
        }
        /// <summary>
        /// Same flow as ChangeFileAsMp4_SD with a 1280-pixel width limit and a 1500k bitrate cap.
        /// </summary>
        public static bool ChangeFileAsMp4_HD(string virtual_FullPath, string virtual_NewFullPath, bool IsHardDisk = false)
        {
            try
            {
                string VIdeoPath = string.Empty;
                string NewVideoPath = string.Empty;
                if (IsHardDisk)
                {
                    VIdeoPath = virtual_FullPath;
                    NewVideoPath = virtual_NewFullPath;
                }
                else
                {
                    VIdeoPath = FileHelper.GetMapPath(virtual_FullPath);
                    NewVideoPath = FileHelper.GetMapPath(virtual_NewFullPath);
                }
                if (File.Exists(VIdeoPath) == true)
                {
                    bool is_change = false;
                    var ffMpegconvert = new FFMpegConverter();
                    NReco.VideoConverter.ConvertSettings ffConvertSettings = new NReco.VideoConverter.ConvertSettings();

                    //视频处理
                    VideoEncoder.VideoFile file = VideoHelper.GetVideoInfo(VIdeoPath, true);
                    if (file.Width > 1280)
                    {
                        //计算高度
                        double d = file.Width / Convert.ToDouble(1280);
                        int w = 1280;
                        // Example: a 1920x1080 source gives d = 1.5 and h = 720, so the output is
                        // 1280x720.
                        int h = (int)Math.Round(Convert.ToDouble(file.Height / d), 0);    //四舍五入
                        if (file.VideoBitRate > 1500)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 1500k -r 25  -s " + w + "x" + h + " ";
                        }
                        else
                        {
                            ffConvertSettings.CustomOutputArgs = "  -r 25  -s " + w + "x" + h + " ";
                        }
                        is_change = true;
                    }
                    else
                    {
                        // Sources at or below 1280 wide are re-encoded only when bitrate is over
                        // 1500; otherwise false is returned without touching NewVideoPath.
                        if (file.VideoBitRate > 1500)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 1500k -r 25 ";
                            is_change = true;
                        }
                    }

                    if (is_change == true)
                    {
                        FileHelper.CreateDir(FileHelper.GetFolderPath(NewVideoPath), true);   //创建目录
                        ffMpegconvert.ConvertMedia(VIdeoPath, null, NewVideoPath, "mp4", ffConvertSettings);
                        return true;
                    }
                    return false;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                SaveErrorLog.SaveLog("[ChangeFileAsMp4]virtual_videoFilePath:" + virtual_FullPath + " virtual_NewvideoFilePath:" + virtual_NewFullPath + " error:" + ex.Message + " StackTrace:" + ex.StackTrace);
                return false;

            }
        }
        /// <summary>
        /// Same flow again with a 1920-pixel width limit and a 3000k bitrate cap.
        /// </summary>
        public static bool ChangeFileAsMp4_FHD(string virtual_FullPath, string virtual_NewFullPath, bool IsHardDisk = false)
        {
            try
            {
                string VIdeoPath = string.Empty;
                string NewVideoPath = string.Empty;
                if (IsHardDisk)
                {
                    VIdeoPath = virtual_FullPath;
                    NewVideoPath = virtual_NewFullPath;
                }
                else
                {
                    VIdeoPath = FileHelper.GetMapPath(virtual_FullPath);
                    NewVideoPath = FileHelper.GetMapPath(virtual_NewFullPath);
                }
                if (File.Exists(VIdeoPath) == true)
                {
                    bool is_change = false;
                    var ffMpegconvert = new FFMpegConverter();
                    NReco.VideoConverter.ConvertSettings ffConvertSettings = new NReco.VideoConverter.ConvertSettings();

                    //视频处理
                    VideoEncoder.VideoFile file = VideoHelper.GetVideoInfo(VIdeoPath, true);
                    if (file.Width > 1920)
                    {
                        //计算高度
                        double d = file.Width / Convert.ToDouble(1920);
                        int w = 1920;
                        // Example: 3840x2160 gives d = 2.0 and h = 1080; 2560x1440 gives d ≈ 1.333
                        // and also h = 1080.
                        int h = (int)Math.Round(Convert.ToDouble(file.Height / d), 0);    //四舍五入
                        if (file.VideoBitRate > 3000)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 3000k -r 25  -s " + w + "x" + h + " ";
                        }
                        else
                        {
                            ffConvertSettings.CustomOutputArgs = " -r 25  -s " + w + "x" + h + " ";
                        }
                        is_change = true;
                    }
                    else
                    {
                        if (file.VideoBitRate > 3000)
                        {
                            ffConvertSettings.CustomOutputArgs = "  -b:v 3000k -r 25 ";
                            is_change = true;
                        }
                    }

                    if (is_change == true)
                    {
                        FileHelper.CreateDir(FileHelper.GetFolderPath(NewVideoPath), true);   //创建目录
                        ffMpegconvert.ConvertMedia(VIdeoPath, null, NewVideoPath, "mp4", ffConvertSettings);
                        return true;
                    }
                    return false;

                }
                else
                {
                    return false;
                }

            }
            catch (Exception ex)
            {
                SaveErrorLog.SaveLog("[ChangeFileAsMp4]virtual_videoFilePath:" + virtual_FullPath + " virtual_NewvideoFilePath:" + virtual_NewFullPath + " error:" + ex.Message + " StackTrace:" + ex.StackTrace);
                return false;

            }
        }
        #endregion end
        #region 获取视频截图
        /// <summary>
        /// 获取视频截图
        /// </summary>
        /// <param name="virtual_FullPath">视频虚拟路径</param>
        /// <returns></returns>
        public static string GetVideoThumbnail(string virtual_FullPath)
        {
            try
            {

                // The input is always treated as site-relative; this method has no IsHardDisk
                // option.
                string VIdeoPath = FileHelper.GetMapPath(virtual_FullPath);
                // The JPEG goes beside the video with the same base name, so a.mp4 yields a.jpg in
                // the same folder.
                string ImagePath = Path.ChangeExtension(VIdeoPath, ".jpg");
                var ffMpegconvert = new FFMpegConverter();
                ffMpegconvert.GetVideoThumbnail(VIdeoPath, ImagePath);

                // Returns the physical path of the image, not a virtual one; an empty string
                // signals failure after logging.
                return ImagePath;
            }
            catch (Exception ex)
            {
                BRAVOLIA.Common.SaveErrorLog.SaveLog("[GetVideoThumbnail]virtual_videoFilePath:" + virtual_FullPath + " error:" + ex.Message + " StackTrace:" + ex.StackTrace);
                return "";
            }
        }

        #endregion end
        #region 将Base64字符串转为视频
        /// <summary>
        /// 将Base64字符串转为视频(默认视频名字)，返回视频名字
        /// </summary>
        /// <param name="base64str"></param>
        /// <param name="VideoExtend">文件的后缀名</param>
        /// <param name="virtual_FolderPath">要存放的虚拟目录</param>
        /// <returns></returns>
        public static string Base64ToVideo(string base64str, string VideoExtend, string virtual_FolderPath)
        {
            // Input without the text "base64" is treated as an already stored name and returned
            // unchanged; base64str must not be null because IndexOf is called on it directly.
            string hasSaveHostnamepath = "";
            if (base64str.IndexOf("base64") > -1)
            {
                // The ddHHmmssfff format gives an 11-digit name from day of month down to
                // milliseconds, so two calls in the same millisecond, or the same moment in
                // another month, produce the same name.
                string VideoName = System.DateTime.Now.ToString("ddHHmmssfff");

                base64str = HttpUtility.HtmlDecode(base64str);
                // Drops a data-URI header such as data:video/mp4;base64, by keeping everything
                // after the first comma; with no comma IndexOf returns -1 and the whole string is
                // kept.
                base64str = base64str.Substring(base64str.IndexOf(",") + 1);
                string FolderPath = "";

                // FolderPath is later joined directly to the name, so the mapped folder must end
                // in a separator and VideoExtend must include its dot.
                FolderPath = FileHelper.GetMapPath(virtual_FolderPath);

                if (!System.IO.Directory.Exists(FolderPath))
                    System.IO.Directory.CreateDirectory(FolderPath);


                // Removes stray percent signs and commas and turns spaces back into '+', which
                // form or URL encoding replaces with spaces and which Base64 needs.
                string encodedData = base64str.Trim().Replace("%", "").Replace(",", "").Replace(" ", "+");
                byte[] imgBytes;

                // Invalid Base64 is caught here and becomes an empty-string result instead of an
                // exception.
                try
                {
                    imgBytes = Convert.FromBase64String(encodedData);
                }
                catch (Exception)
                {
                    imgBytes = null;
                }
                if (imgBytes != null)
                {

                    var recyclableMemoryStreamManager = new RecyclableMemoryStreamManager();
                    using (var ms = recyclableMemoryStreamManager.GetStream())
                    {
                        ms.Write(imgBytes, 0, imgBytes.Length);

                        // FileMode.CreateNew throws IOException if the file already exists; this
                        // overload does not catch that exception.
                        FileStream FileStream = new FileStream(FolderPath + VideoName + VideoExtend, FileMode.CreateNew);
                        ms.WriteTo(FileStream);  // 写入文件 

                        ms.Close();
                        FileStream.Close();
                        FileStream = null;
                    }
                    // Only the file name with its extension is returned, not the folder or a
                    // physical path.
                    hasSaveHostnamepath = VideoName + VideoExtend;
                }
                else
                {
                    hasSaveHostnamepath = "";

                }
            }
            else
            {
                hasSaveHostnamepath = base64str;
            }
            return hasSaveHostnamepath;
        }

        /// <summary>
        /// 将Base64字符串保存为视频
        /// </summary>
        /// <param name="base64str"></param>
        /// <param name="FullFilePath">文件绝对路径</param>
        /// <returns></returns>
        public static bool Base64ToVideo(string base64str, string FullFilePath)
        {
            try
            {
                // Unlike the other overload, the payload is not cleaned of spaces or percent
                // signs; Base64 decode failures, an existing FullFilePath under CreateNew, or
                // directory errors all reach the catch and return false.
                if (base64str.IndexOf("base64") > -1)
                {
                    base64str = HttpUtility.HtmlDecode(base64str);
                    base64str = base64str.Substring(base64str.IndexOf(",") + 1);
                    string VideoPath = FullFilePath;
                    string FolderPath = FileHelper.GetFolderPath(FullFilePath);
                    FileHelper.CreateDir(FolderPath, true);   //创建目录


                    byte[] Bytes = Convert.FromBase64String(base64str);
                    var recyclableMemoryStreamManager = new RecyclableMemoryStreamManager();
                    using (var ms = recyclableMemoryStreamManager.GetStream())
                    {
                        ms.Write(Bytes, 0, Bytes.Length);
                        FileStream FileStream = new FileStream(VideoPath, FileMode.CreateNew);
                        ms.WriteTo(FileStream);  // 写入文件 

                        ms.Close();
                        FileStream.Close();
                        FileStream = null;
                    }
                    return true;
                }
                // A string without "base64" returns false without writing anything.
                return false;

            }
            catch (Exception ex)
            {
                SaveErrorLog.SaveLog(" VideoHelper.Base64ToVideo ex:" + ex.Message + " StackTrace:" + ex.StackTrace);
                return false;
            }

        }
        #endregion End
        #region 获取视频详细信息
        /// <summary>
        /// 获取视频信息
        /// </summary>
        /// <param name="virtual_FullPath">视频路径</param>
        /// <param name="IsHardDisk">true为物理路径</param>
        /// <returns></returns>
        public static VideoEncoder.VideoFile GetVideoInfo(string virtual_FullPath, bool IsHardDisk = false)
        {
            // No exceptions are caught here; the ChangeFileAsMp4 variants call it inside their own
            // try blocks, so a failure there becomes a false result.
            VideoEncoder.Encoder Vencoder = new VideoEncoder.Encoder();
            // ffmpeg.exe is looked for in a mencoder folder under the site root for web apps, or
            // under the WinForms application folder otherwise.
            if (FileHelper.IsWebApp())
            {
                Vencoder.FFmpegPath = FileHelper.GetMapPath("/mencoder/ffmpeg.exe");
            }
            else
            {
                Vencoder.FFmpegPath = FileHelper.GetWinformPath() + "/mencoder/ffmpeg.exe";
            }

            string VIdeoPath = string.Empty;
            if (IsHardDisk == false)
            {
                VIdeoPath = FileHelper.GetMapPath(virtual_FullPath);
            }
            else
            {
                VIdeoPath = virtual_FullPath;
            }
            // The same VideoFile instance passed to Vencoder.GetVideoInfo is returned, so its
            // width, height and bitrate are whatever that call sets on it.
            VideoEncoder.VideoFile file = new VideoEncoder.VideoFile(VIdeoPath);
            Vencoder.GetVideoInfo(file);
            return file;

        }
        #endregion
        #region 获取视频的时长
        /// <summary>
        /// 获取视频的时长
        /// </summary>
        /// <param name="virtual_FullPath">视频虚拟路径</param>
        /// <returns></returns>
        public static int GetVideoDuration(string virtual_FullPath)
        {
            try
            {
                // Runs ffmpeg with only an input file; ffmpeg then prints stream details,
                // including the Duration line, to standard error.
                using (Process p = new Process())
                {
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    p.StartInfo.RedirectStandardError = true;
                    // Unlike GetVideoInfo, this does not check FileHelper.IsWebApp: both the
                    // ffmpeg location and the video path are mapped from the site root.
                    p.StartInfo.FileName = FileHelper.GetMapPath("/mencoder/ffmpeg.exe");
                    p.StartInfo.Arguments = "-i \"" + FileHelper.GetMapPath(virtual_FullPath) + "\"";
                    p.Start();
                    StreamReader reader = p.StandardError;//截取输出流
                    // Standard error is read to the end before WaitForExit so ffmpeg cannot block
                    // on a full pipe while this thread waits for it to exit.
                    string info = reader.ReadToEnd();
                    p.WaitForExit();

                    //截取时长
                    String timeStr = info.Substring(info.IndexOf("Duration: ") + "Duration: ".Length, "00:00:00".Length);
                    //"14:22:26.85" 解析
                    String[] s = timeStr.Split(':');
                    // Takes the 8 characters after "Duration: ", dropping fractions: "00:01:05.32"
                    // becomes "00:01:05", which returns 65; short output or a failed parse throws
                    // and the catch returns 0.
                    int hour = int.Parse(s[0]);
                    int minute = int.Parse(s[1]);
                    int second = int.Parse(s[2]);
                    return hour * 3600 + minute * 60 + second;
                }
            }
            catch (Exception)
            {
                return 0;
            }
        }
        #endregion   
        /// <summary>
        /// 命令行获取视频信息
        /// </summary>
        /// <param name="command"></param>
        public static void ExecuteCommand(string command, out string output, out string error)
        {
            try
            {
                string outputData = string.Empty;
                string errorData = string.Empty;
                Process p;
                p = new Process();
                // command is used as the executable path with no Arguments, so it cannot carry
                // parameters.
                p.StartInfo.FileName = command;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.RedirectStandardError = true;
                p.StartInfo.CreateNoWindow = true;
                p.Start();
                outputData = string.Empty;
                errorData = string.Empty;
                // Output and error are read asynchronously, and each received line is appended
                // with no separator, so multi-line output comes back joined into one string.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                p.OutputDataReceived += (ss, ee) => { outputData += ee.Data; };
                p.ErrorDataReceived += (ss, ee) => { errorData += ee.Data; };
                p.WaitForExit();
                p.Close();
                output = outputData;
                error = errorData;
            }
            catch (Exception)
            {
                // Any failure, such as a missing executable, sets both outputs to null rather than
                // to empty strings.
                output = null;
                error = null;
            }
        }
        /// <summary>
        /// 数据输出
        /// </summary>
        /// <param name="sendProcess"></param>
        /// <param name="output"></param>
        private void Output(object sendProcess, DataReceivedEventArgs output)
        {
            // Has the DataReceivedEventHandler signature; null or empty lines, including the null
            // sent when a stream closes, are skipped.
            if (!String.IsNullOrEmpty(output.Data))
            {
                Console.WriteLine(output.Data);
            }
        }
    }
}
