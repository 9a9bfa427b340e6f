/*
 * Derives readable text, border and shaded colors from HTML color strings, and formats Color
 * values as CSS strings. The string helpers parse with ColorTranslator.FromHtml, adjust HSLColor's
 * Luminosity, and convert back with ColorTranslator.ToHtml in lower case. TryParseHtmlColor turns
 * a failed parse into false and black instead of an exception.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace Requestor.Application.Core.Utils
{
    public static class ColorUtils
    {
        public static Color GetTextColor(Color background)
        {
            int c = 0;
            // This is weighted brightness on a 0-1 scale. Yellow (255,255,0) scores about 0.886
            // and gets dark gray (70,70,70). Blue (0,0,255) scores about 0.114 and gets white.
            if(((0.299 * background.R) + (0.587 * background.G) + (0.114 * background.B)) / 255.0 > 0.68)
            {
                c = 70;
            }
            else
            {
                c = 255;
            }
            return Color.FromArgb(c, c, c);
        }

        public static string GetTextColor(string background)
        {
            // Because FromArgb builds unnamed colors, the output is hex, either "#464646" or
            // "#ffffff".
            return ColorTranslator.ToHtml(GetTextColor(ColorTranslator.FromHtml(background))).ToLower();
        }

        public static string GetBorderColor(string background)
        {
            return GetLuminosityRatioColor(background, 0.7);
        }

        public static string GetLuminosityRatioColor(string background, double ratio)
        {
            HSLColor c = new HSLColor(ColorTranslator.FromHtml(background));
            // The luminosity is scaled by the ratio, so a ratio of 0.7 turns 0.5 into 0.35.
            c.Luminosity = ratio * c.Luminosity;
            return ColorTranslator.ToHtml(c).ToLower();
        }

        public static string GetLuminosityPlusColor(string background, double plus)
        {
            HSLColor c = new HSLColor(ColorTranslator.FromHtml(background));
            // Here the luminosity is shifted by plus rather than scaled, so a negative plus
            // darkens the color.
            c.Luminosity = plus + c.Luminosity;
            return ColorTranslator.ToHtml(c).ToLower();
        }

        public static double GetLuminosity(string background)
        {
            HSLColor c = new HSLColor(ColorTranslator.FromHtml(background));
            return c.Luminosity;
        }

        public static bool TryParseHtmlColor(string htmlColor, out Color color)
        {
            try
            {
                color = ColorTranslator.FromHtml(htmlColor);
                return true;
            }
            catch (Exception)
            {
                color = Color.Black;
                return false;
            }
        }

        public static string ToHtmlRgba(this Color color)
        {
            // Alpha is mapped to 0-1 with two decimals in invariant culture, so the separator is
            // always a dot. A=128 gives "0.50".
            return $"rgba({color.R},{color.G},{color.B},{(color.A / 255f).ToString("0.00", CultureInfo.InvariantCulture)})";
        }

        public static string ToHtmlRgb(this Color color)
        {
            return $"rgb({color.R},{color.G},{color.B})";
        }

        public static string ToHtmlHex(this Color color)
        {
            // Unlike the string helpers above, this result is not lower-cased.
            return ColorTranslator.ToHtml(color);
        }
    }
}
