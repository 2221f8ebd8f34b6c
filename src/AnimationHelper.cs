using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DnD_WPF
{
    /// <summary>
    /// Defines animation affects such as colour lightening or darkening
    /// </summary>
    public static class AnimationHelper
    {
        /// <summary>
        /// These offsets are added to each RGB channel. Convert.ToInt32 rounds them to 39, 59, 20
        /// and 49.
        /// </summary>
        private static int DragOffset = Convert.ToInt32(38.96);
        private static int FocusOffset = Convert.ToInt32(59.44);
        private static int HoverOffset = Convert.ToInt32(20.48);
        private static int PressOffset = Convert.ToInt32(49.2);

        public enum MouseColorAction
        {
            MouseEnter = 0,
            MouseDown = 1,
            MouseLeave = 2,
            MouseUp = 3,
            MouseDrag = 4
        }

        /// <summary>
        /// Moves the given control to a new position along its margins property over the time given in ms
        /// </summary>
        public static void MoveToMargins(Control parent, Grid target, Thickness newLocation, double timing)
        {
            // The animation finds target by Name from parent, so target must carry a Name that
            // resolves there.
            var PositionStory = new Storyboard();
            var marginAnimation = new ThicknessAnimation(newLocation, new Duration(TimeSpan.FromMilliseconds(timing)));

            PositionStory.Children.Add(marginAnimation);
            Storyboard.SetTargetProperty(marginAnimation, new PropertyPath(Control.MarginProperty));
            Storyboard.SetTargetName(marginAnimation, target.Name);
            PositionStory.Begin(parent);
        }

        /// <summary>
        /// Moves the given control to a new position along its margins property over the time given in ms
        /// </summary>
        public static void MoveToMargins(Control parent, Border target, Thickness newLocation, double timing)
        {
            var PositionStory = new Storyboard();
            var marginAnimation = new ThicknessAnimation(newLocation, new Duration(TimeSpan.FromMilliseconds(timing)));

            PositionStory.Children.Add(marginAnimation);
            Storyboard.SetTargetProperty(marginAnimation, new PropertyPath(Control.MarginProperty));
            Storyboard.SetTargetName(marginAnimation, target.Name);
            PositionStory.Begin(parent);
        }

        /// <summary>
        /// Produces the colour with the colour multipliers applied to make certain actions more visually appealing
        /// </summary>
        private static Color GetColorAfterMultiplier(MouseColorAction mouseAction, Color colorToConvert)
        {
            // Each case adds a fixed offset to R, G and B and forces alpha to 255. MouseUp uses
            // the hover offset, so a release returns to the hover shade. Example: MouseDown on
            // (100, 100, 100) gives (149, 149, 149).
            switch (mouseAction)
            {
                case MouseColorAction.MouseDown:
                    // A channel that would pass 255 with the offset stays at 255.
                    return Color.FromArgb(255, Convert.ToByte(Math.Min(colorToConvert.R + PressOffset, 255)),
                                     Convert.ToByte(Math.Min(colorToConvert.G + PressOffset, 255)), Convert.ToByte(Math.Min(colorToConvert.B + PressOffset, 255)));
                case MouseColorAction.MouseUp:
                    return Color.FromArgb(255, Convert.ToByte(Math.Min(colorToConvert.R + HoverOffset, 255)),
                                     Convert.ToByte(Math.Min(colorToConvert.G + HoverOffset, 255)), Convert.ToByte(Math.Min(colorToConvert.B + HoverOffset, 255)));
                case MouseColorAction.MouseDrag:
                    return Color.FromArgb(255, Convert.ToByte(Math.Min(colorToConvert.R + DragOffset, 255)),
                                     Convert.ToByte(Math.Min(colorToConvert.G + DragOffset, 255)), Convert.ToByte(Math.Min(colorToConvert.B + DragOffset, 255)));
                case MouseColorAction.MouseLeave:
                    // The colour is returned unchanged, including its alpha.
                    return colorToConvert;
                case MouseColorAction.MouseEnter:
                    return Color.FromArgb(255, Convert.ToByte(Math.Min(colorToConvert.R + HoverOffset, 255)),
                                     Convert.ToByte(Math.Min(colorToConvert.G + HoverOffset, 255)), Convert.ToByte(Math.Min(colorToConvert.B + HoverOffset, 255)));
                default:
                    return colorToConvert;
            }
        }

        #region Overloaded for border and shape object color animation

        /// <summary>
        /// Animates colour through using a colour animation given the bool value of the item for which the grid represents
        /// </summary>
        public static void AnimateColor(this Border border, Color baseColor, Color selectedColor, bool isSelected, MouseColorAction mouseAction)
        {
            ColorAnimation ca = new ColorAnimation();
            // From is read from the brush's current colour, so a new animation starts where the
            // visible colour is. Background must be a SolidColorBrush or the cast throws.
            ca.From = ((SolidColorBrush)border.Background).Color;
            if (isSelected)
            {
                ca.To = GetColorAfterMultiplier(mouseAction, selectedColor);
            }
            else
            {
                ca.To = GetColorAfterMultiplier(mouseAction, baseColor);
            }
            ca.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            // This animates the existing brush rather than assigning a new one, so the brush must
            // not be frozen.
            border.Background.BeginAnimation(SolidColorBrush.ColorProperty, ca);
        }

        /// <summary>
        /// Animates colour through using a colour animation
        /// </summary>
        public static void AnimateColor(this Border border, Color baseColor, MouseColorAction mouseAction)
        {
            ColorAnimation ca = new ColorAnimation();
            // Background must be a SolidColorBrush and not frozen, as in the overload above.
            ca.From = ((SolidColorBrush)border.Background).Color;
            ca.To = GetColorAfterMultiplier(mouseAction, baseColor);
            ca.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            border.Background.BeginAnimation(SolidColorBrush.ColorProperty, ca);
        }

        /// <summary>
        /// Animates colour through using a colour animation given the bool value of the item for which the grid represents
        /// </summary>
        public static void AnimateColor(this Shape shape, Color baseColor, Color selectedColor, bool isSelected, MouseColorAction mouseAction)
        {
            ColorAnimation ca = new ColorAnimation();
            // Fill must be a SolidColorBrush and not frozen for the cast and animation to work.
            ca.From = ((SolidColorBrush)shape.Fill).Color;
            if (isSelected)
            {
                ca.To = GetColorAfterMultiplier(mouseAction, selectedColor);
            }
            else
            {
                ca.To = GetColorAfterMultiplier(mouseAction, baseColor);
            }
            ca.Duration = new Duration(TimeSpan.FromSeconds(0.2));
            shape.Fill.BeginAnimation(SolidColorBrush.ColorProperty, ca);
        }
        #endregion
    }
}
