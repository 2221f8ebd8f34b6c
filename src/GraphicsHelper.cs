using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Defines text measuring functions used to fit captions and labels to their controls
    /// </summary>
    public static class GraphicsHelper
    {
        /// <summary>
        /// Returns the width and height the text takes when drawn in the TextBlock's typeface at the given font size
        /// </summary>
        public static Size MeasureString(TextBlock textBlock, string text, double fontSize)
        {
            // An empty text is measured as a space: Width leaves out trailing whitespace, so it
            // has no width but still a line's height.
            var formattedText = new FormattedText(text.Length == 0 ? " " : text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                fontSize, Brushes.Black, VisualTreeHelper.GetDpi(textBlock).PixelsPerDip);
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Sets the TextBlock's font size to the largest size, in steps of 0.1 from the minimum, at which its text still fits the bounds
        /// </summary>
        public static void ScaleText(TextBlock textBlock, Size bounds, double minFontSize, double maxFontSize)
        {
            for (double i = minFontSize; i < maxFontSize; i += 0.1)
            {
                Size size = MeasureString(textBlock, textBlock.Text, i);
                // Takes the step just before the one that overflowed; if none overflows below the
                // maximum, the font size stays as it was.
                if (size.Height >= bounds.Height || size.Width >= bounds.Width)
                {
                    textBlock.FontSize = i - 0.1;
                    break;
                }
            }
        }
    }
}
