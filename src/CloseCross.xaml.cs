using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for CloseCross.xaml
    /// </summary>
    public partial class CloseCross : UserControl
    {
        /// <summary>
        /// This is the element that received the last MouseDown. Clicked fires only when the
        /// release happens on that same element, and it is cleared after every release and when the
        /// pointer leaves.
        /// </summary>
        private object clickedObject;
        /// <summary>
        /// Gets fired when the close cross gets clicked
        /// </summary>
        public EventHandler Clicked;
        /// <summary>
        /// Default red close cross bitmap
        /// </summary>
        private BitmapImage Base;
        /// <summary>
        /// Hovered red close cross bitmap
        /// </summary>
        private BitmapImage Hover;
        /// <summary>
        /// Pressed red close cross bitmap
        /// </summary>
        private BitmapImage Pressed;

        /// <summary>
        /// CloseCross User control - a simple red and white cross - [X]
        /// </summary>
        public CloseCross()
        {
            InitializeComponent();
            CrossImage.MouseDown += CrossImage_MouseDown;
            CrossImage.MouseUp += CrossImage_MouseUp;
            CrossImage.MouseEnter += CrossImage_MouseEnter; 
            CrossImage.MouseLeave += CrossImage_MouseLeave;
            SetImages();
        }

        /// <summary>
        /// Setup the current bitmap variables with thier respective URI's
        /// </summary>
        private void SetImages()
        {
            // Each image is loaded once here and swapped by reference on each mouse event.
            Base = new BitmapImage(new Uri(@"Resources/Cross_Red.png", UriKind.Relative));
            Hover = new BitmapImage(new Uri(@"Resources/Cross_Red_Hovered.png", UriKind.Relative));
            Pressed = new BitmapImage(new Uri(@"Resources/Cross_Red_Pressed.png", UriKind.Relative));
        }

        /// <summary>
        /// Mouse left image, change to default image
        /// </summary>
        private void CrossImage_MouseLeave(object sender, MouseEventArgs e)
        {
            CrossImage.Source = Base;
            clickedObject = null;
        }

        /// <summary>
        /// Mouse entered image, change to hover image
        /// </summary>
        private void CrossImage_MouseEnter(object sender, MouseEventArgs e)
        {
            CrossImage.Source = Hover;
        }

        /// <summary>
        /// Mouse has been released, change image to hover image, send out clicked event if the correct object was clicked
        /// </summary>
        private void CrossImage_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // On release the pointer is still over the image, so the hover image is shown rather
            // than the base one.
            CrossImage.Source = Hover;
            if (sender.Equals(clickedObject))
            {
                Clicked?.Invoke(sender, e);
            }
            // Cleared so the next release fires Clicked only after a new press on the image.
            clickedObject = null;
        }

        /// <summary>
        /// Mouse has been clicked, change to pressed image
        /// </summary>
        private void CrossImage_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickedObject = sender;
            CrossImage.Source = Pressed;
        }
    }
}
