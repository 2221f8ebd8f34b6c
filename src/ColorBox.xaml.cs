using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for ColorBox.xaml
    /// </summary>
    public partial class ColorBox : UserControl
    {
        public EventHandler ColorUpdated;
        public EventHandler<bool> GainedFocus;

        private double _BaseHue = 0;
        /// <summary>
        /// There is a single instance. Value hands out this same object, and SetSelector and
        /// MoveSelector change it in place, so a held reference sees later moves. The constructor
        /// arguments are (brightness, saturation).
        /// </summary>
        private ColorProperties _Value = new ColorProperties(0, 0);

        public ColorBox()
        {
            InitializeComponent();
            MouseDown += Box_MouseDown;
            MouseMove += Box_MouseMove;
            Selector.MouseMove += Selector_MouseMove;
            Selector.MouseDown += Selector_MouseDown;
            MouseEnter += Box_MouseEnter;
            MouseLeave += ColorBox_MouseLeave;
            MouseUp += ColorBox_MouseUp;
            SizeChanged += ColorBox_SizeChanged;
        }

        private void ColorBox_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The marker is 8% of the box width on both sides.
            Selector.Width = ActualWidth * 0.08;
            Selector.Height = ActualWidth * 0.08;
        }

        private void ColorBox_MouseUp(object sender, MouseButtonEventArgs e)
        {
            ReleaseMouseCapture();
        }

        private void ColorBox_MouseLeave(object sender, MouseEventArgs e)
        {
            
        }

        #region Properties

        /// <summary>
        /// Returns the point location of the selector
        /// </summary>
        public Point SelectorPointLocation => new Point(Convert.ToInt32(Selector.Margin.Left + Selector.Width / 2), Convert.ToInt32(Selector.Margin.Top + Selector.Height / 2));
        /// <summary>
        /// Returns the color value of the selector point
        /// </summary>
        public ColorProperties Value
        {
            get
            {
                return _Value;
            }
        }

        [System.ComponentModel.Description("Base Color"),
        System.ComponentModel.Category("Color Info")]
        /// <summary>
        /// Gets or sets the current hue value for this Color control - displayed visually with the ColorBox resource string as the default
        /// </summary>
        public double BaseHue
        {
            get { return _BaseHue; }
            set
            {
                _BaseHue = value;
                // The background is the hue at full saturation and brightness. The white mask
                // fades left to right and the black mask darkens top to bottom, which
                // GetSaturationAtSelector and GetBrightnessAtSelector read back.
                Resources["DynamicColor"] = new SolidColorBrush(ColorHelper.ColorFromHSV(value, 1, 1));
            }
        }
        #endregion

        #region Run time functions

        /// <summary>
        /// Calculate the brightness of this ColorBox via the selector point's position on the y axis
        /// </summary>
        public double GetBrightnessAtSelector()
        {
            // Example: Height 200 with the marker centre at y 50 gives 1 - 50 / 200 = 0.75. The
            // top is 1 and the bottom is 0.
            return 1 - (SelectorPointLocation.Y / Height);
        }

        /// <summary>
        /// Calculate the saturation of this ColorBox via the selector point's position on the x axis
        /// </summary>
        public double GetSaturationAtSelector()
        {
            // The left edge, under opaque white, is 0 and the right edge is 1.
            return SelectorPointLocation.X / Width;
        }

        /// <summary>
        /// Sets the selector to the correct brightness and saturation based on the passed in values, raises the ColorUpdated event.
        /// </summary>
        public void SetSelector(double saturation, double brightness)
        {
            // Example: Width and Height 200, a marker 16 wide, saturation 0.5 and brightness 0.25
            // give a margin of (92, 142), putting the marker centre at (100, 150).
            int newX = Convert.ToInt32((saturation * Width) - Selector.Width / 2);
            int newY = Convert.ToInt32(Height - (brightness * Height) - Selector.Height / 2);
            Selector.Margin = new Thickness(newX, newY, Selector.Margin.Right, Selector.Margin.Bottom);
            // Both values are set before ColorUpdated is raised, so handlers see a matching pair.
            Value.Saturation = saturation;
            Value.Brightness = brightness;
            ColorUpdated?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        #region Mouse Functions
        
        /// <summary>
        /// If the mouse has been clicked within the area of the ColorBox, move the selector
        /// </summary>
        private void Box_MouseDown(object sender, MouseEventArgs e)
        {
            // Capture keeps drags outside the box reporting positions until ColorBox_MouseUp
            // releases it.
            CaptureMouse();
            MoveSelector(e.GetPosition(this).X, e.GetPosition(this).Y);
            GainedFocus?.Invoke(this, true);
        }

        /// <summary>
        /// Mouse has entered the ColorBox area
        /// </summary>
        private void Box_MouseEnter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// If the mouse has moved while the user is holding left click, move the selector to the current mouse position
        /// </summary>
        private void Box_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                MoveSelector(e.GetPosition(this).X, e.GetPosition(this).Y);
            }
        }
        
        /// <summary>
        /// Move the selector along a plane
        /// </summary>
        private void MoveSelector(double x, double y)
        {
            // Clamped to [0, Width] and [0, Height] so saturation and brightness stay in 0 to 1.
            if (x < 0)
            {
                x = 0;
            }
            if (x >= Width)
            {
                x = Width;
            }
            if (y <= 0)
            {
                y = 0;
            }
            if (y >= Height)
            {
                y = Height;
            }

            // The margin is rounded to whole pixels, and the values read back come from the
            // rounded marker centre.
            Selector.Margin = new Thickness(Convert.ToInt32(x - Selector.Width / 2), Convert.ToInt32(y - Selector.Height / 2), Selector.Margin.Right, Selector.Margin.Bottom);
            Value.Brightness = GetBrightnessAtSelector();
            Value.Saturation = GetSaturationAtSelector();
            ColorUpdated?.Invoke(this, EventArgs.Empty);
        }

        //Mouse events for when either the ColorBox or the selector is on top - both these objects have events for mouse down, but only the parent object needs to do the work, both objects need to activate the event
        private void Selector_MouseDown(object sender, MouseEventArgs e)
        {
            OnMouseDown(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
            GainedFocus?.Invoke(this, true);
        }

        private void Selector_MouseMove(object sender, MouseEventArgs e)
        {
            OnMouseMove(new MouseButtonEventArgs(e.MouseDevice, e.Timestamp, MouseButton.Left));
        }

        #endregion
    }
}
