using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using id.go.torlator.fenlerio.adminduk.Properties;

namespace id.go.torlator.fenlerio.adminduk.Helper
{
    public class ImageHelper
    {
        /// <summary>
        /// Icons of the file lists: 0 pdf, 1 spreadsheet, 2 document, 3 image.
        /// </summary>
        public ImageList ListViewIcon()
        {
            var list = new ImageList { ImageSize = new Size(48, 48), ColorDepth = ColorDepth.Depth32Bit };
            list.Images.Add(FileIcon(Resources.file_pdf, "PDF", Color.Firebrick));
            list.Images.Add(FileIcon(Resources.file_xls, "XLS", Color.SeaGreen));
            list.Images.Add(FileIcon(Resources.file_doc, "DOC", Color.RoyalBlue));
            list.Images.Add(FileIcon(Resources.file_img, "IMG", Color.DarkOrange));
            return list;
        }

        // The icon's caption is drawn over the picture so the kinds stay apart.
        private static Image FileIcon(Image picture, string caption, Color color)
        {
            var bmp = new Bitmap(48, 48);
            using (var g = Graphics.FromImage(bmp))
            using (var font = new Font("Segoe UI", 9F, FontStyle.Bold))
            using (var brush = new SolidBrush(color))
            {
                g.DrawImage(picture, 0, 0, 48, 48);
                g.FillRectangle(brush, 0, 30, 48, 16);
                TextRenderer.DrawText(g, caption, font, new Rectangle(0, 30, 48, 16), Color.White);
            }
            return bmp;
        }

        /// <summary>
        /// Image from bytes; null when there are no bytes or they are no picture.
        /// </summary>
        public Image BytesToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
                return null;

            try
            {
                using (var ms = new MemoryStream(bytes))
                using (var img = Image.FromStream(ms))
                    return new Bitmap(img);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
                return null;
            }
        }
    }
}
