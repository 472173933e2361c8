/*
 * Saves uploaded files and images under web-relative folders with timestamp-based names, can write
 * a padded thumbnail beside them, and later replaces or removes them. Each upload method maps the
 * virtual folder with Server.MapPath, creates it if it is missing, and saves the posted file. The
 * image variants then call Thumbnail, which scales the image to fit a fixed box and centres it on
 * a white canvas. Most thumbnails are named by prefixing "s" to the stored file name, and
 * GetThumbName and DeleteImage rely on that rule to find them. RndInt uses the shared static
 * counter _RandIndex to vary a numeric suffix in generated names. The display helpers build
 * /Thumbnail.aspx URLs from a FolderType folder and a file name, or fall back to a default image.
 */
using System;
using System.Web;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.IO;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Runtime.InteropServices;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// 图片上传共公类
    /// </summary>
    public class UpLoadImage


    {

        /// <summary>
        /// 文件上传（不含缩略图）
        /// </summary>
        /// <param name="fup">WEB控件</param>
        /// <param name="objpath">存放目录</param>
        /// <returns>返回文件名</returns>
        public static string UpFile(FileUpload fup, string objpath)
        {
            // Stays empty unless the save succeeds, so callers get "" for a missing upload, a
            // rejected extension or any exception.
            string filename = "";
            if (fup.FileName != "")
            {
                //asp.net的类型转换函数的缺失错误
                try
                {
                    //获取文件的扩展名
                    string extendname = Path.GetExtension(fup.PostedFile.FileName).ToUpper();
                    // The extension is upper-cased first, so both this check and the stored name
                    // see the same form, e.g. ".JPG". Anything FileHelper.IsScriptExtension flags
                    // is rejected before the disk is touched.
                    if (FileHelper.IsScriptExtension(extendname)) return "";
                    //创建文件新的文件名
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + extendname;
                    // The stored name is the 17-digit yyyyMMddhhmmssfff timestamp followed by the
                    // upper-cased extension. objpath is mapped to a physical folder, which is
                    // created if it is absent. The folder and the name are joined by plain
                    // concatenation, so the mapped path must end in a separator for the file to
                    // land inside that folder.
                    string tempdir = HttpContext.Current.Server.MapPath(objpath);
                    if (!System.IO.Directory.Exists(tempdir)) System.IO.Directory.CreateDirectory(tempdir);

                    //上传文件
                    fup.PostedFile.SaveAs(tempdir + filename);
                }
                catch {
                    // Any failure in mapping, creating the folder or SaveAs is swallowed and shows
                    // up only as an empty name.
                    filename = "";
                }
            }
            // Returns the bare file name without the folder, so callers must prepend objpath
            // themselves.
            return filename;

        }

        /// <summary>
        /// 文件上传（不含缩略图）
        /// </summary>
        /// <param name="upFile">WEB控件</param>
        /// <param name="objpath">存放目录</param>
        /// <returns>返回文件名</returns>
        public static string UpFile(HtmlInputFile upFile, string objpath)
        {
            string filename = string.Empty;
            // The name comes from PostedFile rather than from the control. An empty name skips
            // saving and returns "".
            string strFileName = upFile.PostedFile.FileName;
            if(!string.IsNullOrEmpty(strFileName)) {
                //asp.net的类型转换函数的缺失错误
                try {
                    //获取文件的扩展名
                    string extendname = Path.GetExtension(strFileName).ToUpper();
                    // A flagged extension returns "" with nothing written, as in the FileUpload
                    // overload.
                    if (FileHelper.IsScriptExtension(extendname)) return "";
                    //创建文件新的文件名
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + extendname;
                    // Builds the timestamp name and the physical folder the same way as the
                    // FileUpload overload.
                    string tempdir = HttpContext.Current.Server.MapPath(objpath);
                    if(!System.IO.Directory.Exists(tempdir)) System.IO.Directory.CreateDirectory(tempdir);

                    //上传文件
                    upFile.PostedFile.SaveAs(tempdir + filename);
                }
                catch {
                    // Errors collapse to "" here as well.
                    filename = "";
                }
            }
            return filename;

        }

        /// <summary>
        /// 带缩略图上传，创建缩略图，返回文件路径（目录+文件名）
        /// 缩图的文件名是：s+源文件名，例如：123.jpg　s123.jpg
        /// </summary>
        public static string UpImageFile(HtmlInputFile upFile, string objpath, int width, int height)
        {
            string upfilename = "";
            string filename = "";
            string extendname = "";
            string tmpdir = "";
            HttpPostedFile postfile = upFile.PostedFile;

            string _fileName = upFile.PostedFile.FileName;
            if (_fileName != "")
            {
                try
                {
                    extendname = Path.GetExtension(_fileName).ToUpper();
                    // Unlike UpFile, this puts RndInt(0, 50), a value from 0 to 49, between the
                    // timestamp and the extension. Names are therefore 18 or 19 digits plus the
                    // upper-cased extension.
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff")+RndInt(0,50).ToString()+extendname;

                    tmpdir = HttpContext.Current.Server.MapPath(objpath);
                    if (!System.IO.Directory.Exists(tmpdir)) System.IO.Directory.CreateDirectory(tmpdir);
                    // The original is saved before the thumbnail is attempted, which is why the
                    // catch below deletes it.
                    postfile.SaveAs(tmpdir + filename);

                    // The return value is the virtual path (objpath + name), not the physical one.
                    // The thumbnail goes into the same folder as "s" + name. If the image already
                    // fits within width x height, Thumbnail writes nothing, and GetThumbName later
                    // falls back to the original.
                    upfilename = objpath + filename;

                    //生成缩略图
                    BRAVOLIA.Common.UpLoadImage.Thumbnail(width, height, tmpdir + filename, tmpdir + "s" + filename);

                }
                catch (Exception ex)
                {
                    // Removes the saved original when saving or thumbnailing fails, then rethrows.
                    // Callers therefore see the exception rather than an empty name.
                    FileHelper.DeleteFile(tmpdir + filename, true);
                    throw ex;
                }
            }
            // Empty only when no file name was posted.
            return upfilename;
        }

        /// <summary>
        /// 带缩略图上传，创建缩略图，返回文件路径（目录+文件名）
        /// 缩图的文件名是：s+源文件名，例如：123.jpg　s123.jpg
        /// </summary>
        public static string UpImageFile(HttpPostedFile file, string objpath, int width, int height)
        {
            string upfilename = "";
            string filename = "";
            string extendname = "";
            string tmpdir = "";

            // Same flow as the HtmlInputFile overload, working on the HttpPostedFile directly:
            // random-suffixed name, save, then an "s"-prefixed thumbnail in the same folder.
            string _fileName = file.FileName;
            if (_fileName != "")
            {
                try
                {
                    extendname = Path.GetExtension(_fileName).ToUpper();
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + RndInt(0, 50).ToString() + extendname;

                    tmpdir = HttpContext.Current.Server.MapPath(objpath);
                    if (!System.IO.Directory.Exists(tmpdir)) System.IO.Directory.CreateDirectory(tmpdir);
                    // Saved before the thumbnail so that the catch can remove it on failure.
                    file.SaveAs(tmpdir + filename);

                    upfilename = objpath + filename;

                    //生成缩略图
                    BRAVOLIA.Common.UpLoadImage.Thumbnail(width, height, tmpdir + filename, tmpdir + "s" + filename);

                }
                catch (Exception ex)
                {
                    // Deletes the saved original and rethrows.
                    FileHelper.DeleteFile(tmpdir + filename, true);
                    throw ex;
                }
            }
            return upfilename;
        }

        /// <summary>
        /// 带缩略图上传，创建缩略图，返回原图的物理路径
        /// 缩图的文件名是：s+源文件名+_+size，例如：123.jpg　s123.jpg_100x100
        /// </summary>
        public static string UpImageFile(FileUpload fup, string originalpath, string thumbpath, int width, int height, string size)
        {
            string upfilename = "";
            string filename = "";
            string extendname = "";
            string tempdir = "";

            // Nothing is saved or returned when the control has no file name.
            if (fup.FileName != "")
            {
                try
                {
                    extendname = Path.GetExtension(fup.PostedFile.FileName).ToUpper();
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + RndInt(0, 50).ToString() + extendname;

                    //保存图片文件
                    tempdir = HttpContext.Current.Server.MapPath(originalpath);
                    if (!System.IO.Directory.Exists(tempdir)) System.IO.Directory.CreateDirectory(tempdir);
                    // upfilename holds the physical path, and this overload returns it. The other
                    // UpImageFile overloads return the virtual path instead.
                    upfilename = tempdir + filename;
                    fup.PostedFile.SaveAs(upfilename);

                    //保存缩略图
                    tempdir = HttpContext.Current.Server.MapPath(thumbpath);
                    if (!System.IO.Directory.Exists(tempdir)) System.IO.Directory.CreateDirectory(tempdir);
                    // The thumbnail goes into the separately mapped thumbpath folder as "s" + name
                    // + "_" + size. With size "100x100", for example, the name ends in
                    // ".JPG_100x100". GetThumbName only looks for an "s" file in the same folder,
                    // so it does not find these.
                    UpLoadImage.Thumbnail(width, height, upfilename, tempdir + "s"+filename + "_" + size);
                }
                catch (Exception ex)
                {
                    // Deletes the original by its physical path and rethrows. A thumbnail folder
                    // created just before is left in place.
                    FileHelper.DeleteFile(upfilename, true);
                    throw ex;
                }
            }
            return upfilename;
        }


        /// <summary>
        /// 替换文件（不含缩略图）
        /// </summary>
        public static string UpdateFile(FileUpload fup, string ObjPath, string oldimage)
        {
            // Starts as the old name, so every early return or failure hands back the unchanged
            // value.
            string tmpstr = oldimage;
            string extendname = "";
            string filename = "";
            if (fup.FileName != "")
            {
                try
                {
                    //获取文件的扩展名
                    extendname = Path.GetExtension(fup.PostedFile.FileName).ToUpper();
                    // A flagged extension keeps the old file and returns its name.
                    if (FileHelper.IsScriptExtension(extendname)) return tmpstr;
                    //创建文件新的文件名
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + extendname;

                    // Unlike the upload methods, this does not create the target folder. A missing
                    // folder throws into the empty catch, and the old name is returned.
                    fup.PostedFile.SaveAs(HttpContext.Current.Server.MapPath(ObjPath) + filename);
                    //删除老的文件
                    string tmpdirname = HttpContext.Current.Server.MapPath(ObjPath) + oldimage;
                    // Here oldimage is a bare name relative to ObjPath. The old file is deleted
                    // only after the new one has been saved, so a failed save never loses the
                    // existing file.
                    if (System.IO.File.Exists(tmpdirname)) System.IO.File.Delete(tmpdirname);

                    //赋值新的文件名称
                    tmpstr = filename;
                }
                catch {
                }

            }
            // Either the new bare name or the untouched oldimage.
            return tmpstr;

        }

        /// <summary>
        /// 替换文件（含缩略图）
        /// </summary>
        public static string UpdateImageFile(FileUpload fup, string objpath, string oldimage, int width, int height, string defaultimage)
        {
            string filename = "";
            string extendname = "";
            string tmpdir = "";
            // newimg falls back to oldimage on an empty upload or on failure. Here oldimage is a
            // full virtual path, and it is compared and mapped as such.
            string newimg = oldimage;
            if (fup.FileName != "")
            {
                try
                {
                    extendname = Path.GetExtension(fup.PostedFile.FileName).ToUpper();
                    filename = System.DateTime.Now.ToString("yyyyMMddhhmmssfff") + RndInt(0, 50).ToString() + extendname;
                    tmpdir = HttpContext.Current.Server.MapPath(objpath);
                    if (!System.IO.Directory.Exists(tmpdir)) System.IO.Directory.CreateDirectory(tmpdir);
                    fup.PostedFile.SaveAs(tmpdir + filename);

                    // newimg is set before the thumbnail runs. If Thumbnail throws, the outer
                    // catch still restores oldimage.
                    newimg = objpath + filename;
                    //生成缩略图
                    BRAVOLIA.Common.UpLoadImage.Thumbnail(width, height, tmpdir + filename, tmpdir + "s" + filename);

                    //删除老文件
                    try
                    {
                        // The shared default image, objpath + defaultimage, is never deleted. Any
                        // other old image is deleted along with its thumbnail, and errors during
                        // deletion are ignored so the new path is still returned.
                        if (oldimage != objpath + defaultimage)
                        {
                            System.IO.File.Delete(HttpContext.Current.Server.MapPath(oldimage));
                            // GetThumbName returns oldimage itself when no "s" file exists, so
                            // this second delete then targets a file that is already gone.
                            // File.Delete does not throw for a missing file.
                            System.IO.File.Delete(HttpContext.Current.Server.MapPath(GetThumbName(oldimage)));
                        }
                    }
                    catch {
                    }
                }
                catch (Exception)
                {
                    // Removes the new file and reports the old path, so the caller keeps pointing
                    // at an image that was not deleted.
                    FileHelper.DeleteFile(tmpdir + filename, true);
                    newimg = oldimage;
                }

            }
            return newimg;

        }

        /// <summary>
        /// 抹除文件
        /// </summary>
        /// <param name="FilePath">需要删除文件的路径</param>
        /// <returns>成功返回TRUE</returns>
        private static bool DeleteImage(string FilePath)
        {
            try
            {
                // FilePath is a virtual path. The original is removed first, then GetThumbName
                // looks for the "s" sibling, falling back to FilePath itself, which File.Delete
                // tolerates since that file is already gone.
                System.IO.File.Delete(HttpContext.Current.Server.MapPath(FilePath));
                System.IO.File.Delete(HttpContext.Current.Server.MapPath(GetThumbName(FilePath)));

                return true;
            }
            catch
            {
                // Any exception, such as an unmappable path or a locked file, turns into false.
                return false;
            }
        }

        /// <summary>
        /// 删除图片
        /// </summary>
        /// <param name="FilePath">需要删除文件的路径</param>
        /// <param name="isTrue">是否删除缩略图</param>
        /// <returns>成功返回TRUE</returns>
        public static bool DeleteImage(string FilePath, bool isTrue)
        {
            // isTrue chooses between removing the original plus its "s" thumbnail and removing
            // only the original.
            if (isTrue)
            {
                return DeleteImage(FilePath);
            }
            else
            {
                try
                {
                    System.IO.File.Delete(HttpContext.Current.Server.MapPath(FilePath));
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }


        //生成文件, 此文件为原文件生成目标大小, 不足之处补白色
        public static void Thumbnail(
                                    int DestWidth,
                                    int DestHeight,
                                    string OriginFilePath,
                                    string TargetFilePath
                                    )
        {
            // The image is opened only to read its size and is released immediately, so no file
            // stays open when no thumbnail is needed.
            System.Drawing.Image img = System.Drawing.Image.FromFile(OriginFilePath);
            int srcwidth = img.Width;
            int srcheight = img.Height;
            img.Dispose();
            // An image no larger than DestWidth x DestHeight in both directions produces no target
            // file at all.
            if (srcwidth <= DestWidth && srcheight <= DestHeight)
            {
                //不生成缩略图
            }
            else
            {
                //生成限定大小图
                img = System.Drawing.Image.FromFile(OriginFilePath);
                //指定大小上传后的图片格式
                ImageFormat imageFormat = img.RawFormat;

                int width = img.Width;
                int height = img.Height;
                // Each branch tests the original dimensions, and the branches overlap where a side
                // equals the box. Overlapping branches reach the same scale, which fits the image
                // inside the box. Products are computed in long so large dimensions cannot
                // overflow int.
                if (img.Width >= DestWidth && img.Height <= DestHeight)
                {
                    width = DestWidth;
                    height = (int)((long)img.Height * DestWidth / img.Width);
                }
                if (img.Width <= DestWidth && img.Height >= DestHeight)
                {
                    width = (int)((long)img.Width * DestHeight / img.Height);
                    height = DestHeight;
                }

                if (img.Width >= DestWidth && img.Height >= DestHeight)
                {
                    // Compares aspect ratios by cross-multiplying instead of dividing. For
                    // example, 400x200 into 100x100 gives 40000 >= 20000, so width becomes 100 and
                    // height becomes 200*100/400 = 50.
                    if ((long)img.Width * DestHeight >= (long)img.Height * DestWidth)
                    {
                        width = DestWidth;
                        height = (int)((long)img.Height * DestWidth / img.Width);
                    }
                    else
                    {
                        width = (int)((long)img.Width * DestHeight / img.Height);
                        height = DestHeight;
                    }
                }
                if (img.Width <= DestWidth && img.Height <= DestHeight)
                {
                    width = img.Width;
                    height = img.Height;
                }

                // The canvas is always the full box. In the 100x50 example the image is drawn at
                // ((100-100)/2, (100-50)/2) = (0, 25), with white bands above and below.
                Bitmap bmp = new Bitmap(DestWidth, DestHeight);
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                    g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(img, new Rectangle((DestWidth - width) / 2, (DestHeight - height) / 2, width, height));
                    g.Dispose();
                }
                // 以下代码为保存图片时，设置压缩质量
                EncoderParameters ep = new EncoderParameters();
                long[] qy = new long[1];
                // Quality 100 is passed to the JPEG encoder only.
                qy[0] = 100;
                EncoderParameter eparam = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, qy);
                ep.Param[0] = eparam;

                try
                {
                    //以下代码为保存图片时，设置压缩质量
                    ImageCodecInfo[] arrayICI = ImageCodecInfo.GetImageEncoders();
                    ImageCodecInfo jpegICI = null;
                    for (int x = 0; x < arrayICI.Length; x++)
                    {
                        // Picks the installed encoder whose FormatDescription is "JPEG". The
                        // thumbnail is then JPEG-encoded whatever extension TargetFilePath
                        // carries.
                        if (arrayICI[x].FormatDescription.Equals("JPEG"))
                        {
                            jpegICI = arrayICI[x];//设置JPEG编码 
                            break;
                        }
                    }
                    if (jpegICI != null)
                    {
                        bmp.Save(TargetFilePath, jpegICI, ep);//TargetFilePath是压缩后的新路径
                    }
                    else
                    {
                        // The source's RawFormat is used only when no JPEG encoder is found.
                        bmp.Save(TargetFilePath, imageFormat);
                    }

                    bmp.Dispose();
                    img.Dispose();
                }
                catch (System.Runtime.InteropServices.ExternalException EEx)
                {
                    throw EEx;
                }
                catch (Exception Ex)
                {
                    throw Ex;
                }
            }
        }
        //图片回调函数
        private static bool tnCallbackMethod()
        {
            return true;
        }

        //取得图片格式
        private static ImageFormat GetImageFormat(System.Drawing.Image targetImage)
        {
            //取得上传文件格式
            ImageFormat format = ImageFormat.Jpeg;
            // Matches RawFormat against each listed ImageFormat by equality. A format not in the
            // list leaves the Jpeg default.
            if (targetImage.RawFormat.Equals(ImageFormat.Bmp))    //'文件格式为bmp
            {
                format = ImageFormat.Bmp;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Emf))      //文件格式为emf
            {
                format = ImageFormat.Emf;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Exif))   //文件格式为exif
            {
                format = ImageFormat.Exif;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Gif))   //文件格式为gif
            {
                format = ImageFormat.Gif;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Icon))     //文件格式为icon
            {
                format = ImageFormat.Icon;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Jpeg))      //文件格式为jpeg
            {
                format = ImageFormat.Jpeg;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.MemoryBmp))
            {
                format = ImageFormat.MemoryBmp;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Png))
            {
                format = ImageFormat.Png;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Tiff))
            {
                format = ImageFormat.Tiff;
            }
            else if (targetImage.RawFormat.Equals(ImageFormat.Wmf))
            {
                format = ImageFormat.Wmf;
            }
            return format;

        }


        /// <summary>
        /// 获取缩略图的名称，如果存在缩略图，则返回缩略图名称，如果没有，则返回原文件名称
        /// </summary>
        /// <param name="filepath">绝对URL地址</param>
        /// <returns>缩略图名称</returns>
        public static string GetThumbName(string filepath)
        {
            string tmpStr = "";
            // Null or empty input returns "".
            if (!string.IsNullOrEmpty(filepath))
            {
                // Inserts "s" after the last '/', so "/uploaded/product/123.jpg" becomes
                // "/uploaded/product/s123.jpg". filepath must contain '/', because LastIndexOf
                // returning -1 makes Substring throw.
                string tmpUrl = filepath.Substring(0, filepath.LastIndexOf("/")) + "/s";
                string tmpFileName = System.IO.Path.GetFileName(filepath);
                string tmp = HttpContext.Current.Server.MapPath(tmpUrl + tmpFileName);
                // The "s" path is returned only if that file exists on disk; otherwise the
                // original path is returned.
                if (System.IO.File.Exists(tmp))
                {
                    tmpStr = tmpUrl + tmpFileName;
                }
                else
                {
                    tmpStr = filepath;
                }
            }
            return tmpStr;
        }

        /// <summary>
        /// 产生两个数之间的随机数
        /// </summary>
        public static int RndInt(int num1, int num2)
        {
            // The shared counter wraps back to 1 once it reaches 1000000.
            if (_RandIndex >= 1000000) _RandIndex = 1;

            // A new Random is created on each call. Its seed is the current millisecond plus the
            // counter, so calls within the same millisecond still get different seeds.
            System.Random RandObj = new System.Random(DateTime.Now.Millisecond + _RandIndex);
            _RandIndex++;
            // Next excludes num2, so RndInt(0, 50) returns 0 through 49.
            return RandObj.Next(num1, num2);

        }
        /// <summary>
        /// Static counter shared by every RndInt call. It starts at 0, so the first seed is the
        /// millisecond alone.
        /// </summary>
        public static int _RandIndex = 0;



        /// <summary>
        /// 获取指定目录类型
        /// </summary>
        public static string GetThumbPath(FolderType folderType)
        {
            // Each known FolderType maps to a fixed virtual folder with a leading and a trailing
            // '/'. Any other value, such as a cast 0, gives "".
            switch (folderType)
            {
                case UpLoadImage.FolderType.advert:
                    return "/uploaded/advert/";
                case UpLoadImage.FolderType.product:
                    return "/uploaded/product/";
                case UpLoadImage.FolderType.category:
                    return "/uploaded/category/";
                case UpLoadImage.FolderType.news:
                    return "/uploaded/news/";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 取得默认图片路径
        /// </summary>
        public static string GetDefaultImg()
        {
            return "/userBack/images/noimage.jpg";
        }

        /// <summary>
        /// 前台展示图片，可以自定义大小
        /// </summary>
        /// <param name="imgsrc">文件名称</param>
        public static string ShowCustomThumbImg(UpLoadImage.FolderType folderTypes, string imgsrc, int width, int height)
        {
            //请求路径，例如：/uploaded/500.jpg
            if (string.IsNullOrEmpty(imgsrc))
            {
                //如果来源URL为空则默认文件
                return UpLoadImage.GetDefaultImg();
            }
            else
            {
                // For example, product with "500.jpg", 120 and 80 gives
                // "/Thumbnail.aspx?src=/uploaded/product/500.jpg&w=120&h=80&p=3&bg=red". imgsrc
                // and the sizes are appended as they are.
                string thumbPath = UpLoadImage.GetThumbPath(folderTypes);
                return "/Thumbnail.aspx?src=" + thumbPath + imgsrc + "&w=" + width + "&h=" + height + "&p=3&bg=red";

            }
        }

        /// <summary>
        /// 前台展示图片，不可以自定义大小
        /// </summary>
        /// <param name="imgsrc">文件名称</param>
        public static string ShowCustomThumbImg(UpLoadImage.FolderType folderTypes, string imgsrc)
        {
            //请求路径，例如：/uploaded/500.jpg
            if (string.IsNullOrEmpty(imgsrc))
            {
                //如果来源URL为空则默认文件
                return GetDefaultImg();
            }
            else
            {
                string thumbPath = GetThumbPath(folderTypes);
                // Same URL shape, but with fixed w=100% and h=100%, and p=2 instead of
                // caller-supplied sizes.
                return "/Thumbnail.aspx?src=" + thumbPath + imgsrc + "&w=100%&h=100%&p=2&bg=red";

            }
        }

        /// <summary>
        /// 文件类型可以根据需要自己增加
        /// </summary>
        public enum FolderType
        {
            /// <summary>
            /// Values start at 1, so default(FolderType), which is 0, matches no case in
            /// GetThumbPath.
            /// </summary>
            advert = 1,
            product = 2,
            category = 3,
            news = 4
        }



    }
}
