/*
 * Converts between Image objects and encoded image bytes, so pictures can be kept as byte arrays
 * and decoded again.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Helper.Media
{
    public static class Picture
    {
        /// <summary>
        /// Decodes image bytes; the copy keeps no hold on the stream.
        /// </summary>
        public static Image ImageFromData(byte[] data)
        {
            using (MemoryStream stream = new MemoryStream(data))
            using (Image image = Image.FromStream(stream))
                return new Bitmap(image);
        }

        public static byte[] ImageToByteArray(Image image, ImageFormat format)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The bytes come out in the given format, whatever format the image was loaded
                // from.
                image.Save(stream, format);
                // ToArray copies everything written, whatever the stream's position, so no rewind
                // is needed after Save.
                return stream.ToArray();
            }
        }
    }
}
