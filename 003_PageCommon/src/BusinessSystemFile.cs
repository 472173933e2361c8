/*
 * Static helpers that keep rows in the SystemFile data layer in step with files on disk. Adding a
 * record either goes straight to the data layer or first writes a JPEG decoded from Base64, saving
 * the record only if that file was written. The delete helpers remove the physical files first,
 * using the fileRootPath values the data layer supplies, and then remove the rows. A failure
 * between those two steps can leave rows whose files are already gone. Most failures are logged
 * through SaveErrorLog and reported as false or an empty string rather than thrown.
 */
using BRAVOLIA.Common;
using bravolia.DAL;
using bravolia.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Web.UI;

namespace PageCommon
{
    public class BusinessSystemFile
    {
        /// <summary>
        /// 添加文件路径
        /// </summary>
        /// <param name="SystemFileID">生成的文件主键ID</param>
        /// <param name="TableID">表主键ID</param>
        /// <param name="TableName">表名称</param>
        /// <param name="CreateUserID">创建人</param>
        /// <param name="virtual_path">保存文件的虚拟路径</param>
        /// <param name="ALiYunVideoId">阿里云视频ID</param>
        /// <param name="ALiYunPalyAddress">阿里云播放地址</param>
        /// <returns></returns>
        public static bool AddFilePath(string SystemFileID, string TableID, string TableName, string CreateUserID, string virtual_path, string ALiYunVideoId = "", string ALiYunPalyAddress = "")
        {
            // A new data-layer object is created on every call, so nothing is shared between
            // calls. When the caller omits the two Aliyun arguments, they are passed on as empty
            // strings.
            bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
            return bll.AddFilePath(SystemFileID, TableID, TableName, CreateUserID, virtual_path, ALiYunVideoId, ALiYunPalyAddress);
        }

        /// <summary>
        /// 添加文件路径
        /// </summary>
        /// <param name="SystemFileID">生成的文件主键ID</param>
        /// <param name="TableID">表主键ID</param>
        /// <param name="TableName">表名称</param>
        /// <param name="Base64Img">Base64图片内容</param>
        /// <param name="CreateUserID">创建人</param>
        /// <param name="virtual_path">保存文件的虚拟路径</param>
        /// <returns></returns>
        public static bool AddFilePath_Base64ToJpeg(string SystemFileID, string TableID, string TableName, string Base64Img, string CreateUserID, string virtual_path)
        {
            bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
            //生成文件
            bool isok = BRAVOLIA.Common.ImageHelper.Base64ToJpeg(Base64Img, FileHelper.GetMapPath(virtual_path), 1080, 80);
            // The image is decoded and written to the physical path mapped from virtual_path
            // before any database work. As a result, the record is created only once the file
            // exists.
            if (isok)
            {
                //保存数据
                var returnValue = bll.AddFilePath(SystemFileID, TableID, TableName, CreateUserID, virtual_path);
                // If saving the row fails, the JPEG just written stays on disk, and only a log
                // entry records the mismatch.
                if (returnValue)
                    return true;
                else
                {
                    SaveErrorLog.SaveLog("AddFilePath_Base64ToJpeg:TableID="+ TableID + "  TableName=" + TableName + " CreateUserID=" + CreateUserID + " virtual_path=" + virtual_path);
                    return false;
                }
            }
            else
            {
                // This failure log uses the two-argument SaveLog overload and includes the whole
                // Base64 payload, so these entries can be large.
                SaveErrorLog.SaveLog("  TableName=" + TableName + " CreateUserID=" + CreateUserID + " virtual_path=" + virtual_path+" Base64Img="+ Base64Img, "AddFilePath_Base64ToJpeg:TableID=" + TableID );
                return false;
            }
        }

        /// <summary>
        /// 根据表ID删除附件数据
        /// </summary>
        /// <param name="TableID">表主键ID</param>
        /// <param name="TableName">表名称</param>
        public static bool DeleteSystemFileByTableID(string TableID, string TableName)
        {
            // A null TableID throws here, outside the try block. An empty TableID returns false
            // without touching disk or database.
            if (TableID.Length > 0)
            {
                List<string> ls_SystemFileID = new List<string>();
                bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();

                try
                {
                    // The returned table has one row per attachment. Its fileRootPath column names
                    // the disk file to remove, and its ID column names the record deleted
                    // afterwards.
                    var dt = bll.DeleteSystemFileByTableID(TableID, TableName);
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        // Disk files are removed first. If a DeleteFile call throws, the loop
                        // stops, the catch logs the IDs collected so far, and no rows are deleted.
                        BRAVOLIA.Common.FileHelper.DeleteFile(dt.Rows[i]["fileRootPath"].ToString());
                        ls_SystemFileID.Add(dt.Rows[i]["ID"].ToString());
                    }
                    if (ls_SystemFileID.Count > 0)
                    {
                        string idList = string.Empty;
                        foreach (string id in ls_SystemFileID)
                        {
                            // Each ID is wrapped in single quotes with a leading comma. For IDs a
                            // and b the loop builds ,'a','b', and the Remove below drops the first
                            // comma to give 'a','b', which is what DeleteList receives.
                            idList += ",'" + id + "'";
                        }

                        if (idList.Length > 0)
                        {
                            idList = idList.Remove(0, 1);
                            return bll.DeleteList(idList);
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // A table with no attachment rows means there is nothing to delete, and
                        // that counts as success.
                        return true;
                    }


                }
                catch (Exception ex)
                {
                    // ls_SystemFileID holds only the IDs read before the failure, so the log shows
                    // how far the disk cleanup got.
                    SaveErrorLog.SaveLog("PageCommon.BusinessFile.DeleteSystemFileByTableID 方法 参数为" + TableID + " 删除失败！ ls_SystemFileID:" + string.Join(",", ls_SystemFileID.ToArray()) + " error:" + ex.Message.ToString());
                    return false;
                }
            }
            else
            {
                return false;
            }

        }


        /// <summary>
        /// 根据表ID删除附件数据
        /// </summary>
        /// <param name="TableID">表主键ID</param>
        /// <param name="TableName">表名称</param>
        public static bool DeleteOnlySystemFileByTableID(string TableID, string TableName)
        {
            if (TableID.Length > 0)
            {
                List<string> ls_SystemFileID = new List<string>();
                bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();

                try
                {
                    // The flow matches DeleteSystemFileByTableID; only the data-layer query that
                    // supplies the rows differs. The ID list and the DeleteList call below are
                    // built the same way.
                    var dt = bll.DeleteOnlySystemFileByTableID(TableID, TableName);
                    for (var i = 0; i < dt.Rows.Count; i++)
                    {
                        BRAVOLIA.Common.FileHelper.DeleteFile(dt.Rows[i]["fileRootPath"].ToString());
                        ls_SystemFileID.Add(dt.Rows[i]["ID"].ToString());
                    }
                    if (ls_SystemFileID.Count > 0)
                    {
                        string idList = string.Empty;
                        foreach (string id in ls_SystemFileID)
                        {
                            idList += ",'" + id + "'";
                        }

                        if (idList.Length > 0)
                        {
                            idList = idList.Remove(0, 1);
                            return bll.DeleteList(idList);
                        }
                        else
                        {
                            return true;
                        }
                    }
                    else
                    {
                        return true;
                    }


                }
                catch (Exception ex)
                {
                    SaveErrorLog.SaveLog("PageCommon.BusinessFile.DeleteOnlySystemFileByTableID 方法 参数为" + TableID + " 删除失败！ ls_SystemFileID:" + string.Join(",", ls_SystemFileID.ToArray()) + " error:" + ex.Message.ToString());
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 根据文件ID删除附件
        /// </summary>
        /// <param name="FileID">文件ID</param>
        /// <param name="HardDiskFolderPath">硬盘文件夹路径</param>
        public static bool DeleteSystemFileByID(string FileID, string HardDiskFolderPath = "")
        {
            if (FileID.Length > 0)
            {
                bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
                bravolia.Model.SystemFile model = new bravolia.Model.SystemFile();
                try
                {

                    // Guid.Parse sits inside the try, so a malformed FileID is logged and returns
                    // false instead of throwing.
                    model = bll.GetModel(Guid.Parse(FileID));
                    if (model != null)
                    {
                        // With a folder prefix, the stored fileRootPath is appended to it and
                        // DeleteFile receives true as a second argument. Without a prefix,
                        // fileRootPath is passed on its own.
                        if (HardDiskFolderPath.Length > 0)
                        {
                            BRAVOLIA.Common.FileHelper.DeleteFile(HardDiskFolderPath + model.fileRootPath, true);
                        }
                        else
                        {
                            //删除硬盘文件
                            BRAVOLIA.Common.FileHelper.DeleteFile(model.fileRootPath);
                        }

                    }
                    // The row delete runs even when GetModel found no record. In that case the
                    // result depends only on what Delete reports.
                    return bll.Delete(Guid.Parse(FileID));

                }
                catch (Exception ex)
                {
                    SaveErrorLog.SaveLog("PageCommon.BusinessFile.DeleteSystemFileByID 方法 参数为" + FileID + " 删除失败！error:" + ex.Message.ToString());
                    return false;
                }
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// 根据学校ID删除附件数据
        /// </summary>
        /// <param name="SchoolID">学校ID</param>
        public static bool DeleteSystemFileBySchoolID(string SchoolID)
        {
            bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();

            // This lookup runs before the try block, so an exception from it reaches the caller
            // instead of being logged.
            var dt = bll.GetListBySchoolID(SchoolID);
            try
            {
                for (var i = 0; i < dt.Rows.Count; i++)
                {
                    BRAVOLIA.Common.FileHelper.DeleteFile(dt.Rows[i]["fileRootPath"].ToString());
                }
                // Rows are removed in one school-wide call after every listed file has been
                // deleted. If DeleteFile throws, this call is skipped and the method returns
                // false.
                return bll.DeleteListBySchoolID(SchoolID);

            }
            catch (Exception ex)
            {
                SaveErrorLog.SaveLog("PageCommon.BusinessFile.DeleteSystemFileBySchoolID 方法 参数为" + SchoolID + " 删除失败！error:" + ex.Message.ToString());
                return false;
            }
        }

        /// <summary>
        /// 获取文件分页列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetPageIndexList(int PageIndex, string field = "")
        {
            bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
            int RecordCount = 0;
            int PageCount = 0;
            // The data-layer method is passed as a delegate. DataList.GetDataPageList calls it and
            // applies the paging, the empty search filter and the order string.
            DataList.GetTableName gettableName = new DataList.GetTableName(bll.GetPageIndexList);
            Dictionary<int, string> filedOrder = new Dictionary<int, string> { };
            string sSearchSql = string.Empty;
            String sOrder = " SystemFile.CreateTime desc";
            // Page size is fixed at 1000 rows. RecordCount and PageCount are filled by reference
            // but not returned, so callers get only the rows of the requested page.
            return DataList.GetDataPageList(gettableName, filedOrder, sSearchSql, PageIndex, 1000, sOrder
                                                , ref RecordCount, ref PageCount, field);

        }


        /// <summary>
        /// 获取视频列表
        /// </summary>
        /// <returns></returns>
        public static DataTable GetVideoList(int PageIndex, string SearchSql, string field = "")
        {
            bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
            int RecordCount = 0;
            int PageCount = 0;
            DataList.GetTableName gettableName = new DataList.GetTableName(bll.GetVideoList);
            Dictionary<int, string> filedOrder = new Dictionary<int, string> { };
            // SearchSql is forwarded unchanged as the filter. Ordering is by CreateTime, newest
            // first, without the SystemFile table prefix used in GetPageIndexList.
            String sOrder =  " CreateTime desc";
            return DataList.GetDataPageList(gettableName, filedOrder, SearchSql, PageIndex, 1000, sOrder
                                                , ref RecordCount, ref PageCount,field);
        }


        /// <summary>
        /// 获取视频播放地址
        /// </summary>
        /// <param name="SystemFileID"></param>
        /// <returns></returns>
        public static string GetSystemFileALiYunPalyAddress(string SystemFileID)
        {
            if (SystemFileID.Length > 0)
            {
                bravolia.DAL.SystemFile bll = new bravolia.DAL.SystemFile();
                bravolia.Model.SystemFile model = new bravolia.Model.SystemFile();
                try
                {

                    model = bll.GetModel(Guid.Parse(SystemFileID));
                    // The result is a video URL and a thumbnail URL joined by a space and a
                    // hyphen. The thumbnail is fileRootPath with .mp4 replaced by .jpg, served
                    // from PageBase.WebSite.
                    if (model != null)
                    {
                        //当阿里云播放地址为空时
                        if (model.ALiYunPalyAddress.Length < 2)
                        {
                            // A play address shorter than two characters counts as absent, so the
                            // local file is used instead. With fileRootPath /v/a.mp4 the result is
                            // WebSite/v/a.mp4 -WebSite/v/a.jpg.
                            return PageBase.WebSite + model.fileRootPath + " -" + PageBase.WebSite + model.fileRootPath.Replace(".mp4", ".jpg");
                        }
                        else
                        {
                            // Otherwise the stored play address is appended to
                            // PageBase.WebVideoSite, while the thumbnail still comes from the
                            // local path.
                            return PageBase.WebVideoSite + model.ALiYunPalyAddress + " -" + PageBase.WebSite + model.fileRootPath.Replace(".mp4", ".jpg");
                        }
                    }
                    else
                    {
                        // An unknown ID, an empty ID and any caught exception, including a
                        // malformed GUID, all yield an empty string. Callers cannot tell these
                        // cases apart from the return value.
                        return "";
                    }

                }
                catch (Exception ex)
                {
                    SaveErrorLog.SaveLog("PageCommon.BusinessFile.GetSystemFileALiYunPalyAddress 方法 参数为" + SystemFileID + " error:" + ex.Message.ToString());
                    return "";
                }
            }
            else
            {
                return "";
            }

        }
    }
}
