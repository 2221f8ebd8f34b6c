/*
 * Provides a side tab holding two toggleable brush shapes, square and circle, and a brush-size
 * slider that runs from 0 to 1000. Entering btnSlider opens SlidePanel and SliderHolder together
 * and hides the size label on the tab; leaving closes them again unless TabSelected is set. The
 * slider value lives in BrushSizeOnSlider.Text: SetHandle writes it, and the mouse wheel and
 * resize handlers read it back. A press on the slider area captures the mouse, and each position
 * goes through MoveHandle into SetHandle. The tab and both shapes share clickedObject to recognise
 * a press and release on the same element.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for TabSlide_Brush.xaml
    /// </summary>
    public partial class TabSlide_Brush : UserControl
    {
        public EventHandler Clicked;


        /// <summary>
        /// These flags pick which colour AnimateColor settles on for each element; they are flipped
        /// by the matching click handlers.
        /// </summary>
        private bool _CircleSelected;
        private bool _SquareSelected;
        private bool _TabSelected;

        public bool IsExpanded = false;

        /// <summary>
        /// Flipped only by ToggleTabVisibility.
        /// </summary>
        public bool IsHidden = false;
        public TabSlide_Brush()
        {
            InitializeComponent();
            btnSlider.MouseEnter += BtnSlider_MouseEnter;
            btnSlider.MouseLeave += BtnSlider_MouseLeave;
            SquareBrush.MouseEnter += SquareBrush_MouseEnter;
            SquareBrush.MouseLeave += SquareBrush_MouseLeave;
            SquareBrush.MouseLeftButtonDown += SquareBrush_MouseLeftButtonDown;
            SquareBrush.MouseLeftButtonUp += SquareBrush_MouseLeftButtonUp;

            CircleBrush.MouseEnter += CircleBrush_MouseEnter;
            CircleBrush.MouseLeave += CircleBrush_MouseLeave;
            CircleBrush.MouseLeftButtonDown += CircleBrush_MouseLeftButtonDown;
            CircleBrush.MouseLeftButtonUp += CircleBrush_MouseLeftButtonUp;

            SliderHolder.MouseDown += SliderHolder_MouseDown;
            SliderHolder.MouseUp += SliderHolder_MouseUp;
            SliderHolder.MouseMove += SliderHolder_MouseMove;

            btnSlider.MouseWheel += btnSlider_MouseWheel;
            btnSlider.SizeChanged += BtnSlider_SizeChanged;
            btnSlider.Loaded += BtnSlider_Loaded;

            MainTab.MouseDown += MainTab_MouseDown;
            MainTab.MouseUp += MainTab_MouseUp;
            MainTab.MouseLeave += MainTab_MouseLeave;
        }

        /// <summary>
        /// Shared by the tab and both brush shapes; a click counts only when press and release land
        /// on the same element without the pointer leaving it in between.
        /// </summary>
        private object clickedObject;
        private void MainTab_MouseUp(object sender, MouseButtonEventArgs e)
        {

            // Reference equality; a release that follows no recorded press finds null and does not
            // toggle the tab.
            if (sender == clickedObject)
            {
                TabSelected = !TabSelected;
                AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseUp);
            }
            clickedObject = null;
        }

        private void MainTab_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the tab while the button is down cancels the pending click.
            clickedObject = null;
        }

        private void MainTab_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseDown);
            clickedObject = sender;
        }

        private Color _BaseColor = Color.FromArgb(255, 75, 75, 75);
        [System.ComponentModel.Description("Base Color"), System.ComponentModel.Category("Data")]
        public Color BaseColor { get => _BaseColor; set => _BaseColor = value; }
        public bool CircleSelected { get => _CircleSelected; set => _CircleSelected = value; }

        private Color _SelectedColor = Color.FromArgb(255, 95, 0, 0);
        [System.ComponentModel.Description("Selected Color"), System.ComponentModel.Category("Data")]
        public Color SelectedColor { get => _SelectedColor; set => _SelectedColor = value; }

        /// <summary>
        /// Measured from the bar's left edge to the handle's centre, which SetHandle places 3% of
        /// the bar width right of the handle's left margin.
        /// </summary>
        public int SliderHandleLocation => Convert.ToInt32(SliderHandle.Margin.Left - HandleBar.Margin.Left + HandleBar.ActualWidth * 0.03);
        public bool SquareSelected { get => _SquareSelected; set => _SquareSelected = value; }
        public bool TabSelected { get => _TabSelected; set => _TabSelected = value; }
        public double GetValueAtHandle()
        {
            // Maps the handle position back to 0–1000; for example, a location of 100 on a bar 200
            // wide gives 500. With a width of 0, the double division yields Infinity or NaN rather
            // than throwing.
            return SliderHandleLocation / HandleBar.ActualWidth * 1000;
        }
        public void QuickClosed()
        {
            AnimationHelper.MoveToMargins(this, SliderHolder, new Thickness(0, 0, btnSlider.ActualWidth, 0), 10);
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, btnSlider.ActualWidth, 0), 10);
            // Shows the on-tab size label only while closed, so exactly one size readout is
            // visible at a time.
            BrushSizeOnTabHolder.Visibility = Visibility.Visible;
            IsExpanded = false;
        }
        public void QuickOpen()
        {
            BrushSizeOnTabHolder.Visibility = Visibility.Hidden;
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, 0, 0), 10);
            AnimationHelper.MoveToMargins(this, SliderHolder, new Thickness(0, 0, 0, 0), 10);
            IsExpanded = true;
        }
        public void SetHandle(double value)
        {
            // With the bar 200 wide and a value of 500: barMovement is 100 and the offset is 6.
            // The left margin becomes the bar's left margin + 94 and the right margin the bar's
            // right margin + 94. That leaves a handle 12 wide, 6% of the bar, centred at 100. The
            // top and bottom margins are each 20% of SliderHolder's height.
            var barMovement = (value / 1000) * HandleBar.ActualWidth;
            var handleWidthOffset = HandleBar.ActualWidth * 0.03;
            SliderHandle.Margin = new System.Windows.Thickness(HandleBar.Margin.Left + barMovement - handleWidthOffset, SliderHolder.ActualHeight * 0.2, HandleBar.Margin.Right + (HandleBar.ActualWidth - barMovement) - handleWidthOffset, SliderHolder.ActualHeight * 0.2);
            // Convert.ToInt32 rounds to the nearest integer, with ties to even, so later reads of
            // this text resume from the rounded value.
            BrushSizeOnSlider.Text = Convert.ToInt32(value).ToString();
            BrushSizeOnTab.Text = BrushSizeOnSlider.Text;
        }
        public void SlideClosed()
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseLeave);
            AnimationHelper.MoveToMargins(this, SliderHolder, new Thickness(0, 0, this.btnSlider.ActualWidth, 0), 200);
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, this.btnSlider.ActualWidth, 0), 200);
            BrushSizeOnTabHolder.Visibility = Visibility.Visible;
            IsExpanded = false;
        }
        public void SlideOpen()
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseEnter);
            BrushSizeOnTabHolder.Visibility = Visibility.Hidden;
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, 0, 0), 200);
            AnimationHelper.MoveToMargins(this, SliderHolder, new Thickness(0, 0, 0, 0), 200);
            IsExpanded = true;
        }
        public void ToggleTabVisibility()
        {
            if (IsHidden)
            {
                AnimationHelper.MoveToMargins(this, MainTabArea, new Thickness(0, 0, 0, 0), 300);
                AnimationHelper.MoveToMargins(this, BrushSizeOnTabHolder, new Thickness(4, 0, 0, 0), 300);
            }
            else
            {
                AnimationHelper.MoveToMargins(this, MainTabArea, new Thickness(0, 0, MainTab.ActualWidth + 10, 0), 300);
                AnimationHelper.MoveToMargins(this, BrushSizeOnTabHolder, new Thickness(0, 0, MainTab.ActualWidth + 10, 0), 300);
            }
            IsHidden = !IsHidden;
        }
        private void BtnSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts at the midpoint, 500, and closes without a colour animation.
            SetHandle(500);
            QuickClosed();
        }

        #region Control Behavior
        private void BtnSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            SlideOpen();
        }
        private void BtnSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!TabSelected)
            {
                SlideClosed();
            }
        }

        private void btnSlider_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            var existingValue = Convert.ToDouble(BrushSizeOnSlider.Text);
            Console.WriteLine(e.Delta);
            // Each wheel event moves the value by exactly 1, whatever the size of Delta. The
            // guards keep the result within 0 to 1000.
            if(e.Delta >0)
            {
                if(existingValue < 1000)
                {
                    SetHandle(existingValue + 1);
                    BrushSizeOnSlider.Text = (existingValue + 1).ToString();
                }
            }
            else
            {
                if(existingValue > 0)
                {
                    SetHandle(existingValue - 1);
                    BrushSizeOnSlider.Text = (existingValue - 1).ToString();
                }
            }
        }

        private void BtnSlider_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            MainTabArea.CornerRadius = new CornerRadius(0, MainTabArea.ActualHeight / 2, MainTabArea.ActualHeight / 2, 0);
            // Fit box for the labels: the holder shrunk by 4 in width and 2 in height, clamped at
            // zero. The same box is used for both labels.
            var size = new Size(Math.Max(0, BrushSizeOnTabHolder.ActualWidth - 4), Math.Max(0, BrushSizeOnTabHolder.ActualHeight - 2));
            GraphicsHelper.ScaleText(BrushSizeOnTab, size, 5, 50);
            // The top and bottom margins of half SliderHolder's height reduce the bar to a line.
            // The left margin reads the slider border's corner radius as it was before this pass,
            // because that radius is recomputed two lines below.
            HandleBar.Margin = new Thickness(BrushSizeOnSliderBorder.CornerRadius.BottomRight, SliderHolder.ActualHeight / 2, BrushSizeOnTabHolder.ActualWidth, SliderHolder.ActualHeight / 2);
            GraphicsHelper.ScaleText(BrushSizeOnSlider, size, 5, 50);
            SquareBrush.Margin = new Thickness(SlidePanel.ActualHeight * 0.1);
            CircleBrush.Margin = new Thickness(SlidePanel.ActualHeight * 0.1);
            BrushSizeOnTabBorder.CornerRadius = new CornerRadius(0, 0, BrushSizeOnTabBorder.ActualHeight * 0.35, BrushSizeOnTabBorder.ActualHeight * 0.35);
            BrushSizeOnSliderBorder.CornerRadius = new CornerRadius(0, 0, BrushSizeOnSliderBorder.ActualHeight * 0.35, BrushSizeOnSliderBorder.ActualHeight * 0.35);
            // Re-places the handle for the new bar width, keeping the current value.
            SetHandle(Convert.ToDouble(BrushSizeOnSlider.Text));
        }


        #region Circle Brush
        private void CircleBrush_MouseEnter(object sender, MouseEventArgs e)
        {
            DoMouseEnter(sender, CircleSelected, e);
        }
        private void CircleBrush_MouseLeave(object sender, MouseEventArgs e)
        {
            DoMouseLeave(sender, CircleSelected, e);
        }
        private void CircleBrush_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DoMouseDown(sender, CircleSelected, e);
        }
        private void CircleBrush_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The state is toggled before DoMouseUp, so the colour animation runs for the new
            // state.
            if (sender.Equals(clickedObject))
            {
                CircleSelected = !CircleSelected;
                DoMouseUp(sender, CircleSelected, e);
            }
        }

        /// <summary>
        /// sender must be a Shape, or the cast in these helpers throws InvalidCastException.
        /// </summary>
        private void DoMouseDown(object sender, bool Selected, MouseButtonEventArgs e)
        {
            clickedObject = sender;
            AnimationHelper.AnimateColor((Shape)sender, BaseColor, SelectedColor, Selected, AnimationHelper.MouseColorAction.MouseDown);
        }
        private void DoMouseEnter(object sender, bool Selected, MouseEventArgs e)
        {
            AnimationHelper.AnimateColor((Shape)sender, BaseColor, SelectedColor, Selected, AnimationHelper.MouseColorAction.MouseEnter);
        }
        private void DoMouseLeave(object sender, bool Selected, MouseEventArgs e)
        {
            AnimationHelper.AnimateColor((Shape)sender, BaseColor, SelectedColor, Selected, AnimationHelper.MouseColorAction.MouseLeave);
            // Leaving a shape while the button is down cancels its pending click.
            clickedObject = null;
        }
        private void DoMouseUp(object sender, bool Selected, MouseButtonEventArgs e)
        {
            if (sender.Equals(clickedObject))
            {
                AnimationHelper.AnimateColor((Shape)sender, BaseColor, SelectedColor, Selected, AnimationHelper.MouseColorAction.MouseUp);
            }
            clickedObject = null;
        }
        #endregion
        private void MoveHandle(double x)
        {
            // Clamps x to the bar, so the value stays in 0–1000. On a bar 200 wide, x = 250
            // becomes 200, giving 1000, and x = 50 gives 250.
            if(x < 0)
            {
                x = 0;
            }
            else if (x >= HandleBar.ActualWidth)
            {
                x = HandleBar.ActualWidth;
            }
            // Before layout the width is 0; the handle is then set to 0 instead of dividing by
            // zero.
            if (HandleBar.ActualWidth == 0)
            {
                SetHandle(0);
            }
            else
            {
                double val = x / HandleBar.ActualWidth * 1000;
                SetHandle(val);
            }
        }
        private void SliderHolder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Capturing the mouse keeps MouseMove and MouseUp coming to SliderHolder while a drag
            // leaves its bounds. Any button starts the capture, but only a held left button moves
            // the handle afterwards.
            SliderHolder.CaptureMouse();
            MoveHandle(e.GetPosition(HandleBar).X);
        }
        private void SliderHolder_MouseMove(object sender, MouseEventArgs e)
        {
            if(e.LeftButton == MouseButtonState.Pressed)
            {
                MoveHandle(e.GetPosition(HandleBar).X);
            }
        }
        private void SliderHolder_MouseUp(object sender, MouseButtonEventArgs e)
        {
            SliderHolder.ReleaseMouseCapture();
        }
        private void SquareBrush_MouseEnter(object sender, MouseEventArgs e)
        {
            DoMouseEnter(sender, SquareSelected, e);
        }
        private void SquareBrush_MouseLeave(object sender, MouseEventArgs e)
        {
            DoMouseLeave(sender, SquareSelected, e);
        }
        private void SquareBrush_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DoMouseDown(sender, SquareSelected, e);
        }
        private void SquareBrush_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender.Equals(clickedObject))
            {
                SquareSelected = !SquareSelected;
                DoMouseUp(sender, SquareSelected, e);
            }
        }
        #endregion
    }
}
