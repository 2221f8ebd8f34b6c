using System.Windows.Controls;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for Selector.xaml
    /// </summary>
    public partial class Selector : UserControl
    {
        /// <summary>
        /// Selector User control - the round marker that ColorBox and AlphaSlide size and place.
        /// A white ring on a black one shows on any colour, and the transparent fill lets a press
        /// on the marker land on it.
        /// </summary>
        public Selector()
        {
            InitializeComponent();
        }
    }
}
