/*
 * Moves image bytes between SQL Server and files. ReadImage runs a fixed query, takes the fImage
 * bytes of the first returned row, writes them to readimage.jpg in the current directory and
 * returns that path. WriteImage reads a whole file into a byte array and inserts it through an
 * Image-typed parameter.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Data;

namespace BRAVOLIA.Common
{
    public class SqlReadImage
    {
        /// <summary>
        /// 读取图片方法
        /// </summary>
        /// <returns></returns>
        public string ReadImage()
        {
            string Image = string.Empty;
            string sqlcon = "server=192.168.1.62;database=QSTMImage;uid=app_user;pwd=YOUR_PASSWORD";
            SqlConnection sqlconn = new SqlConnection(sqlcon);  //连接数据库  
            SqlDataAdapter msda = new SqlDataAdapter("select top 10 * from dbo.tTMImage07 where ftmid=0x1A06C710CF6AACCD7CD132D355D5", sqlconn);  //取得表  
            DataSet ds = new DataSet();
            // Fill opens and closes the connection itself when it is not already open.
            msda.Fill(ds, "tTMImage07");   //填充数据  
            DataRow dr = ds.Tables[0].Rows[0];      //声明一行数据  赋值为 将表的第一行数据  
            byte[] sImg;   //声明一个字节数组sImg  
            sImg = (byte[])dr["fImage"];      //赋值  字节型强制转换  
            int sj = sImg.GetUpperBound(0);         //返回指定维度(0)的上限  
            // Environment.CurrentDirectory can differ from the application's base directory.
            // FileMode.Create overwrites any earlier output on each call.
            Image = System.Environment.CurrentDirectory + "/readimage.jpg";//指定路径  
            FileStream fileStream = new FileStream(Image, FileMode.Create, FileAccess.Write);      //变量(路径,如果存在则截断重写,打开此文件有写入权限)  
            fileStream.Write(sImg, 0, sImg.Length);        //取得图片  
            fileStream.Close();
            return Image;
        }

        /// <summary>
        /// 写入图片及方法
        /// </summary>
        public void WriteImage()
        {
            // When the file does not exist, the method returns without error or any database work.
            FileInfo fi = new FileInfo("文件名");
            if (fi.Exists)
            {
                SqlConnection conn = new SqlConnection("连接字符串");
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.CommandText = "Insert into 表名(Image字段名) values(@Content)";

                //fi.Length获取fi代表的文件的长度
                cmd.Parameters.Add("@Content", SqlDbType.Image, (int)fi.Length, "Image字段名");
                byte[] img = new byte[fi.Length];
                //Open()以读文件方式打开
                FileStream myfs=fi.OpenRead();

                //read读到缓冲区
                myfs.Read(img, 0, img.Length);
                //关闭文件
                myfs.Close();
                //为parameter赋值
                cmd.Parameters["@Content"].Value=img;
                // The finally block closes the connection even when the insert throws, and the
                // exception still reaches the caller.
                try
                {
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
                finally
                {
                    conn.Close();
                }
            }
        }
    }
}
