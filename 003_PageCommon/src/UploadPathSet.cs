using System.Web;
using BRAVOLIA.Common;
using System.IO;


namespace PageCommon
{
    /// <summary>
    /// 定义上传文件的路径与文件名
    /// </summary>
    public class UploadPathSet
    {
        /// <summary>
        /// 根据图片格式扩展名，创建图片地址与文件名
        /// </summary>
        /// <param name="Extension">图片扩展名 .JPEG </param>
        /// <returns>系统生成的图片地址：/uploaded/Image/2013/1/22//join.jpg</returns>
        public static string GetImageUploadPathAndCreateImageName(string Extension=".JPEG")
        {
            // Defaults to ".JPEG" when no extension is given. The folder and the name both come
            // from FileHelper, so the result follows whatever layout it produces.
            return ImageFolderPath + FileHelper.CreateNewFileName(Extension);
        }

        /// <summary>
        /// 创建文件路径与文件名
        /// </summary>
        /// <param name="Extension">文件后缀</param>
        /// <returns>文件路径与文件名</returns>
        public static string GetFileUploadPathAndCreateFileName(string Extension)
        {
            return FileFolderPath + FileHelper.CreateNewFileName(Extension);
        }

     
        /// <summary>
        /// 系统生成视频地址与名称
        /// </summary>
        /// <param name="Extension">视频格式Vexte(.swf)</param>
        /// <returns>系统生成的视频地址：/uploaded/Video/2013/1/22/join.jpg</returns>
        public static string GetVideoUploadPathAndCreateVideoName(string Extension)
        {
            return VideoFolderPath + FileHelper.CreateNewFileName(Extension);
        }



        /// <summary>
        /// 图片存储文件夹物理路径
        /// </summary>
        public static string ImageFolderPath
        {
            get
            {
                // Each read calls GetUploadFileFolder again, so the value is rebuilt on every
                // access rather than cached. The other folder properties work the same way.
                return FileHelper.GetUploadFileFolder("/uploaded/Image/");
            }
        }

        /// <summary>
        /// 附件存储文件夹物理路径
        /// </summary>
        public static string FileFolderPath
        {
            get
            {
                return FileHelper.GetUploadFileFolder("/uploaded/File/");
            }
        }


        /// <summary>
        /// 视频存储文件夹物理地址
        /// </summary>
        public static string VideoFolderPath
        {
            get
            {
                return FileHelper.GetUploadFileFolder("/uploaded/Video/");
            }
        }

        /// <summary>
        /// 指定微站模板使用的图片路径
        /// </summary>
        /// <returns></returns>
        public static string UserATemplatePath(string ATemplateID)
        {
            // One folder per template id, with the id appended as given. CreateDir runs on every
            // call, so the folder exists before the path is returned.
            string path = FileHelper.GetUploadFileFolder("/uploaded/UserATemplate/") + ATemplateID + "/";
            FileHelper.CreateDir(path, false);
            return  path;        
        }

        /// <summary>
        /// 家庭栏目模板图片地址
        /// </summary>
        public static string ATemplateLogoImg
        {
            get
            {
                return FileHelper.GetUploadFileFolder("/uploaded/gardenFamily/");
            }         
        }

        /// <summary>
        /// 内容模板
        /// </summary>
        public static string ATemplateContentImg
        {
            get
            {
                return FileHelper.GetUploadFileFolder("/uploaded/ATemplate/");
            }
            
        }

        public static string ActivityBaoMingImg
        {
            get
            {
                return FileHelper.GetUploadFileFolder("/uploaded/ActivityBaoMing/");
            }
        }







    }
}
