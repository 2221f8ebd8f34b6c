/*
 * Wires the window's custom buttons, scale slider and title bar to their handlers once
 * InitializeComponent has built the named elements. The launch button opens a ColorPicker seeded
 * with the FormBorder brush's color, and writes each chosen color back into that same brush. The
 * slider resizes both tab buttons in proportion to its value and slides them open. Hovering the
 * slider quick-opens both buttons, and hovering the brush button toggles the demo button's tab.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            // This must run first, because the handlers below use the named elements it creates.
            InitializeComponent();
            btnLaunch.Clicked += (s, e) =>
            {
                ColorPicker clrPicker = new ColorPicker((FormBorder.Background as SolidColorBrush).Color);
                // Changing the brush's Color repaints the border in place, without assigning a new
                // Background.
                clrPicker.ColorSelected += (s1, c) =>
                {
                    (FormBorder.Background as SolidColorBrush).Color = c;
                };
                clrPicker.Show();
            };

            btnClose.Clicked += (s, e) =>
            {
                this.Close();
            };

            btnDemo.Clicked += (s, e) =>
            {
                btnBrush.ToggleTabVisibility();
            };

            btnBrush.MouseEnter += BtnBrush_MouseEnter;
            btnBrush.MouseLeave += BtnBrush_MouseLeave;
            ScaleSlider.ValueChanged += ScaleSlider_ValueChanged;
            TitleBar.MouseDown += TitleBar_MouseDown;
            ScaleSlider.MouseEnter += ScaleSlider_MouseEnter;
            ScaleSlider.MouseLeave += ScaleSlider_MouseLeave;
        }

        private void ScaleSlider_MouseLeave(object sender, MouseEventArgs e)
        {
            btnBrush.QuickClosed();
            btnDemo.QuickClosed();
        }

        private void ScaleSlider_MouseEnter(object sender, MouseEventArgs e)
        {
            btnBrush.QuickOpen();
            btnDemo.QuickOpen();
        }

        private void ScaleSlider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Sizes scale from fixed bases of 160x80 for the brush button and 160x60 for the demo
            // button, so a slider value of 1.5 gives 240x120 and 240x90.
            btnBrush.Width = 160 * ScaleSlider.Value;
            btnBrush.Height = 80 * ScaleSlider.Value;

            btnDemo.Width = 160 * ScaleSlider.Value;
            btnDemo.Height = 60 * ScaleSlider.Value;


            btnBrush.SlideOpen();
            btnDemo.SlideOpen();
        }

        private void BtnBrush_MouseLeave(object sender, MouseEventArgs e)
        {
            // Enter and leave both toggle, so moving in and back out leaves the demo tab as it
            // was. Neither toggles while the brush tab is selected.
            if(!btnBrush.TabSelected)
                btnDemo.ToggleTabVisibility();
        }

        private void BtnBrush_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!btnBrush.TabSelected)
                btnDemo.ToggleTabVisibility();
        }

        private void btnClose_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            this.Close();
        }

        private void TitleBar_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is pressed, and MouseDown also fires for
            // other buttons, so only a left press drags.
            if (e.ChangedButton == MouseButton.Left)
                this.DragMove();
        }

        private void btnBrush_Loaded(object sender, RoutedEventArgs e)
        {
            // Starts the brush button slid closed once it has loaded.
            btnBrush.SetHandle(500);
            btnBrush.SlideClosed();
        }
    }
}
