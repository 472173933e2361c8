using System;
using System.Collections.Generic;
using System.Data;

using System.Web;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using NPOI.SS.UserModel;

using System.IO;
using MSXML2;

namespace BRAVOLIA.Common
{
    public class ExcelHelper
    {
        private HSSFWorkbook wk = new HSSFWorkbook();
        ISheet sheet1;
        IRow row;
        ICell cell;
        ICellStyle style;
        IFont font;
        ICellStyle style_1;
        IFont font_1;
        int rowNum = 1;


        string[] fields;
        string[] isImage;
        int[] columnwidth;
        string[] islink;

        public string SplitChar = "-";
        string[] ls_SplitField;
        public int DefaultColumnWidth = 100;

        MSXML2.XMLHTTPClass class2 = new MSXML2.XMLHTTPClass();
        /// <summary>
        /// 初始化Excel设置的相关参数
        /// </summary>
        /// <param name="_TitleInfo">标题信息</param>
        /// <param name="_titles">列信息</param>
        /// <param name="_fields">列的字段值</param>
        /// <param name="_columnwidth">列的宽度</param>
        public ExcelHelper(string _TitleInfo, string[] _titles, string[] _fields, int[] _columnwidth)
        {
            ExcelHelper_init(_TitleInfo, _titles, _fields, _columnwidth, new string[] { }, new string[] { });
        }
        /// <summary>
        /// 初始化Excel设置的相关参数
        /// </summary>
        /// <param name="_TitleInfo">标题信息</param>
        /// <param name="_titles">列信息</param>
        /// <param name="_fields">列的字段值</param>
        /// <param name="_columnwidth">列的宽度</param>
        /// <param name="_isImage">是否是图片</param>
        public ExcelHelper(string _TitleInfo, string[] _titles, string[] _fields, int[] _columnwidth, string[] _isImage)
        {
            ExcelHelper_init(_TitleInfo, _titles, _fields, _columnwidth, _isImage, new string[] { });
        }



        /// <summary>
        /// 初始化Excel设置的相关参数
        /// </summary>
        /// <param name="_TitleInfo">标题信息</param>
        /// <param name="_titles">列信息</param>
        /// <param name="_fields">列的字段值</param>
        /// <param name="_columnwidth">列的宽度</param>
        /// <param name="_isImage">是否是图片</param>
        /// <param name="_islink">是否是链接，0为不是链接</param>
        public ExcelHelper(string _TitleInfo, string[] _titles, string[] _fields, int[] _columnwidth, string[] _isImage, string[] _islink)
        {
            ExcelHelper_init(_TitleInfo, _titles, _fields, _columnwidth, _isImage, _islink);
        }


        /// <summary>
        /// 初始化Excel设置的相关参数
        /// </summary>
        /// <param name="_TitleInfo">标题信息</param>
        /// <param name="_titles">列信息</param>
        /// <param name="_fields">列的字段值</param>
        /// <param name="_columnwidth">列的宽度</param>
        /// <param name="_isImage">是否是图片</param>
        /// <param name="_islink">是否是链接位</param>
        private void ExcelHelper_init(string _TitleInfo, string[] _titles, string[] _fields, int[] _columnwidth, string[] _isImage, string[] _islink)
        {
            wk = new HSSFWorkbook();
            //创建EXcel分页
            sheet1 = wk.CreateSheet("mySheet");
            row = sheet1.CreateRow(0) as HSSFRow;

            //创建字体样式特效
            font = wk.CreateFont();
            //创建单元格样式特效
            style = wk.CreateCellStyle();

            //创建字体样式特效
            font_1 = wk.CreateFont();
            //创建单元格样式特效
            style_1 = wk.CreateCellStyle();

            //设置第一行的领域
            row.Height = 900;
            cell = row.CreateCell(0);
            cell.SetCellValue(_TitleInfo);
            if (_titles.Length > 1)
                sheet1.AddMergedRegion(new CellRangeAddress(0, 0, 0, _titles.Length - 1));

            style_1 = wk.CreateCellStyle();
            style_1.Alignment = HorizontalAlignment.Center;
            style_1.VerticalAlignment = VerticalAlignment.Center;
            style_1.WrapText = true;

            cell.CellStyle = style_1;

            //创建表格的标头 
            //创建表格的标头 
            row = sheet1.CreateRow(1) as HSSFRow;
            for (int i = 0; i < _titles.Length; i++)
            {
                cell = row.CreateCell(i);
                cell.SetCellValue((_titles[i]).ToString());
                style.FillForegroundColor = 8;
                style.FillPattern = FillPattern.Bricks;
                style.FillBackgroundColor = 8;
                style.Alignment = HorizontalAlignment.CenterSelection;
                style.VerticalAlignment = VerticalAlignment.Center;
                style.WrapText = true;
                cell.CellStyle = style;
                font.Color = 9;
                cell.CellStyle.SetFont(font);
            }
            rowNum = 2;
            this.fields = _fields;
            this.isImage = _isImage;
            this.islink = _islink;

            this.columnwidth = _columnwidth;
        }
        /// <summary>
        /// 获取填充的表格内容数据
        /// </summary>
        /// <param name="dt">需要导出的表格数据</param>
        private void GetResultData(DataTable dt)
        {

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                row = sheet1.CreateRow(rowNum) as HSSFRow;

                row.Height = 600;
                for (int j = 0; j < fields.Length; j++)
                {
                    cell = row.CreateCell(j);

                    font_1.Color = 8;
                    cell.CellStyle.SetFont(font_1);

                    style_1.FillForegroundColor = 32767;
                    style_1.FillPattern = FillPattern.NoFill;
                    style_1.FillBackgroundColor = 32767;
                    style_1.Alignment = HorizontalAlignment.Center;
                    style_1.VerticalAlignment = VerticalAlignment.Center;
                    style_1.WrapText = true;
                    cell.CellStyle = style_1;



                    int columnnewth = columnwidth[j];
                    if (columnnewth == 0)
                    {
                        columnnewth = DefaultColumnWidth;
                    }
                    sheet1.SetColumnWidth(j, columnnewth * 37);


                    if (isImage.Length > 0)
                    {
                        if (isImage[j].ToString().Equals("1") || isImage[j].ToString().Equals("2"))
                        {
                            class2.open("get", @"http://pic.sample-media.example" + dt.Rows[i][fields[j].ToString()].ToString(), false, null, null);
                            class2.send("");
                            byte[] btImg = (byte[])class2.responseBody;
                            int picture = this.wk.AddPicture(btImg, PictureType.JPEG);
                            HSSFPatriarch patriarch = (HSSFPatriarch)sheet1.CreateDrawingPatriarch();
                            HSSFClientAnchor anchor = new HSSFClientAnchor(30, 30, 0, 0, j, rowNum, j + 1, (rowNum + 1));
                            HSSFPicture bmp = (HSSFPicture)patriarch.CreatePicture(anchor, picture);
                        }
                        else
                        {
                            this.ls_SplitField = fields[j].ToString().Split('-');
                            string vals = string.Empty;
                            foreach (string fieldname in ls_SplitField)
                            {
                                vals += SplitChar + dt.Rows[i][fieldname].ToString();
                            }
                            if (vals.Length > 0)
                            {
                                cell.SetCellValue(vals.Remove(0, 1));
                            }

                            if (ls_SplitField.Length == 1)
                            {
                                if (islink.Length > j && !islink[j].ToString().Equals("0"))
                                {
                                    IHyperlink link;


                                    link = new HSSFHyperlink(HyperlinkType.Url);
                                    link.Address = "http://www.sample-media.example/UpLoadPics/html/" + dt.Rows[i]["id"].ToString() + ".html";

                                    cell.Hyperlink = (HSSFHyperlink)link;
                                }

                            }
                        }
                    }
                    else
                    {
                        this.ls_SplitField = fields[j].ToString().Split('-');
                        if (ls_SplitField.Length > 1)
                        {
                            string vals = string.Empty;
                            foreach (string fieldname in ls_SplitField)
                            {
                                vals += SplitChar + dt.Rows[i][fieldname].ToString();
                            }
                            if (vals.Length > 0)
                            {
                                cell.SetCellValue(vals.Remove(0, 1));
                            }
                        }
                        else
                        {
                            cell.SetCellValue(dt.Rows[i][fields[j].ToString()].ToString());
                        }
                    }
                }
                this.rowNum += 1;
            }

        }




        public string ExportExcel_Web(DataTable dt, string dirName, string FileName)
        {
            try
            {
                GetResultData(dt);

                string PathName = FileHelper.GetMapPath(dirName);
                if (!System.IO.Directory.Exists(PathName))
                {
                    System.IO.Directory.CreateDirectory(PathName);
                }
                string path = PathName + "\\" + FileName + ".xls";

                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);

                using (System.IO.FileStream stream = System.IO.File.OpenWrite(path))
                {
                    this.wk.Write(stream);
                    return "提示：创建成功！";
                }
            }
            catch (Exception e)
            {
                SaveErrorLog.SaveLog("导出excel失败：" + e.Message);
                return e.Message;
            }
        }

        /// <summary>
        /// 创建Excel的表格数据
        /// </summary>
        /// <param name="dt">需要导出的表格数据</param>
        /// <param name="dirName">导出的文件路径相对路径</param>
        /// <param name="FileName">导出的文件名称</param>
        public string ExportExcel_WinForm(DataTable dt, string dirName, string FileName)
        {
            try
            {
                GetResultData(dt);


                if (!System.IO.Directory.Exists(System.Environment.CurrentDirectory + "\\" + dirName))
                {
                    System.IO.Directory.CreateDirectory(System.Environment.CurrentDirectory + "\\" + dirName);
                }
                string path = System.Environment.CurrentDirectory + "\\" + dirName + "\\" + FileName + ".xls";

                if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);

                using (System.IO.FileStream stream = System.IO.File.OpenWrite(path))
                {
                    this.wk.Write(stream);
                    return "提示：创建成功！";
                }
            }
            catch (Exception e)
            {
                SaveErrorLog.SaveLog("导出excel失败：" + e.Message);
                return e.Message;
            }
        }
    }
}
