/*
 * Checks and stores uploaded pictures. upimage enforces size limits and an extension list, then
 * saves the file, either directly or through SarmtImage watermarking. It then tests the first two
 * bytes of the saved file with IsAllowedExtension(string), deletes the file if they do not match,
 * and can call MakeImage for a proportional thumbnail. It returns a string that is either the
 * stored file name or a numeric failure code. The FileUpload overload of IsAllowedExtension runs
 * the same two-byte test on the posted stream without consuming it.
 */
using System;
using System.Drawing;
using System.Web.UI.WebControls;
using System.IO;

namespace BRAVOLIA.Common
{
    /// <summary>
    ///上传图片工具类
    /// </summary>
    public class UploadPicture
    {
    

        /// <summary>
        /// 判断当前文件是否为合法的文件类型
        /// </summary>
        public static bool IsAllowedExtension(System.Web.UI.WebControls.FileUpload hifile)
        {
            Stream input = hifile.PostedFile.InputStream;
            // Rewinds before and after reading so that a later SaveAs or read of the posted stream
            // starts at the beginning.
            if (input.CanSeek) input.Position = 0;
            byte[] head = new byte[2];
            // Read can return fewer than two bytes for a tiny upload, so the MemoryStream covers
            // only the bytes actually read.
            int headLength = input.Read(head, 0, 2);
            if (input.CanSeek) input.Position = 0;
            Stream fs = new MemoryStream(head, 0, headLength);
            System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
            string fileclass = "";
            try
            {
                // Each byte is written as decimal text and the two are concatenated. With fewer
                // than two bytes ReadByte throws, and the catch keeps the shorter string. One byte
                // gives at most three characters, so it can never equal any of the
                // four-or-more-character entries below.
                fileclass = r.ReadByte().ToString();
                Byte buffer = r.ReadByte();
                fileclass += buffer.ToString();
            }
            catch { }
            r.Close();
            fs.Close();
            // Only these four concatenated byte pairs are accepted.
            if (fileclass == "255216" || fileclass == "13780" || fileclass == "7173" || fileclass == "6677")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判读服务器是否为合法的图片
        /// </summary>
        public static bool IsAllowedExtension(string serverpath)
        {
            // The open happens outside the try, so a missing or locked file throws out of this
            // method.
            FileStream fs = new FileStream(serverpath, System.IO.FileMode.Open, System.IO.FileAccess.Read);
            System.IO.BinaryReader r = new System.IO.BinaryReader(fs);
            string fileclass = "";
            try
            {
                // Same two-byte test as the stream overload. The reader and stream are closed on
                // both the success and the failure path.
                fileclass = r.ReadByte().ToString();
                fileclass += r.ReadByte().ToString();
                r.Close();
                fs.Close();
            }
            catch
            {
                r.Close();
                fs.Close();
            }
            if (fileclass == "255216" || fileclass == "13780" || fileclass == "7173" || fileclass == "6677")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///生成缩略图
        /// </summary>
        /// <param name="sourceImage">原图地址</param>
        /// <param name="imageMapth">缩略图地址</param>
        /// <param name="bzsize">缩略图宽\高\大小</param>
        /// <param name="upfileName">缩略图文件名</param>
        public void MakeImage(string sourceImage, string imageMapth, int bzsize, string upfileName)
        {
            int withe;
            int intwith=0;
            int intheight=0;

            // The source is loaded before any try, so a failure to load propagates to the caller.
            System.Drawing.Image PostedImage = System.Drawing.Image.FromFile(sourceImage);
            // imageMapth is reused to hold the mapped physical folder joined to upfileName by
            // concatenation.
            imageMapth = System.Web.HttpContext.Current.Server.MapPath(imageMapth) + upfileName;


           

             intwith = PostedImage.Width;
             intheight = PostedImage.Height;



            int morewidth = intwith;
            int moreheight = intheight;

            // withe holds the longer side.
            if (intheight > intwith) withe = intheight; else withe = intwith;


            // The image shrinks only when its longer side exceeds bzsize. For example, 800x600
            // with bzsize 200 gives scale 0.25 and a 200x150 result. Smaller images keep their
            // size.
            if (withe > bzsize)
            {

                double temp = (double)bzsize / (double)withe;
                double temp2 = temp * intwith;
                double temp3 = temp * intheight;
                moreheight = (int)temp3;
                // The scaled sizes are truncated toward zero by the int casts.
                morewidth = (int)temp2;
            }



            System.Drawing.Image bmap = new Bitmap(morewidth, moreheight);
            Graphics g = Graphics.FromImage(bmap);
            g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            g.Clear(Color.Transparent);
            // Draws the whole source rectangle into the scaled target rectangle.
            g.DrawImage(PostedImage, new Rectangle(0, 0, morewidth, moreheight), new Rectangle(0, 0, intwith, intheight), GraphicsUnit.Pixel);
            try
            {
                // Always saved as JPEG, whatever upfileName's extension is. A save failure is
                // swallowed after the same disposals.
                bmap.Save(imageMapth, System.Drawing.Imaging.ImageFormat.Jpeg);
                PostedImage.Dispose();
                bmap.Dispose();
                g.Dispose();
            }
            catch
            {
                PostedImage.Dispose();
                bmap.Dispose();
                g.Dispose();
            }
        }

        /// <summary>
        /// 上传图片,成功返回文件名，失败返回：　１----大小超限　　２----小于预设大小　　３-----格式不正确　　５捕获异常
        /// </summary>
        /// <param name="Upfile">fileupload控件</param>
        /// <param name="PicParameters">图片上传参数列表</param>
        public string upimage(FileUpload Upfile, PictureClass PicParameters)
        {
            // The result is either the stored name or a code: "1" over max_size, "2" under
            // min_size, "3" for a bad format, "5" for an exception.
            int intresult;
            string fileName = Upfile.PostedFile.FileName;
            // ContentLength is checked against max_size and min_size before anything is written.
            if (Upfile.PostedFile.ContentLength > PicParameters.max_size)
            {
                intresult = 1;
                return intresult.ToString();
            }
            else if (Upfile.PostedFile.ContentLength < PicParameters.min_size)
            {
                intresult = 2;
                return intresult.ToString();
            }
            else
            {
                // Keeps the part after the last backslash and splits it on '.'. For example,
                // C:\pics\a.b.PNG gives ["a","b","PNG"], and extCheck becomes "png".
                string[] fileExt = fileName.Substring(fileName.LastIndexOf("\\") + 1).Split('.');
                string extCheck = fileExt[fileExt.Length - 1].ToLowerInvariant();
                // A name without a dot gives one element, so Length < 2 returns "3", as does any
                // extension other than the five listed.
                if (fileExt.Length < 2 || (extCheck != "jpg" && extCheck != "jpeg" && extCheck != "png" && extCheck != "gif" && extCheck != "bmp"))
                {
                    intresult = 3;
                    return intresult.ToString();
                }
                // The stored name is PicParameters.filename plus the original extension in its
                // original case, e.g. ".PNG".
                string upfilename = PicParameters.filename  + "." + fileExt[fileExt.Length - 1];
                string upfile = System.Web.HttpContext.Current.Server.MapPath(PicParameters.SavePath) + upfilename;
                string wtfile = System.Web.HttpContext.Current.Server.MapPath(PicParameters.WaterImgPath);
                try
                {
                    // With IsWatermark set, the posted stream, the target path and the mapped
                    // watermark path go to SarmtImage.WatermarkPic instead of SaveAs.
                    if (PicParameters.IsWatermark)
                    {
                        SarmtImage sarmt = new SarmtImage();
                        sarmt.WatermarkPic(Upfile.PostedFile.InputStream, upfile, wtfile);
                    }
                    else
                        Upfile.PostedFile.SaveAs(upfile);
                    Upfile.Dispose();
                    // Passing the extension check is not enough. The saved file's first two bytes
                    // must also pass, or the file is deleted and "3" is returned.
                    if (IsAllowedExtension(upfile))
                    {
                        if (PicParameters.IsThumbnails)
                        {
                            // The thumbnail keeps the stored name and goes into the
                            // ThumbnailsimageMapth folder, scaled so its longer side is at most
                            // bzsize.
                            this.MakeImage(upfile, PicParameters.ThumbnailsimageMapth, PicParameters.bzsize, upfilename);
                        }
                        return upfilename;
                    }
                    else
                    {
                        System.IO.File.Delete(upfile);
                        intresult = 3;
                        return intresult.ToString();
                    }
                }
                catch
                {
                    // Any exception during saving, watermarking, checking or thumbnailing returns
                    // "5".
                    intresult = 5;
                    return intresult.ToString();
                }
            }
        }
    }          
}
