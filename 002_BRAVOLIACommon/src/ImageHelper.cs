using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// 图片处理
    /// </summary>
    public class ImageHelper
    {
        /// <summary>
        /// Base64（可带 data:image/...;base64, 前缀）存为 JPEG，宽度超过 maxWidth 时等比缩小
        /// </summary>
        /// <param name="quality">JPEG 质量 0-100</param>
        public static bool Base64ToJpeg(string base64, string physicalPath, int maxWidth, int quality)
        {
            try
            {
                // Everything after the first comma is the Base64 data, which drops a data URL
                // prefix. Plain Base64 has no comma and is used whole.
                int comma = base64.IndexOf(',');
                byte[] bytes = Convert.FromBase64String(comma > -1 ? base64.Substring(comma + 1) : base64);
                using (MemoryStream ms = new MemoryStream(bytes))
                using (Image src = Image.FromStream(ms))
                {
                    int width = src.Width, height = src.Height;
                    if (width > maxWidth)
                    {
                        // Multiply before dividing so integer math keeps the ratio, e.g. 1600x1200
                        // with maxWidth 800 gives 1200*800/1600 = 600. A maxWidth of 0 or less
                        // gives a zero size, which fails and returns false.
                        height = height * maxWidth / width;
                        width = maxWidth;
                    }
                    using (Bitmap bmp = new Bitmap(width, height))
                    {
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            // The new bitmap starts transparent, and JPEG has no alpha, so fill
                            // white first.
                            g.Clear(Color.White);
                            g.DrawImage(src, 0, 0, width, height);
                        }
                        // Creates missing folders so Save does not fail on a new path.
                        Directory.CreateDirectory(Path.GetDirectoryName(physicalPath));
                        ImageCodecInfo jpeg = Array.Find(ImageCodecInfo.GetImageEncoders(), c => c.FormatID == ImageFormat.Jpeg.Guid);
                        EncoderParameters ps = new EncoderParameters(1);
                        ps.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
                        bmp.Save(physicalPath, jpeg, ps);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure is logged and reported as false, never thrown.
                SaveErrorLog.SaveLog("ImageHelper.Base64ToJpeg error:" + ex.Message);
                return false;
            }
        }
    }
}
