using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Web.Hosting;
using MySqlConnector;

namespace bravolia.DAL
{
    /// <summary>
    /// 附件记录（SystemFile 表），fileRootPath 存站点内的虚拟路径
    /// </summary>
    public class SystemFile
    {
        public bool AddFilePath(string SystemFileID, string TableID, string TableName, string CreateUserID, string virtual_path, string ALiYunVideoId = "", string ALiYunPalyAddress = "")
        {
            string fileSize = "";
            // Outside ASP.NET hosting, virtual_path is used directly as a file path. If the file
            // is not found, fileSize stays empty.
            string physical = HostingEnvironment.IsHosted ? HostingEnvironment.MapPath(virtual_path) : virtual_path;
            if (File.Exists(physical))
            {
                // Example: 2048 bytes is stored as 2.00KB.
                fileSize = (new FileInfo(physical).Length / 1024.0).ToString("0.00") + "KB";
            }
            // For /up/a.mp4, fileName is a.mp4 and FolderPath is /up/. With no slash, slash is -1,
            // so fileName is the whole path and FolderPath is empty.
            int slash = virtual_path.LastIndexOf('/');
            return ExecuteSql.Execute("insert into SystemFile(ID,tableID,tableName,CreateUserID,fileName,fileExtend,FolderPath,fileSize,fileRootPath,CreateTime,ALiYunVideoId,ALiYunPalyAddress) values(@ID,@tableID,@tableName,@CreateUserID,@fileName,@fileExtend,@FolderPath,@fileSize,@fileRootPath,now(),@vid,@vaddr)",
                new MySqlParameter("@ID", SystemFileID),
                new MySqlParameter("@tableID", TableID),
                new MySqlParameter("@tableName", TableName),
                new MySqlParameter("@CreateUserID", CreateUserID),
                new MySqlParameter("@fileName", virtual_path.Substring(slash + 1)),
                new MySqlParameter("@fileExtend", Path.GetExtension(virtual_path)),
                new MySqlParameter("@FolderPath", virtual_path.Substring(0, slash + 1)),
                new MySqlParameter("@fileSize", fileSize),
                new MySqlParameter("@fileRootPath", virtual_path),
                new MySqlParameter("@vid", ALiYunVideoId ?? ""),
                new MySqlParameter("@vaddr", ALiYunPalyAddress ?? "")) > 0;
        }

        /// <summary>
        /// 该记录的附件（TableName 为空时不限表名）：ID, fileRootPath
        /// </summary>
        public DataTable DeleteSystemFileByTableID(string TableID, string TableName)
        {
            // Reads rows only. A null or empty TableName drops the table filter.
            return ExecuteSql.Query("select ID, fileRootPath from SystemFile where tableID=@id and (@t='' or tableName=@t)",
                new MySqlParameter("@id", TableID), new MySqlParameter("@t", TableName ?? ""));
        }

        /// <summary>
        /// 该记录在该表名下的附件：ID, fileRootPath
        /// </summary>
        public DataTable DeleteOnlySystemFileByTableID(string TableID, string TableName)
        {
            return ExecuteSql.Query("select ID, fileRootPath from SystemFile where tableID=@id and tableName=@t",
                new MySqlParameter("@id", TableID), new MySqlParameter("@t", TableName));
        }

        /// <summary>
        /// 删除一组记录，idList 形如 'a','b'
        /// </summary>
        public bool DeleteList(string idList)
        {
            List<string> names = new List<string>();
            List<MySqlParameter> ps = new List<MySqlParameter>();
            // Each id is trimmed of spaces and single quotes, then bound separately. For example,
            // 'a', 'b' becomes in (@p0,@p1). An empty list still binds one empty id.
            foreach (string id in idList.Split(','))
            {
                // The name is built from ps.Count before the add, so @pN always matches the Nth
                // parameter.
                names.Add("@p" + ps.Count);
                ps.Add(new MySqlParameter("@p" + ps.Count, id.Trim().Trim('\'')));
            }
            return ExecuteSql.Execute("delete from SystemFile where ID in (" + string.Join(",", names.ToArray()) + ")", ps.ToArray()) > 0;
        }

        public bravolia.Model.SystemFile GetModel(Guid id)
        {
            DataTable dt = ExecuteSql.Query("select * from SystemFile where ID=@id", new MySqlParameter("@id", id.ToString()));
            if (dt.Rows.Count == 0)
            {
                return null;
            }
            DataRow row = dt.Rows[0];
            bravolia.Model.SystemFile model = new bravolia.Model.SystemFile();
            model.ID = Guid.Parse(row["ID"].ToString());
            Guid tableID;
            // tableID keeps its default when the stored value is not a GUID.
            if (Guid.TryParse(row["tableID"].ToString(), out tableID)) model.tableID = tableID;
            model.tableName = row["tableName"].ToString();
            model.CreateUserID = row["CreateUserID"].ToString();
            model.fileName = row["fileName"].ToString();
            model.fileExtend = row["fileExtend"].ToString();
            model.FolderPath = row["FolderPath"].ToString();
            model.fileSize = row["fileSize"].ToString();
            model.fileRootPath = row["fileRootPath"].ToString();
            if (row["CreateTime"] != DBNull.Value) model.CreateTime = Convert.ToDateTime(row["CreateTime"]);
            model.ALiYunVideoId = row["ALiYunVideoId"].ToString();
            model.ALiYunPalyAddress = row["ALiYunPalyAddress"].ToString();
            return model;
        }

        public bool Delete(Guid id)
        {
            return ExecuteSql.Execute("delete from SystemFile where ID=@id", new MySqlParameter("@id", id.ToString())) > 0;
        }

        /// <summary>
        /// 学校的附件：记录属于该学校（tableID）或由它创建（CreateUserID）
        /// </summary>
        public DataTable GetListBySchoolID(string SchoolID)
        {
            return ExecuteSql.Query("select ID, fileRootPath from SystemFile where tableID=@s or CreateUserID=@s", new MySqlParameter("@s", SchoolID));
        }

        public bool DeleteListBySchoolID(string SchoolID)
        {
            // Returns true whenever the statement runs, including when no row matched.
            return ExecuteSql.Execute("delete from SystemFile where tableID=@s or CreateUserID=@s", new MySqlParameter("@s", SchoolID)) >= 0;
        }

        /// <summary>
        /// 分页列表的查询（DataList.GetTableName）
        /// </summary>
        public string GetPageIndexList(string field)
        {
            // Ends in where 1=1 so a whereAnd that starts with and can follow. field is inserted
            // as given.
            return "select " + (string.IsNullOrEmpty(field) ? "*" : field) + " from SystemFile where 1=1";
        }

        /// <summary>
        /// 视频列表的查询（DataList.GetTableName）
        /// </summary>
        public string GetVideoList(string field)
        {
            // The condition is closed in parentheses, so an appended and applies to all of it. A
            // video is a .mp4 file or a row with an ALiYunVideoId.
            return "select " + (string.IsNullOrEmpty(field) ? "*" : field) + " from SystemFile where (fileExtend='.mp4' or ALiYunVideoId<>'')";
        }
    }
}
