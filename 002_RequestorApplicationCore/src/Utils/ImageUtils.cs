using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    /// Image helpers for uploaded pictures, logos and icons: encoding to bytes, resizing,
    /// square thumbnails and the hashes used to detect changes and to bust URL caches.
    /// </summary>
    public static class ImageUtils
    {
        public static byte[] ConvertImageToByteArray(this Image image, ImageFormat imageFormat)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, imageFormat);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Scales the image to fit within width x height, keeping its aspect ratio.
        /// </summary>
        public static Image ResizeImage(Image image, int width, int height)
        {
            double ratio = Math.Min((double)width / image.Width, (double)height / image.Height);
            int newWidth = Math.Max(1, (int)Math.Round(image.Width * ratio));
            int newHeight = Math.Max(1, (int)Math.Round(image.Height * ratio));
            return Draw(image, new Rectangle(0, 0, image.Width, image.Height), newWidth, newHeight, null);
        }

        /// <summary>
        /// Cuts the largest centred square out of the image and scales it to size x size.
        /// </summary>
        public static Image ResizeImageAndPanSquare(Image image, int size)
        {
            int side = Math.Min(image.Width, image.Height);
            var source = new Rectangle((image.Width - side) / 2, (image.Height - side) / 2, side, side);
            return Draw(image, source, size, size, null);
        }

        /// <summary>
        /// Draws the image on a white background of the same size, so transparent parts become white.
        /// </summary>
        public static Image WhiteCanvas(Image image)
        {
            return Draw(image, new Rectangle(0, 0, image.Width, image.Height), image.Width, image.Height, Color.White);
        }

        /// <summary>
        /// MD5 of the bytes; equal images give equal hashes.
        /// </summary>
        public static byte[] GetHash(byte[] data)
        {
            using (var md5 = MD5.Create())
            {
                return md5.ComputeHash(data);
            }
        }

        /// <summary>
        /// The first length hex characters of the hash, for use in URLs that change when the image changes.
        /// </summary>
        public static string GetUrlHash(byte[] data, int length = 10)
        {
            if (data == null) return null;
            string hex = BitConverter.ToString(GetHash(data)).Replace("-", "").ToLowerInvariant();
            return hex.Substring(0, Math.Min(length, hex.Length));
        }

        private static Image Draw(Image image, Rectangle source, int width, int height, Color? background)
        {
            var result = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                if (background.HasValue) graphics.Clear(background.Value);
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.SmoothingMode = SmoothingMode.HighQuality;
                graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                graphics.DrawImage(image, new Rectangle(0, 0, width, height), source, GraphicsUnit.Pixel);
            }
            return result;
        }
    }
}
