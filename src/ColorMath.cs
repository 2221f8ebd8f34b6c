using System;
using System.Text;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Defines colour properties for use in the ColorBox - linked to the selector position
    /// </summary>
    public class ColorProperties
    {
        /// <summary>
        /// Create a new ColorProperties instance
        /// </summary>
        public ColorProperties(double brightness, double saturation)
        {
            Brightness = brightness;
            Saturation = saturation;
        }

        /// <summary>
        /// Brightness of a Colour object generated from ColorBox
        /// </summary>
        public double Brightness { get; set; }

        /// <summary>
        /// Saturation of a Colour object generated from ColorBox
        /// </summary>
        public double Saturation { get; set; }
    }

    /// <summary>
    /// Defines commonly used colour functions in WPF
    /// </summary>
    public static class ColorHelper
    {
        public static Color ColorFromTextInput(string text)
        {
            if (text.ToUpper().StartsWith("RGB(") && text.ToUpper().EndsWith(")"))
            {
                // "rgb(r, g, b)" takes three whole numbers from 0 to 255; anything else falls
                // through to transparent black.
                string[] parts = text.Substring(4, text.Length - 5).Split(',');
                if (parts.Length == 3 && byte.TryParse(parts[0], out byte r) && byte.TryParse(parts[1], out byte g) && byte.TryParse(parts[2], out byte b))
                {
                    return Color.FromRgb(r, g, b);
                }
            }


            return Color.FromArgb(0, 0, 0, 0);
        }
        /// <summary>
        /// Returns the hue, saturation and brightness of a passed in color
        /// </summary>
        public static void ColorToHSV(Color color, out double hue, out double saturation, out double brightness)
        {
            int max = Math.Max(color.R, Math.Max(color.G, color.B));
            int min = Math.Min(color.R, Math.Min(color.G, color.B));

            // Hue is in degrees from System.Drawing, and greys give 0. Example: (255, 128, 0)
            // gives hue about 30.1, saturation 1 and brightness 1.
            hue = System.Drawing.Color.FromArgb(color.R, color.G, color.B).GetHue();
            // Black has max 0, so saturation is taken as 0 rather than dividing by zero.
            saturation = (max == 0) ? 0 : 1d - (1d * min / max);
            brightness = max / 255d;
        }

        /// <summary>
        /// Returns a WPF colour from the passed in hue, saturation and brightness
        /// </summary>
        public static Color ColorFromHSV(double hue, double saturation, double brightness)
        {
            // hi is the 60-degree sector and f the position inside it. A hue of 360 wraps to
            // sector 0.
            int hi = Convert.ToInt32(Math.Floor(hue / 60)) % 6;
            double f = hue / 60 - Math.Floor(hue / 60);

            // Saturation and brightness must be in [0, 1], or Convert.ToByte throws
            // OverflowException. Alpha is always 255. Example: hue 30 with both at 1 gives hi 0, f
            // 0.5 and v4 127.5, which rounds to even 128, so the result is (255, 128, 0).
            brightness = brightness * 255;
            byte brightnessByte = Convert.ToByte(brightness);
            byte v2 = Convert.ToByte(brightness * (1 - saturation));
            byte v3 = Convert.ToByte(brightness * (1 - (f * saturation)));
            byte v4 = Convert.ToByte(brightness * (1 - ((1 - f) * saturation)));

            if (hi == 0)
                return Color.FromArgb(255, brightnessByte, v4, v2);
            else if (hi == 1)
                return Color.FromArgb(255, v3, brightnessByte, v2);
            else if (hi == 2)
                return Color.FromArgb(255, v2, brightnessByte, v4);
            else if (hi == 3)
                return Color.FromArgb(255, v2, v3, brightnessByte);
            else if (hi == 4)
                return Color.FromArgb(255, v4, v2, brightnessByte);
            else
                return Color.FromArgb(255, brightnessByte, v2, v3);
        }

        /// <summary>
        /// Create a colour from a hex code
        /// </summary>
        public static Color HexToColor(this string hexCode)
        {
            // Remove all invalid characters
            StringBuilder sb = new StringBuilder();
            // Characters outside 0-9 and A-F are dropped, so "#ff8000" becomes "FF8000". Null
            // input throws.
            string upperHexCode = hexCode.ToUpper();
            for (int i = 0; i < upperHexCode.Length; i++)
            {
                char charAt = upperHexCode[i];
                if ((charAt >= '0' && charAt <= '9') || (charAt >= 'A' && charAt <= 'F'))
                {
                    sb.Append(charAt);
                }
            }

            // Short input is padded on the left, so "F80" reads as 000F80, i.e. (0, 15, 128).
            // Beyond six digits only the first six are used, and the result is always opaque.
            hexCode = sb.ToString().PadLeft(6, '0');
            return Color.FromRgb(Convert.ToByte(hexCode.Substring(0, 2), 16),
                                Convert.ToByte(hexCode.Substring(2, 2), 16),
                                Convert.ToByte(hexCode.Substring(4, 2), 16));
        }

        /// <summary>
        /// Returns the percentage value of the current alpha value of a color
        /// </summary>
        public static string AlphaAsPercent(this Color color)
        {
            // Example: alpha 128 gives 50.196, returned as "50".
            return Convert.ToInt32(color.A / 255d * 100).ToString();
        }

        /// <summary>
        /// Returns the alpha value from a percent string
        /// </summary>
        public static int PercentAsAlpha(this string percent)
        {
            // Text that does not parse counts as 0. Example: "50" gives 127.5, which
            // Convert.ToInt32 rounds to even 128, while "150" is clamped to 255.
            int.TryParse(percent, out int perc);
            int value = Convert.ToInt32(perc / 100d * 255);
            if (value > 255)
            {
                return 255;
            }
            else if (value < 0)
            {
                return 0;
            }
            else
            {
                return value;
            }
        }

        /// <summary>
        /// Returns the hex values of the current color in the form of RRGGBB WITHOUT transparency
        /// </summary>
        public static string ColorToHex(this Color color)
        {
            // Output is uppercase with two digits per channel, no '#' and no alpha, the form
            // HexToColor reads back.
            return color.R.ToString("X2") + color.G.ToString("X2") + color.B.ToString("X2");
        }
    }
}
