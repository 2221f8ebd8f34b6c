/*
 * Provides a side tab whose panel slides open when the pointer enters btnSlider and slides closed
 * when it leaves, unless the tab has been selected by a click. A click on MainTabArea toggles
 * TabSelected, replays the colour animation for the new state and raises Clicked. Colour and
 * margin animations are all delegated to AnimationHelper, with 200 for the normal slides and 10
 * for the Quick variants. Each size change reshapes the tab corners and refits the caption font to
 * the new bounds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for TabSlide.xaml
    /// </summary>
    public partial class TabSlide : UserControl
    {
        /// <summary>
        /// Raised only from MainTabArea_MouseUp, with MainTabArea as sender and the
        /// MouseButtonEventArgs as e.
        /// </summary>
        public EventHandler Clicked;
        /// <summary>
        /// Set by MouseDown and cleared on every MouseUp, so a release only counts as a click when
        /// the press landed on the same element.
        /// </summary>
        object clickedObject;
        public TabSlide()
        {
            InitializeComponent();
            btnSlider.MouseEnter += BtnSlider_MouseEnter;
            btnSlider.MouseLeave += BtnSlider_MouseLeave;
            MainTabArea.MouseDown += MainTabArea_MouseDown;
            MainTabArea.MouseUp += MainTabArea_MouseUp;
            btnSlider.SizeChanged += BtnSlider_SizeChanged;
            btnSlider.Loaded += BtnSlider_Loaded;
        }

        private void BtnSlider_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts closed; by Loaded, btnSlider.ActualWidth is known, so the closing margin has
            // a real width.
            SlideClosed();
        }

        private void BtnSlider_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // A radius of half the height turns the right end into a semicircle.
            MainTabArea.CornerRadius = new CornerRadius(0, MainTabArea.ActualHeight / 2, MainTabArea.ActualHeight / 2, 0);
            Size size = Size.Empty;
            // Grows the font from 5 in steps of 0.1 until the caption reaches the height less 4 or
            // 60% of the width beyond MainTab. For example, with btnSlider 200 wide and MainTab
            // 50, the width limit is 0.6 × 150 = 90. If no size below 50 hits a limit, the font
            // size is left as it was.
            for (double i = 5; i < 50; i += 0.1)
            {
                size = GraphicsHelper.MeasureString(Caption, Caption.Text, i);
                if (size.Height >= btnSlider.ActualHeight - 4 || size.Width >= (btnSlider.ActualWidth - MainTab.ActualWidth - (btnSlider.ActualWidth - MainTab.ActualWidth) * 0.4))
                {
                    // Steps back to the last size that was still inside the limits.
                    Caption.FontSize = i - 0.1;
                    break;
                }
            }
        }

        public System.Windows.Media.Geometry PathData
        {
            get { return TabImage.Data; }
            set { TabImage.Data = value; }
        }

        private Color _BaseColor = Color.FromArgb(255, 75, 75, 75);
        [System.ComponentModel.Description("Base Color"), System.ComponentModel.Category("Data")]
        public Color BaseColor { get => _BaseColor; set => _BaseColor = value; }

        private Color _SelectedColor = Color.FromArgb(255, 95, 0, 0);
        [System.ComponentModel.Description("Selected Color"), System.ComponentModel.Category("Data")]
        public Color SelectedColor { get => _SelectedColor; set => _SelectedColor = value; }

        private bool _TabSelected;
        public bool TabSelected { get => _TabSelected; set => _TabSelected = value; }
        public bool IsExpanded = false;


        private void BtnSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            // A selected tab stays open after the pointer leaves.
            if (!TabSelected)
            {
                SlideClosed();
            }
        }

        #region Slide Methods
        public void SlideClosed()
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseLeave);
            // A right margin equal to btnSlider's width is the closed position; 0 is open.
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, this.btnSlider.ActualWidth, 0), 200);
            IsExpanded = false;
        }
        public void SlideOpen()
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseEnter);
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, 0, 0), 200);
            IsExpanded = true;
        }
        private void MainTabArea_MouseUp(object sender, MouseButtonEventArgs e)
        {


            // When no press was recorded, clickedObject is null and Equals returns false, so the
            // tab is not toggled.
            if (sender.Equals(clickedObject))
            {
                TabSelected = !TabSelected;
                AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseUp);
                Clicked?.Invoke(sender, e);
            }
            clickedObject = null;
        }
        /// <summary>
        /// Unlike SlideClosed and SlideOpen, the Quick variants skip the colour animation and move
        /// with a duration of 10 instead of 200.
        /// </summary>
        public void QuickClosed()
        {
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, this.btnSlider.ActualWidth, 0), 10);
            IsExpanded = false;
        }
        public void QuickOpen()
        {
            AnimationHelper.MoveToMargins(this, SlidePanel, new Thickness(0, 0, 0, 0), 10);
            IsExpanded = true;
        }
        public bool IsHidden { get; private set; } = false;
        public void ToggleTabVisibility()
        {
            if (IsHidden)
            {
                AnimationHelper.MoveToMargins(this, MainTabArea, new Thickness(0, 0, 0, 0), 200);
            }
            else
            {
                // Shifts MainTabArea by MainTab's width plus 10.
                AnimationHelper.MoveToMargins(this, MainTabArea, new Thickness(0, 0, MainTab.ActualWidth + 10, 0), 200);
            }
            IsHidden = !IsHidden;
        }
        #endregion

        private void MainTabArea_MouseDown(object sender, MouseButtonEventArgs e)
        {
            AnimationHelper.AnimateColor(MainTabArea, BaseColor, SelectedColor, TabSelected, AnimationHelper.MouseColorAction.MouseDown);
            clickedObject = sender;
        }

        private void BtnSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            SlideOpen();
        }
    }
}
