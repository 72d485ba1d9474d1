using System;
using System.Drawing;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace lanriTor.Word.AddIn.Draw.Utility
{
    /// <summary>
    /// Images from base64 text or from a URL, and scaling them to fit a box.
    /// </summary>
    public static class ImageHelper
    {
        /// <summary>
        /// Null for empty or unreadable text.
        /// </summary>
        public static Image Base64ToImage(string base64)
        {
            if (string.IsNullOrWhiteSpace(base64))
            {
                return null;
            }
            try
            {
                var comma = base64.IndexOf(',');
                if (base64.StartsWith("data:") && comma > 0)
                {
                    base64 = base64.Substring(comma + 1);
                }
                return Image.FromStream(new MemoryStream(Convert.FromBase64String(base64)));
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("error", ex);
                return null;
            }
        }

        /// <summary>
        /// Null when the URL is empty or the download fails.
        /// </summary>
        public static async Task<Image> ConvertUrlToImageAsync(string url)
        {
            if (string.IsNullOrWhiteSpace(url))
            {
                return null;
            }
            try
            {
                using (var httpClient = new HttpClient())
                {
                    var bytes = await httpClient.GetByteArrayAsync(url).ConfigureAwait(false);
                    return Image.FromStream(new MemoryStream(bytes));
                }
            }
            catch (Exception ex)
            {
                LogHelper.WriteErrorLog("url:" + url, ex);
                return null;
            }
        }

        /// <summary>
        /// Scales the image to fit inside width x height, keeping its aspect ratio. Null for a null
        /// image.
        /// </summary>
        public static Image ScaleImage(Image image, int width, int height)
        {
            if (image == null || width <= 0 || height <= 0)
            {
                return null;
            }
            var ratio = Math.Min((double)width / image.Width, (double)height / image.Height);
            var newWidth = Math.Max(1, (int)(image.Width * ratio));
            var newHeight = Math.Max(1, (int)(image.Height * ratio));
            var scaled = new Bitmap(newWidth, newHeight);
            using (var graphics = Graphics.FromImage(scaled))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, 0, 0, newWidth, newHeight);
            }
            return scaled;
        }
    }
}
