/*
 * Creates a four-digit numeric verification code and renders it as a small PNG image. The
 * constructor fills Text with digits from a cryptographic random generator. GetPng then paints a
 * 92x27 light gray bitmap, scatters light noise pixels over it through Chaos, and draws each
 * character of Text through DrawString before encoding the result as PNG. Text is a public field,
 * so the image shows whatever Text holds when GetPng runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Web.Security;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    ///捕捉类
    /// </summary>
    public class Captcha
    {
        /// <summary>
        /// 验证码字符
        /// </summary>
        public string Text;

        /// <summary>
        ///构造一个验证码
        /// 默认为4个数字 
        /// </summary>
        public Captcha()
        {
            // Each digit is 0-9 and the result is built as a string, so leading zeros are kept,
            // for example "0472".
            Text = GenerateNumbers(4);
        }

        /// <summary>
        ///获取“验证图片”
        /// </summary>
        /// <returns></returns>
        public byte[] GetPng()
        {
            using (var memoryStream = new System.IO.MemoryStream())
            {
                using (var bitmap = new Bitmap(92, 27, PixelFormat.Format32bppRgb))
                {
                    using (var graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.FromArgb(230, 230, 230));
                        // Noise is painted before the text so the glyphs sit on top of the
                        // speckles. At 50 percent, 92*27*50/100 = 1242 random pixel writes are
                        // made.
                        Chaos(bitmap,50);
                        DrawString(graphics,bitmap.Width,bitmap.Height);
                        bitmap.Save(memoryStream, ImageFormat.Png);
                        return memoryStream.GetBuffer();
                    }
                }
            }
        }

        /// <summary>
        /// Each character gets its own random style and position. The x position is i*18+10 plus
        /// jitter from -3 to 2, so the third character (i=2) lands between x=43 and x=48. The y
        /// offset is from -2 to 3.
        /// </summary>
        private void DrawString(Graphics g,int x,int y)
        {
            // A null or empty Text draws nothing, so the image holds only background and noise.
            if ((Text != null) && (Text.Length > 0))
            {
                System.Random rand = new System.Random();
                for (int i = 0; i < Text.Length; i++)
                {
                    //随机样式
                    bool isBlod = rand.Next(2) == 1;
                    bool isItalic = rand.Next(3) == 1;
                    // Random.Next(4) yields 0-3, so font sizes run from 14 to 17.
                    int fontSize = rand.Next(4) + 14;
                    string fontStyle;
                    if (rand.Next(3) == 1)
                        fontStyle = "Arial";
                    else
                        fontStyle = "Verdana";
                    // A zero cast to FontStyle is Regular, and OR-ing the flags gives Bold|Italic
                    // when both are chosen.
                    FontStyle drawStyle = (isBlod ? FontStyle.Bold : 0) | (isItalic ? FontStyle.Italic : 0);
                    Font font = new Font(fontStyle, fontSize, drawStyle);
                    // Each channel is below 128, which keeps the glyphs dark against the 230 gray
                    // background and the noise, whose channels are 192 or higher.
                    Color color = Color.FromArgb(rand.Next(0x80), rand.Next(0x80), rand.Next(0x80));
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;//高质量输出文字
                    g.DrawString(Text[i].ToString(), font, new SolidBrush(color), i * 18 + 10 + rand.Next(-3, 3), rand.Next(-2, 4));
                }
            }
        }

        /// <summary>
        ///以指定的百分比，对图片进行混乱
        /// <param name="bmp"></param>
        /// <param name="percent">0-100</param>
        /// </summary>
        private void Chaos(Bitmap bmp, int percent)
        {
            Random rand = new Random();
            var iWidth = bmp.Width;
            var iHeight = bmp.Height;
            // For example, a 92x27 bitmap at 50 percent gives 92*27*50/100 = 1242 writes. Points
            // can repeat, so fewer distinct pixels may change.
            var nMaxRound = iWidth * iHeight * percent / 100;
            // The highlight color is chosen once per call, so every noise pixel in one image
            // shares it.
            var crHighLight = Color.FromArgb((rand.Next(64) + 192), (rand.Next(64) + 192), (rand.Next(64) + 192));

            for (int n = 0; n < nMaxRound; n++)
            {
                // Random.Next excludes its upper bound, so x runs from 0 to iWidth-2 and y from 0
                // to iHeight-2.
                int x = rand.Next(0, iWidth - 1);
                int y = rand.Next(0, iHeight - 1);
                bmp.SetPixel(x, y, crHighLight);
            }
        }

        /// <summary>
        ///由数字开始的数字字符
        /// </summary>
        /// <param name="count"></param>
        /// <returns></returns>
        private string GenerateNumbers(int count)
        {
            string result = string.Empty;
            using (var rng = new RNGCryptoServiceProvider())
            {
                var buffer = new byte[4];
                for (int i = 0; i < count; i++)
                {
                    rng.GetBytes(buffer);
                    // Each digit comes from four fresh random bytes read as a UInt32 and reduced
                    // mod 10. For example, 4294967295 gives 5. A count of 0 returns an empty
                    // string.
                    result += (BitConverter.ToUInt32(buffer, 0) % 10).ToString();
                }
            }
            return result;
        }
    }
}
