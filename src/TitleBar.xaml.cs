/*
 * A user control whose Caption property reads and writes the inner TextBlock's Text directly, with
 * no separate stored value.
 */
using System.Windows;
using System.Windows.Controls;

namespace DnD_WPF
{
    /// <summary>
    /// Interaction logic for TitleBar.xaml
    /// </summary>
    public partial class TitleBar : UserControl
    {
        public TitleBar()
        {
            InitializeComponent();
        }

        [System.ComponentModel.Description("Text"), System.ComponentModel.Category("Text")]
        public string Caption { get => TextBlock.Text; set => TextBlock.Text = value; }
    }
}
