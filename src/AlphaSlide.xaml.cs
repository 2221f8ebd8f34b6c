using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for AlphaSlide.xaml
    /// </summary>
    public partial class AlphaSlide : UserControl
    {
        /// <summary>
        /// If the mouse clicks an object within this AlphaSlide, 
        /// the bool value for this event will be true (because the alpha slider cares on if it has been clicked)
        /// </summary>
        public EventHandler<bool> GainedFocus;

        /// <summary>
        /// When the _Value property for AlphaSlide changes, this event will fire.
        /// </summary>
        public EventHandler AlphaUpdated;

        /// <summary>
        /// Handlers go on both the control and its Selector, so a press or drag that lands on the
        /// marker still moves it.
        /// </summary>
        public AlphaSlide()
        {
            InitializeComponent();
            MouseDown += AlphaSlide_MouseDown;
            MouseMove += AlphaSlide_MouseMove;
            Selector.MouseMove += Selector_MouseMove;
            Selector.MouseDown += Selector_MouseDown;
            MouseEnter += AlphaSlide_MouseEnter;
            MouseUp += AlphaSlide_MouseUp;
            SizeChanged += AlphaSlide_SizeChanged;
        }

        #region Event Functions

        /// <summary>
        /// Everytime Alpha Slide is resized, make the selector 80% of its width, circle and atop
        /// </summary>
        private void AlphaSlide_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The height is also taken from the width, so the marker keeps equal sides and a
            // change in height alone does not resize it.
            Selector.Width = ActualWidth * 0.8;
            Selector.Height = ActualWidth * 0.8;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns Y position of the Alpha Slide Selector point
        /// </summary>
        public int SelectorPointLocation => Convert.ToInt32(Selector.Margin.Top + Selector.Height / 2);

        private double _Value;
        /// <summary>
        /// Returns the Alpha value selected
        /// </summary>
        public double Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
                // This is raised on every assignment, even when the value is unchanged, so
                // listeners are notified on each drag step.
                AlphaUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        private Color _BaseColor;
        /// <summary>
        /// Sets the Base color for the Alpha Slide - uses a gradient to get from 0 alpha colour to the current color
        /// </summary>
        public Color BaseColor
        {
            get { return _BaseColor; }
            set
            {
                _BaseColor = value;
                // The gradient runs top to bottom, from the colour at full alpha to the same RGB
                // at alpha 0. This matches GetAlphaAtSelector, where the top is 255 and the bottom
                // is 0.
                var gradBrush = new LinearGradientBrush(value, Color.FromArgb(0, value.R, value.G, value.B), new Point(0.5, 0), new Point(0.5, 1));
                Resources["DynamicColor"] = gradBrush;
            }
        }
        #endregion

        #region Run time functions

        /// <summary>
        /// Calculates the alpha value by looking at the Selectors Y Position and multiplying by 255 (the max alpha value)
        /// </summary>
        public double GetAlphaAtSelector()
        {
            // Example: Height 200 with the marker centre at 50 gives 255 - 0.25 * 255 = 191.25.
            // The centre is rounded to a whole pixel first.
            return 255 - (SelectorPointLocation / Height) * 255;
        }

        /// <summary>
        /// Sets the Slector Y Position by using the provided alpha value - inverse of GetAlphaAtSelector
        /// </summary>
        public void SetSelector(double alpha)
        {
            // This places the marker centre, not its top edge, at the alpha's position. Alpha 255
            // puts the centre at 0, so the top margin is minus half the marker height.
            Selector.Margin = new Thickness(Selector.Margin.Left, ((255 - alpha) / 255 * Height) - Selector.Height / 2, Selector.Margin.Right, Selector.Margin.Bottom);
            // Value takes the exact alpha passed in. It can differ slightly from
            // GetAlphaAtSelector, which reads back a rounded pixel position.
            Value = alpha;
        }

        #endregion

        #region Mouse Events

        /// <summary>
        /// Mouse has entered the alpha slider area
        /// </summary>
        private void AlphaSlide_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Mouse down anywhere in the alpha slider - moves selector
        /// </summary>
        private void AlphaSlide_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture keeps MouseMove arriving while the pointer is dragged outside the control,
            // until MouseUp releases it.
            CaptureMouse();
            MoveSelector(e.GetPosition(this).Y);
            GainedFocus?.Invoke(this, true);
        }

        /// <summary>
        /// Mouse has moved anywhere in the alpha slider area. Move selector if left button is pressed
        /// </summary>
        private void AlphaSlide_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MoveSelector(e.GetPosition(this).Y);
            }
        }
        /// <summary>
        /// Release the mouse from the alpha slider area
        /// </summary>
        private void AlphaSlide_MouseUp(object sender, MouseEventArgs e)
        {
            ReleaseMouseCapture();
        }

        /// <summary>
        /// Move the selector along the y axis and update the alpha value
        /// </summary>
        private void MoveSelector(double y)
        {
            // Clamped to [0, Height] so the alpha stays within 0 to 255.
            if (y < 0)
            {
                y = 0;
            }
            else if (y >= Height)
            {
                y = Height;
            }

            // The margin is rounded to whole pixels, so alpha from dragging moves in steps of
            // about 255 / Height.
            Selector.Margin = new Thickness(Selector.Margin.Left, Convert.ToInt32(y - Selector.Height / 2), Selector.Margin.Right, Selector.Margin.Bottom);
            Value = GetAlphaAtSelector();
        }

        /// <summary>
        /// If the mouse down was from clicking the selector
        /// </summary>
        private void Selector_MouseDown(object sender, MouseEventArgs e)
        {
            // Ensure the selector simulates the other parent's mouse down event by not sending the selector's values through.
            OnMouseDown(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
            GainedFocus?.Invoke(this, true);
        }

        /// <summary>
        /// If the mouse moved with the selector
        /// </summary>
        private void Selector_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left)); // Pass up and keeps the evemt even if it's over the selector
        }

        #endregion
    }
}
