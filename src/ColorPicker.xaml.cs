using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for ColorPicker.xaml
    /// </summary>
    public partial class ColorPicker : Window
    {
        /// <summary>
        /// Gets fired with the colour shown each time a part of the picker changes it
        /// </summary>
        public EventHandler<Color> ColorSelected;

        /// <summary>
        /// The colour the picker opened with, given to every part once the window has loaded
        /// </summary>
        private Color startColor;

        /// <summary>
        /// ColorPicker window - picks a colour live from the given starting colour
        /// </summary>
        public ColorPicker(Color color)
        {
            InitializeComponent();
            startColor = color;
            Loaded += ColorPicker_Loaded;
            tbxHex.KeyDown += TbxHex_KeyDown;
            tbxAlpha.KeyDown += TbxAlpha_KeyDown;
        }

        #region Event Functions

        /// <summary>
        /// Seeds every part with the starting colour. SetSelector reads the Selector sizes that
        /// the SizeChanged handlers set, so this waits until the window has loaded.
        /// </summary>
        private void ColorPicker_Loaded(object sender, RoutedEventArgs e)
        {
            ColorHelper.ColorToHSV(startColor, out double hue, out double saturation, out double brightness);
            sldHue.Value = hue;
            clrBox.BaseHue = hue;
            clrBox.SetSelector(saturation, brightness);
            alphaSlide.SetSelector(startColor.A);
            // Listening starts once every part is seeded, so no half-seeded colour is raised.
            clrBox.ColorUpdated += (s, args) => UpdateColor();
            alphaSlide.AlphaUpdated += (s, args) => UpdateColor();
            sldHue.ValueChanged += SldHue_ValueChanged;
            UpdateColor();
        }

        /// <summary>
        /// The hue slider sets the ColorBox's hue
        /// </summary>
        private void SldHue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            clrBox.BaseHue = e.NewValue;
            UpdateColor();
        }

        /// <summary>
        /// Enter in the hex box moves the hue slider and the ColorBox selector to that colour
        /// </summary>
        private void TbxHex_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ColorHelper.ColorToHSV(tbxHex.Text.HexToColor(), out double hue, out double saturation, out double brightness);
                // The hue goes first, so the last update raised comes from SetSelector with every
                // part set.
                sldHue.Value = hue;
                clrBox.SetSelector(saturation, brightness);
            }
        }

        /// <summary>
        /// Enter in the percent box moves the alpha selector to that alpha
        /// </summary>
        private void TbxAlpha_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                alphaSlide.SetSelector(tbxAlpha.Text.PercentAsAlpha());
            }
        }

        #endregion

        #region Run time functions

        /// <summary>
        /// Composes the colour from the hue, the ColorBox's saturation and brightness and the alpha, shows it in every part and sends it out
        /// </summary>
        private void UpdateColor()
        {
            Color color = ColorHelper.ColorFromHSV(sldHue.Value, clrBox.Value.Saturation, clrBox.Value.Brightness);
            // The alpha slide's gradient runs from the colour at full alpha, so it takes the
            // colour before the alpha is applied.
            alphaSlide.BaseColor = color;
            color.A = Convert.ToByte(alphaSlide.Value);
            tbxHex.Text = color.ColorToHex();
            tbxAlpha.Text = color.AlphaAsPercent();
            ColorSelected?.Invoke(this, color);
        }

        #endregion
    }
}
