using System.Linq;
using System.Windows;

namespace QC_Rebar_Management
{
    /// <summary>
    /// Interaction logic for ViewSelectSheets.xaml
    /// </summary>
    public partial class ViewSelectSheets : Window
    {
        /// <summary>
        /// Lists the sheets read at start. No sheet is chosen unless OK closes the dialog.
        /// </summary>
        public ViewSelectSheets()
        {
            InitializeComponent();
            ViewTools.drawingsChecked = null;
            DataContext = TeklaTools.DrawingsModel;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            ViewTools.drawingsChecked = TeklaTools.DrawingsModel.Where(sheet => sheet.IsChecked == true).Select(sheet => sheet.drawing).ToList();
            Close();
        }
    }
}
