using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Runtime.InteropServices;
using System.Net;
using System.Drawing;
using System.Threading;

using Microsoft.VisualBasic.Devices;

namespace BRAVOLIA.Common
{
  /// <summary> 
  /// 文件帮助类 
  /// </summary> 
  public class FileHelper
  {

    /// <summary> 
    /// 判断是否为Web应用 
    /// </summary> 
    /// <returns></returns> 
    public static bool IsWebApp()
    {

      bool isweb = false;
      if (System.Web.HttpContext.Current != null)
      {
        isweb = true;
      }

      return isweb;
    }

    /// <summary> 
    /// 取得非Web应用的当前目录路径 
    /// </summary> 
    /// <returns></returns> 
    public static string GetWinformPath()
    {
      return System.Environment.CurrentDirectory + "\\";
    }

    /// <summary> 
    /// 取得虚拟目录 
    /// </summary> 
    /// <returns></returns> 
    public static string GetWebPath()
    {
      string _virtual_dir_path = System.Web.HttpContext.Current.Request.ApplicationPath;
      if (_virtual_dir_path.Length == 1)
        return "";
      else
        return _virtual_dir_path;
    }

    /// <summary> 
    /// 取得物理路径 
    /// </summary> 
    /// <returns></returns> 
    public static string GetMapPath(string virtual_FullPath)
    {
      return System.Web.HttpContext.Current.Server.MapPath(GetWebPath() + virtual_FullPath);
    }

    /// <summary> 
    /// 得到文件的文件夹路径 
    /// </summary> 
    /// <param name="FilePath"></param> 
    /// <returns></returns> 
    public static string GetFolderPath(string FilePath)
    {
      return System.IO.Path.GetDirectoryName(FilePath).Replace("\\", "/") + "/";
    }

    /// <summary> 
    /// 获取文件名（不带扩展名） 
    /// </summary> 
    /// <param name="virtual_FullPath"></param> 
    /// <returns></returns> 
    public static string GetFileNameWithoutExtension(string virtual_FullPath)
    {
      return System.IO.Path.GetFileNameWithoutExtension(virtual_FullPath);
    }

    /// <summary> 
    /// 根据当前日期和时间创建新的文件名，带上传入的扩展名 
    /// </summary> 
    /// <returns></returns> 
    public static string CreateNewFileName(string Extension)
    {
      string NewFileName = System.DateTime.Now.ToString("ddHHmmssfff");
      return NewFileName + Extension;
    }

    /// <summary> 
    /// 取得上传文件时，保存的标准文件夹（每月一个文件夹） 
    /// </summary> 
    /// <returns></returns> 
    public static string GetUploadFileFolder(string virtual_FolderPath)
    {

      //去掉传过来的路径的后边的斜杆。 
      string LastChar = virtual_FolderPath.Substring(virtual_FolderPath.Length - 1, 1);
      if (LastChar == "/" || LastChar == "\\")
      {
        virtual_FolderPath = virtual_FolderPath.Substring(0, virtual_FolderPath.Length - 1);
      }

      //返回标准文件夹 
      return virtual_FolderPath + "/" + System.DateTime.Now.Year + System.DateTime.Now.Month.ToString().PadLeft(2, '0') + "/";
    }

    /// <summary> 
    /// 获取文件扩展名 
    /// </summary> 
    /// <param name="virtual_FullPath"></param> 
    /// <returns></returns> 
    public static string GetExtension(string virtual_FullPath)
    {
      string extension = System.IO.Path.GetExtension(virtual_FullPath);
      if (string.IsNullOrEmpty(extension))
      {
        //部分图片地址只有文件头信息，没有具体扩展信息，所以如果按.获得，获取不到，不是一个可以保存的图片格式，所以，采取补充的方案，默认为.jpg  
        if (virtual_FullPath.ToLower().IndexOf("jpeg") > -1)
        {
          extension = ".jpeg";
        }
        else if (virtual_FullPath.ToLower().IndexOf("jpg") > -1)
        {
          extension = ".jpg";
        }
        else if (virtual_FullPath.ToLower().IndexOf("png") > -1)
        {
          extension = ".png";
        }
        else if (virtual_FullPath.ToLower().IndexOf("gif") > -1)
        {
          extension = ".gif";
        }
        else if (virtual_FullPath.ToLower().IndexOf("mp4") > -1)
        {
          extension = ".mp4";
        }
        else if (virtual_FullPath.ToLower().IndexOf("svg") > -1)
        {
          extension = ".svg";
        }
        else
        {
          extension = ".jpg";
        }

      }
      return extension;
    }

    /// <summary> 
    /// 获取文件大小(单位是KB) 
    /// </summary> 
    /// <param name="FullPath">文件物理路径</param> 
    /// <returns></returns> 
    public static string GetFileSizeKB(string FullPath)
    {
      long fileSize = 0;
      if (File.Exists(FullPath))
        fileSize = new System.IO.FileInfo(FullPath).Length;
      return CountSize(fileSize);
    }
    /// <summary>
    /// 获取文件大小(单位是B)
    /// </summary>
    /// <param name="FullPath"></param>
    /// <returns></returns>
    public static long GetFileSize(string FullPath)
    {
      long fileSize = 0;
      if (File.Exists(FullPath))
        fileSize = new System.IO.FileInfo(FullPath).Length;
      return fileSize;
    }

    /// <summary> 
    /// 换算大小 
    /// </summary> 
    /// <param name="Size"></param> 
    /// <returns></returns> 
    public static string CountSize(long Size)
    {
      string m_strSize = "";
      long FactSize = 0;
      FactSize = Size;
      if (FactSize < 1024.00)
        m_strSize = FactSize.ToString("F2") + " Byte";
      else if (FactSize >= 1024.00 && FactSize < 1048576)
        m_strSize = (FactSize / 1024.00).ToString("F2") + " K";
      else if (FactSize >= 1048576 && FactSize < 1073741824)
        m_strSize = (FactSize / 1024.00 / 1024.00).ToString("F2") + " M";
      else if (FactSize >= 1073741824)
        m_strSize = (FactSize / 1024.00 / 1024.00 / 1024.00).ToString("F2") + " G";
      return m_strSize;
    }
    /// <summary>
    /// 创建一个目录
    /// </summary>
    /// <param name="virtual_FolderPath"></param>
    /// <returns></returns>
    public static bool CreateDir(string virtual_FolderPath, bool IsHardDisk = false)
    {
      string FullFolderPath = string.Empty;
      if (!IsHardDisk)
      {
        FullFolderPath = FileHelper.GetMapPath(virtual_FolderPath);
      }
      else
      {
        FullFolderPath = virtual_FolderPath;
      }
      return Directory.CreateDirectory(FullFolderPath).Exists;
    }

    /// <summary> 
    /// 上传单个文件 
    /// </summary>
    /// <param name="virtual_FolderPath"></param>
    /// <returns></returns>
    public static FileHelperUploadResult UploadFile(string virtual_FolderPath)
    {
      FileHelperUploadResult fhResult = new FileHelperUploadResult();

      //获取web获取的上传文件  
      HttpPostedFile FileUpload = HttpContext.Current.Request.Files.Count > 0 ? HttpContext.Current.Request.Files[0] : null;
      string virtual_upload_folder = virtual_FolderPath;//文件夹已经固定  
      string upload_path = HttpContext.Current.Server.MapPath(virtual_upload_folder);
      if (FileUpload != null)
      {
        string upload_file_name = string.Empty;
        try
        {
          //如果目标文件夹不存在，则创建它  
          if (!Directory.Exists(upload_path))
          {
            Directory.CreateDirectory(upload_path);
          }

          //1.创建文件名  
          string FirstName = System.DateTime.Now.ToString("yyMMddHHmmss") + System.Guid.NewGuid().ToString("N");//创建新文件名  
          string LastName = System.IO.Path.GetExtension(FileUpload.FileName);//获取扩展名  
          if (IsScriptExtension(LastName))
          {
            fhResult.success = false;
            fhResult.ErrMsg = "不允许上传此类型的文件！";
            return fhResult;
          }
          upload_file_name = FirstName + LastName;
          //2.执行上传  
          FileUpload.SaveAs(upload_path + upload_file_name);
          fhResult.success = true;
          fhResult.SystemFileID = System.Guid.NewGuid().ToString();
          fhResult.FullPath = virtual_upload_folder + upload_file_name;
          fhResult.FolderPath = virtual_upload_folder;
          fhResult.FileName = upload_file_name;
        }
        catch (Exception ex)
        {
          //删除可能已经上传了的 
          DeleteFile(virtual_upload_folder + upload_file_name);
          SaveErrorLog.SaveLog("上传文件上传方法出错：" + ex.StackTrace.ToString() + "   error:" + ex.Message);
          fhResult.success = false;
          fhResult.ErrMsg = "上传文件上传方法出错：" + ex.Message;
        }
      }
      else
      {
        fhResult.success = false;
        fhResult.ErrMsg = "未找到上传的文件！";
      }
      return fhResult;
    }

    internal static bool IsScriptExtension(string extension)
    {
      if (string.IsNullOrEmpty(extension))
        return false;
      if (extension.IndexOf(':') >= 0)
        return true;
      string ext = extension.Trim().TrimEnd('.', ' ').ToLowerInvariant();
      string[] blocked = { ".aspx", ".asp", ".ashx", ".asmx", ".ascx", ".asax", ".axd", ".svc", ".cshtml", ".vbhtml", ".config", ".master", ".asa", ".cer", ".cdx", ".shtml", ".shtm", ".stm", ".php", ".jsp", ".rem", ".soap", ".xamlx" };
      return Array.IndexOf(blocked, ext) >= 0;
    }

    /// <summary>
    /// 获取此文件夹下的所有文件，返回文件绝对路径数组
    /// </summary>
    /// <param name="DirPath"></param>
    /// <returns></returns>
    public static string[] GetDirFiles(string DirPath)
    {
      string FullPath = FileHelper.GetMapPath(DirPath);//获取文件路径  
      string[] strArray = System.IO.Directory.GetFiles(FullPath);
      return strArray;
    }

    /// <summary>
    /// 删除单个文件
    /// </summary>
    /// <param name="virtual_FullPath"></param>
    public static void DeleteFile(string virtual_FullPath, bool IsHardDisk = false)
    {
      if (!string.IsNullOrEmpty(virtual_FullPath))
      {

        if (!IsHardDisk)
        {
          string physical_full_path = GetMapPath(virtual_FullPath);
          if (System.IO.File.Exists(physical_full_path))
            File.Delete(physical_full_path);
        }
        else
        {
          if (File.Exists(virtual_FullPath))
            File.Delete(virtual_FullPath);
        }

      }
    }
    /// <summary>
    /// 删除指定文件夹
    /// </summary>
    /// <param name="virtual_FolderPath"></param>
    public static void DeleteDir(string virtual_FolderPath)
    {
      if (!string.IsNullOrEmpty(virtual_FolderPath))
      {

        string dirFullPath = GetMapPath(virtual_FolderPath);
        if (Directory.Exists(dirFullPath))
        {
          Directory.Delete(dirFullPath, true);
        }
      }
    }

    /// <summary>
    /// 清空文件夹下所有的文件夹和文件
    /// </summary>
    /// <param name="virtual_FolderPath"></param>
    public static void DeleteDir_AllFile(string virtual_FolderPath)
    {
      try
      {
        string PhysicsPath = GetMapPath(virtual_FolderPath);
        if (Directory.Exists(PhysicsPath))
        {
          if (PhysicsPath[PhysicsPath.Length - 1] != Path.DirectorySeparatorChar)
            PhysicsPath += Path.DirectorySeparatorChar;
          string[] files = Directory.GetFileSystemEntries(PhysicsPath);
          foreach (string file in files)
          {
            if (Directory.Exists(file))
            {
              Directory.Delete(file, true);
            }
            else
            {
              File.Delete(PhysicsPath + Path.GetFileName(file));
            }
          }
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }
    /// <summary>
    /// 移动文件
    /// </summary>
    /// <param name="moveOldFilePath"></param>
    /// <param name="moveNewFilePath"></param>
    public static bool MoveOneFile(string moveOldFilePath, string moveNewFilePath, bool IsHardDisk = false)
    {
      string moveOldpath = string.Empty;
      string moveNewpath = string.Empty;
      if (!IsHardDisk)
      {
        moveOldpath = GetMapPath(moveOldFilePath);
        moveNewpath = GetMapPath(moveNewFilePath);
      }
      else
      {
        moveOldpath = moveOldFilePath;
        moveNewpath = moveNewFilePath;
      }

      try
      {

        //如果新的目录下有该文件，则移动时覆盖            
        File.Copy(moveOldpath, moveNewpath, true);
        File.Delete(moveOldpath);

        return true;
      }
      catch
      {
        return false;
      }
    }

    /// <summary>
    /// 移动文件（不移走db文件）
    /// </summary>
    /// <param name="moveOldPath">需要移动的旧路径</param>
    /// <param name="moveNewPath"></param>
    /// <returns></returns>
    public static bool MoveFiles(string moveOldPath, string moveNewPath, bool IsHardDisk = false)
    {
      string oldpath = string.Empty;
      string newpath = string.Empty;
      if (!IsHardDisk)
      {
        oldpath = GetMapPath(moveOldPath);
        newpath = GetMapPath(moveNewPath);
      }
      else
      {
        oldpath = moveOldPath;
        newpath = moveNewPath;
      }

      string RequestExtension = string.Empty;

      if (Directory.Exists(oldpath))
      {

        if (!Directory.Exists(newpath))
          Directory.CreateDirectory(newpath);

        string[] FileArray = Directory.GetFiles(oldpath);
        foreach (string file in FileArray)
        {
          RequestExtension = Path.GetExtension(file).ToUpper();
          if (RequestExtension != ".DB" && RequestExtension != ".SCC") //不要移动扩展名为db和scc的文件，因为数据库文件存放在网站目录中了  
            File.Move(file, Path.Combine(newpath, Path.GetFileName(file)));

        }

        return true;
      }
      else
        return false;


    }

    /// <summary>
    /// 复制指定的文件（覆盖模式）
    /// </summary>
    /// <param name="SourcePath">源文件夹虚拟路径</param>
    /// <param name="SavePath">目标文件夹虚拟路径</param>
    /// <param name="CopyFiles">需要复制的文件名</param>
    /// <returns></returns>
    public static bool CopyFiles(string SourcePath, string SavePath, List<string> CopyFiles)
    {

      string oldpath = HttpContext.Current.Server.MapPath(SourcePath);
      string newpath = HttpContext.Current.Server.MapPath(SavePath);
      string RequestExtension = string.Empty;
      if (Directory.Exists(oldpath))
      {
        if (!Directory.Exists(newpath))
          Directory.CreateDirectory(newpath);

        string[] FileArray = Directory.GetFiles(oldpath);
        foreach (string file in FileArray)
        {
          if (CopyFiles.Contains(Path.GetFileName(file)))
            File.Copy(file, Path.Combine(newpath, Path.GetFileName(file)), true); //覆盖模式  
        }

        return true;
      }
      else
        return false;

    }

    /// <summary>
    /// 重命名单个文件
    /// </summary>
    /// <param name="FileName">文件的完整路径</param>
    /// <param name="newFileName">新的文件名</param>
    /// <returns></returns>
    public static bool ReNameFiles( string FileName, string newFileName)
    {

      try
      {
        Computer fileSys = new Computer();
        fileSys.FileSystem.RenameFile(FileName,newFileName);

        return true;
      }
      catch (Exception e)
      {
        SaveErrorLog.SaveLog("重命名文件失败：Error:" + e.Message + " StackTrace:" + e.StackTrace);
        return false;
      }

    }
    /// <summary>
    /// 指定文件夹下面的所有文件重命名
    /// </summary>
    /// <param name="ReNamePath"></param>
    /// <param name="reNamefiles"></param>
    /// <returns></returns>
    public static bool ReNameFiles(string ReNamePath, Dictionary<string, string> reNamefiles)
    {

      string oldpath = ReNamePath;
      string RequestExtension = string.Empty;
      if (Directory.Exists(oldpath))
      {

        string[] FileArray = Directory.GetFiles(oldpath);
        string newmame = string.Empty;
        foreach (string file in FileArray)
        {
          foreach (KeyValuePair<string, string> p in reNamefiles)
          {
            newmame = Path.GetExtension(p.Key);
            if (p.Key.Equals(Path.GetFileName(file)))
            {
              FileInfo info = new FileInfo(Path.Combine(oldpath, p.Key));
              info.MoveTo(Path.Combine(oldpath, p.Value + newmame));
            }
          }
        }

        return true;
      }
      else
        return false;
    }

    #region 文件读写操作  
    /// <summary> 
    /// 读取文件内容 
    /// </summary> 
    /// <param name="virtual_FullPath"></param> 
    /// <returns></returns> 
    public static string ReadFileContent(string virtual_FullPath)
    {
      if (virtual_FullPath.Trim().Length == 0)
      {
        return "";
      }
      else
      {

        //编码方式  
        Encoding code = Encoding.UTF8;
        StreamReader myr = null;
        string fileContent = string.Empty;
        try
        {
          myr = new StreamReader(GetMapPath(virtual_FullPath), code);
          fileContent = myr.ReadToEnd();
        }
        catch (Exception ex)
        {
          SaveErrorLog.SaveLog("读取文件[" + virtual_FullPath + "]操作错误：" + ex.Message);
        }
        finally
        {
          if (myr != null)
            myr.Close();
        }
        return fileContent;
      }
    }

    /// <summary> 
    /// 删除文件前先清空文件内容 
    /// </summary> 
    /// <param name="filename"></param> 
    /// <param name="timesToWrite"></param> 
    public void WipeFile(string filename, int timesToWrite)
    {
      try
      {
        if (System.IO.File.Exists(filename))
        {
          //设置文件为普通属性 
          System.IO.File.SetAttributes(filename, FileAttributes.Normal);
          //计算需要写入的区块数 
          double sectors = Math.Ceiling(new System.IO.FileInfo(filename).Length / 512.0);
          //创建512字节默认数据 
          byte[] dummyBuffer = new byte[512];
          //创建加密的随机数填充块 
          RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider();
          System.IO.FileStream inputStream = new System.IO.FileStream(filename, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);

          //按照指定的次数向文件写数据 
          for (int currentPass = 0; currentPass < timesToWrite; currentPass++)
          {
            inputStream.Position = 0;
            //对于文件中的每个区块，都用随机数据覆盖。 
            for (int sectorsWritten = 0; sectorsWritten < sectors; sectorsWritten++)
            {
              rng.GetBytes(dummyBuffer);
              inputStream.Write(dummyBuffer, 0, dummyBuffer.Length);
            }
          }
          //清空指定文件的大小 
          inputStream.SetLength(0);
          inputStream.Close();
          DateTime dt = new DateTime(2037, 1, 1, 0, 0, 0);
          //重置文件的创建、访问和修改时间 
          System.IO.File.SetCreationTime(filename, dt);
          System.IO.File.SetLastAccessTime(filename, dt);
          System.IO.File.SetLastWriteTime(filename, dt);
          //删除文件 
          System.IO.File.Delete(filename);
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary> 
    /// 写文件 
    /// </summary> 
    /// <param name="text">要保存的内容</param>
    /// <param name="virtual_FullPath">虚拟的绝对的文件路径 如：/aa/111.txt</param>
    /// <returns></returns> 
    public static bool WriteFile(string text, string virtual_FullPath)
    {
      Encoding code = Encoding.UTF8;
      return WriteFile(text, virtual_FullPath, code);
    }

    /// <summary> 
    /// 写文件 
    /// </summary> 
    /// <param name="text">要保存的内容</param> 
    /// <param name="virtual_SavePath">虚拟的文件路径 如：/aa/111.txt</param> 
    /// <param name="code">编码方式</param> 
    /// <returns></returns> 
    private static bool WriteFile(string text, string virtual_SavePath, Encoding code)
    {
      bool success = false;
      StreamWriter sw = null;
      try
      {
        sw = new StreamWriter(GetMapPath(virtual_SavePath), false, code);
        sw.Write(text);
        sw.Flush();
        success = true;
      }
      catch (Exception ex)
      {
        SaveErrorLog.SaveLog(ex.Message);
        success = false;
      }
      finally
      {
        if (sw != null)
          sw.Close();
      }
      return success;
    }

    /// <summary> 
    /// 创建静态页面 
    /// </summary> 
    /// <param name="TemplateFullPath">模板的完整路径</param> 
    /// <param name="SaveFolderPath">保存的文件夹路径</param> 
    /// <param name="ht">要替换的内容</param> 
    /// <param name="filename">文件名，不包括扩展名</param> 
    public static bool CreateHtmlFile(string TemplateFullPath, string SaveFolderPath, Hashtable ht, string filename)
    {
      return CreateHtmlFile(TemplateFullPath, SaveFolderPath, ht, filename, "html");
    }

    /// <summary> 
    /// 创建静态页面 
    /// </summary> 
    /// <param name="TemplateFullPath">模板的完整路径</param> 
    /// <param name="SaveFolderPath">保存的文件夹路径</param> 
    /// <param name="ht">要替换的内容</param> 
    /// <param name="filename">文件名</param> 
    /// <param name="Extension">扩展名</param> 
    public static bool CreateHtmlFile(string TemplateFullPath, string SaveFolderPath, Hashtable ht, string filename, string Extension)
    {
      Encoding code = Encoding.UTF8;
      StreamReader sr = null;
      string content = "";
      try
      {
        sr = new StreamReader(TemplateFullPath, code);
        content = sr.ReadToEnd();
      }
      catch (Exception ex)
      {
        SaveErrorLog.SaveLog("读取模板[" + TemplateFullPath + "]操作错误：" + ex.Message);
        return false;
      }
      finally { if (sr != null) sr.Close(); }

      IDictionaryEnumerator myenumerator = ht.GetEnumerator();
      while (myenumerator.MoveNext())
      {
        content = content.Replace(myenumerator.Key.ToString(), myenumerator.Value.ToString());
      }


      return WriteFile(content, SaveFolderPath, filename, Extension, code);
    }
    /// <summary>
    /// 写文件
    /// </summary>
    /// <param name="text">要保存的内容</param>
    /// <param name="SaveFolderPath">文件夹路径</param>
    /// <param name="FileName">文件名</param>
    /// <param name="Extension">扩展名</param>
    /// <param name="code">编码方式</param>
    /// <returns></returns>
    private static bool WriteFile(string text, string SaveFolderPath, string FileName, string Extension, Encoding code)
    {
      string file = FileName + "." + Extension;
      StreamWriter sw = null;
      try
      {
        sw = new StreamWriter(SaveFolderPath + file, false, code);//写文件路径 
        sw.Write(text);
        sw.Flush();

      }
      catch (Exception ex)
      {
        SaveErrorLog.SaveLog(ex.Message);
        return false;
      }
      finally
      {
        if (sw != null)
          sw.Close();
      }
      return true;
    }

    /// <summary> 
    /// 创建静态的CSS和Javascript文件 
    /// </summary> 
    /// <param name="Url"></param> 
    /// <param name="CreatPath"></param> 
    /// <param name="FileName"></param> 
    /// <param name="isJavascript"></param> 
    public static void CreateCSSorJavascrit(string Url, string CreatPath, string FileName, bool isJavascript)
    {
      Encoding code = Encoding.UTF8;
      string Extension = "js";//扩展名默认为js  
      if (isJavascript)
      {
        Extension = "js";
      }
      else
      {
        Extension = "css";
      }
      string content;
      if (!string.IsNullOrEmpty(DNTRequest.GetString("v")))//如果要求更新文件静态文件  
      {

        content = CreateStaticPage.GetStringByUrl(Url);//从生成静态文件的程序中执行内容  
        WriteFile(content, CreatPath, FileName, Extension, code);//将执行的内容保存起来过  

      }
      else
      {
        if (!File.Exists(CreatPath + FileName + "." + Extension))//当文件不存在时，才创建新文件  
        {
          content = CreateStaticPage.GetStringByUrl(Url);
          WriteFile(content, CreatPath, FileName, Extension, code);
        }

      }
    }

    /// <summary>
    /// 读取文本文件的内容
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    public static string ReadAllText(string path)
    {
      var buff = System.IO.File.ReadAllBytes(path);
      if (buff.Length >= 3 && buff[0] == 0xEF && buff[1] == 0xBB && buff[2] == 0xBF)//UTF-8 withBom
      {
        return System.Text.Encoding.UTF8.GetString(buff, 3, buff.Length - 3);
      }
      else if (buff.Length >= 2 && buff[0] == 0xFF && buff[1] == 0xFE)//Unicode
      {
        return System.Text.Encoding.Unicode.GetString(buff, 2, buff.Length - 2);
      }
      else if (buff.Length >= 2 && buff[0] == 0xFE && buff[1] == 0xFF)
      {
        return System.Text.Encoding.BigEndianUnicode.GetString(buff, 2, buff.Length - 2);
      }
      else return Encoding.Default.GetString(buff);
    }
    #endregion
    /// <summary>
    /// 下载远程文件并保存
    /// </summary>
    /// <param name="DirPath">保存的根目录</param>
    /// <param name="FolderName">保存的文件夹名称</param>
    /// <param name="FileSrc">远程文件地址</param>
    /// <param name="NewFileName">新的文件名</param>
    /// <param name="newSuffix">为文件下载后，修改为的扩展名</param>
    /// <returns></returns>
    public static string DownLoadFile( string DirPath,string FolderName,  string FileSrc, string NewFileName = "", string newSuffix = "")
    {
      Thread.Sleep(1000);
      string newFileName = string.Empty;
      string filePath = DirPath + FolderName+"/";
      try
      {
        //直接读取图片地址文件  
        HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(FileSrc);
        Myrq.Accept = "text/html,application/xhtml+xml,application/xml;q=0.9,image/avif,image/webp,image/apng,*/*;q=0.8,application/signed-exchange;v=b3;q=0.9";
        Myrq.Headers.Add("Accept-Encoding", "gzip, deflate");
        Myrq.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
        Myrq.Headers.Add("Accept-Language", "zh-CN,zh;q=0.9");
        Myrq.UserAgent = "Mozilla/5.0 (Linux; Android 6.0; Nexus 5 Build/MRA58N) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/85.0.4183.121 Mobile Safari/537.36";
        Myrq.Headers.Add("authority", "bdn.135editor.com");
        Myrq.Headers.Add("method", "GET");
        Myrq.Headers.Add("scheme", "https");
        Myrq.Headers.Add("upgrade-insecure-request", "1");
        Myrq.KeepAlive = true; //连接（Connection）  


        using (HttpWebResponse Theq = (HttpWebResponse)Myrq.GetResponse())
        {

        string dotSuffix = string.Empty;
        if (!string.IsNullOrEmpty(newSuffix))//如果要求改变扩展名  
        {
          if (!string.IsNullOrEmpty(NewFileName))
          {
            newFileName = NewFileName + newSuffix;
          }
          else
          {
            newFileName = DateTime.Now.ToString("yyMMddHHmmss") + newSuffix;
          }

          dotSuffix = newSuffix;
        }
        else
        {
          if (!string.IsNullOrEmpty(NewFileName))
          {
            newFileName = NewFileName + Path.GetExtension(FileSrc.Split('?', '#')[0]);
          }
          else
          {
            newFileName = DateTime.Now.ToString("yyMMddHHmmss") + Path.GetExtension(FileSrc.Split('?', '#')[0]);
          }
          dotSuffix = FileSrc;

        }

        if (!Directory.Exists(filePath))
        {
          Directory.CreateDirectory(filePath);
        }
        string SaveRealPath = filePath + newFileName;

        Stream streamRes = Theq.GetResponseStream();

        if (dotSuffix.ToLower() == ".png" || dotSuffix.ToLower() == ".jpg" || dotSuffix.ToLower() == ".jpeg" || dotSuffix.ToLower() == ".gif")
        {
          Image bitmap = new Bitmap(streamRes);
          bitmap.Save(SaveRealPath);
          bitmap.Dispose();
        }
        else
        {
          using (Stream streamWrite = new FileStream(SaveRealPath, FileMode.Create)) //文件会保存在此处  
          {

          byte[] bt = new byte[1024];

          int m = streamRes.Read(bt, 0, bt.Length);
          while (m > 0)
          {
            streamWrite.Write(bt, 0, m);       //写入字节流：该方法中参数不能为0  
            m = streamRes.Read(bt, 0, bt.Length);

          }

          streamWrite.Close();
          streamRes.Close();
          }
        }

        return newFileName;
        }
      }
      catch (Exception ex)
      {
        SaveErrorLog.SaveLog("DownLoadFile:" + ex.Message + "; FolderName="+FolderName + "   FileSrc= "+ FileSrc);
        return "";
      }
    }
  }
}
