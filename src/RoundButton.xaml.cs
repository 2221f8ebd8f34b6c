using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for RoundButton.xaml
    /// </summary>
    public partial class RoundButton : UserControl
    {
        /// <summary>
        /// This is the element that received the last MouseDown. Clicked fires only when the
        /// release happens on that same element, and it is cleared after every release and when the
        /// pointer leaves.
        /// </summary>
        private object clickedObject;
        /// <summary>
        /// Gets fired when the round button gets clicked
        /// </summary>
        public EventHandler Clicked;

        /// <summary>
        /// The circle's resting colour, the one its Fill starts with
        /// </summary>
        private readonly Color BaseColor = Color.FromArgb(255, 75, 75, 75);

        /// <summary>
        /// RoundButton User control - a plain circle that lightens when hovered and pressed
        /// </summary>
        public RoundButton()
        {
            InitializeComponent();
            Circle.MouseDown += Circle_MouseDown;
            Circle.MouseUp += Circle_MouseUp;
            Circle.MouseEnter += Circle_MouseEnter;
            Circle.MouseLeave += Circle_MouseLeave;
        }

        #region Mouse Events

        /// <summary>
        /// Mouse entered the circle, change to the hover colour
        /// </summary>
        private void Circle_MouseEnter(object sender, MouseEventArgs e)
        {
            Circle.AnimateColor(BaseColor, BaseColor, false, AnimationHelper.MouseColorAction.MouseEnter);
        }

        /// <summary>
        /// Mouse left the circle, change back to the base colour
        /// </summary>
        private void Circle_MouseLeave(object sender, MouseEventArgs e)
        {
            Circle.AnimateColor(BaseColor, BaseColor, false, AnimationHelper.MouseColorAction.MouseLeave);
            clickedObject = null;
        }

        /// <summary>
        /// Mouse has been clicked, change to the pressed colour
        /// </summary>
        private void Circle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            clickedObject = sender;
            Circle.AnimateColor(BaseColor, BaseColor, false, AnimationHelper.MouseColorAction.MouseDown);
        }

        /// <summary>
        /// Mouse has been released, change to the hover colour, send out clicked event if the correct object was clicked
        /// </summary>
        private void Circle_MouseUp(object sender, MouseButtonEventArgs e)
        {
            Circle.AnimateColor(BaseColor, BaseColor, false, AnimationHelper.MouseColorAction.MouseUp);
            if (sender.Equals(clickedObject))
            {
                Clicked?.Invoke(sender, e);
            }
            clickedObject = null;
        }

        #endregion
    }
}
