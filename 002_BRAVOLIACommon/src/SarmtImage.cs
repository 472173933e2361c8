using System.Drawing;
using System.IO;

namespace BRAVOLIA.Common
{
    /// <summary>
    /// 图片水印类
    /// </summary>
    public class SarmtImage
    {
        /// <summary>
        /// 在图片右下角加图片水印并保存（保持原图格式）
        /// </summary>
        /// <param name="sourceStream">原图数据流</param>
        /// <param name="savePath">保存的物理路径</param>
        /// <param name="waterImgPath">水印图片的物理路径</param>
        public void WatermarkPic(Stream sourceStream, string savePath, string waterImgPath)
        {
            // The watermark is drawn onto a copy of the source image at full size, then saved.
            using (Image img = Image.FromStream(sourceStream))
            using (Image water = Image.FromFile(waterImgPath))
            using (Bitmap bmp = new Bitmap(img.Width, img.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.DrawImage(img, 0, 0, img.Width, img.Height);
                    // The watermark sits 10 px from the right and bottom edges. If it is larger
                    // than the image, the offsets go negative and it is clipped at the top and
                    // left.
                    g.DrawImage(water, img.Width - water.Width - 10, img.Height - water.Height - 10, water.Width, water.Height);
                }
                // Saved in the source image's format, not forced to JPEG.
                bmp.Save(savePath, img.RawFormat);
            }
        }
    }
}
