/*
 * Holds a colour as hue, saturation and luminosity on a 0 to 1 scale. It is built from a Color and
 * converted back to one implicitly. Only luminosity can be changed after construction.
 */
using System;
using System.Drawing;

namespace Requestor.Application.Core.Utils
{
    /// <summary>
    /// A colour as hue, saturation and luminosity (each 0 to 1), convertible to and from Color.
    /// Luminosity set outside 0 to 1 is clamped.
    /// </summary>
    public class HSLColor
    {
        private double _hue;
        private double _saturation;
        private double _luminosity;

        public double Luminosity
        {
            get { return _luminosity; }
            set { _luminosity = Clamp(value); }
        }

        public HSLColor(Color color)
        {
            // GetHue gives degrees from 0 to 360, and GetBrightness gives the HSL lightness, (max
            // + min) / 2 of the channels.
            _hue = color.GetHue() / 360.0;
            _saturation = color.GetSaturation();
            _luminosity = color.GetBrightness();
        }

        private static double Clamp(double value)
        {
            return value < 0 ? 0 : (value > 1 ? 1 : value);
        }

        public static implicit operator Color(HSLColor hsl)
        {
            double r = hsl._luminosity, g = hsl._luminosity, b = hsl._luminosity;
            if (hsl._saturation > 0)
            {
                // Pure red (hue 0, saturation 1, luminosity 0.5) gives q = 1 and p = 0. Red uses t
                // = 1/3 and gets q = 1. Green uses t = 0 and gets 0. Blue's t = -1/3 wraps to 2/3
                // and gets p = 0, so the result is back to 255, 0, 0.
                double q = hsl._luminosity < 0.5 ? hsl._luminosity * (1 + hsl._saturation) : hsl._luminosity + hsl._saturation - hsl._luminosity * hsl._saturation;
                double p = 2 * hsl._luminosity - q;
                r = HueToRgb(p, q, hsl._hue + 1.0 / 3);
                g = HueToRgb(p, q, hsl._hue);
                b = HueToRgb(p, q, hsl._hue - 1.0 / 3);
            }
            return Color.FromArgb((int)Math.Round(r * 255), (int)Math.Round(g * 255), (int)Math.Round(b * 255));
        }

        private static double HueToRgb(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            if (t < 1.0 / 6) return p + (q - p) * 6 * t;
            if (t < 1.0 / 2) return q;
            if (t < 2.0 / 3) return p + (q - p) * (2.0 / 3 - t) * 6;
            return p;
        }
    }
}
