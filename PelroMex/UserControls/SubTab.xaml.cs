using System.Windows.Controls;

namespace PelroMex.UserControls
{
    /// <summary>
    /// Interaction logic for SubTab.xaml
    /// </summary>
    public partial class SubTab : UserControl
    {
        public SubTab()
        {
            InitializeComponent();
        }
    }
}
