/*
 * Main tool window. It shows the open model's name, lets the user pick a selection option, fills a
 * Syncfusion grid with QCRebar rows, and mirrors the grid selection into the model. Its handlers
 * write the option, the check-box flags and the selected rows into the static ViewTools fields
 * that TeklaTools reads. The window collapses to a 100-unit strip while the user picks in the
 * model, and double-clicking the title toggles it. Closing the window clears any temporary
 * colouring left in the model.
 */
using QCLibraryTekla;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using WpfStyleableWindow.StyleableWindow;

namespace QC_Rebar_Management
{
    /// <summary>
    /// Interaction logic for ViewMain.xaml
    /// </summary>
    public partial class ViewMain : Window
    {
        /// <summary>
        /// These fields are static, so the stored height and the collapsed flag are shared by every
        /// instance; the constructor resets them.
        /// </summary>
        static double ThisHeigth = 0;
        static bool IsMinimize = false;
        static bool IsHiddenColumns = false;

        public string projectVersion = CommonAssemblyInfo.Number;

        public ViewMain()
        {
            Syncfusion.Licensing.SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");
            InitializeComponent();
            // The height set in XAML is captured once here and restored whenever the window
            // expands.
            ThisHeigth = this.Height;
            IsMinimize = false;
            IsHiddenColumns = false;

            //Validate if model is conect
            if (TeklaTools.IsModelConnected())
            {
                // The status label changes only when a model is open; otherwise it keeps its XAML
                // content.
                lblStatus.Content = TeklaTools.MyModel.GetInfo().ModelName;
                lblStatus.Foreground = Brushes.Gray;
                lblStatus.FontSize = 10;
            }
        }
        /// <summary>
        /// Toggles between the captured height and a 100-unit strip, flipping IsMinimize each time.
        /// </summary>
        public void ChangeHeigth()
        {
            if (IsMinimize)
            {
                this.Height = ThisHeigth;
                IsMinimize = false;
            }
            else
            {
                this.Height = 100;
                IsMinimize = true;
            }
        }

        private void TtitleButton_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ChangeHeigth();
        }

        public string ProjectVersion
        {
            get
            {
                return projectVersion;
            }

            set
            {
                projectVersion = value;
            }
        }

        private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                // DragMove throws unless the left mouse button is down, so presses with other
                // buttons on the border are ignored.
                DragMove();
            }
            catch { }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void imgLogo_Loaded(object sender, RoutedEventArgs e)
        {
            // The embedded bitmap is converted once and used as both the window icon and the logo
            // image.
            var ico = Properties.Resources.Icon;
            var imgSource = ImageUti.GetImageSource(ico);
            this.Icon = imgSource;
            this.imgLogo.Source = imgSource;
        }

        private void ListOptionSelection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // TeklaTools.GetRebarSelection reads this index later; its meaning follows the order
            // of ViewModel.OptionSelection.
            ViewTools.optionSelection = ListOptionSelection.SelectedIndex;            
        }

        private void GetRebars_Click(object sender, RoutedEventArgs e)
        {
            GetRebars();
        }

        /// <summary>
        /// For options 0 and 1 the window collapses, if not collapsed already, so the user can pick
        /// in the model, then expands again only when rebars were found. On null or an empty list
        /// it stays collapsed until the next title double-click or a pick that finds rebars.
        /// </summary>
        private void GetRebars()
        {
            if ((ViewTools.optionSelection == 0 || ViewTools.optionSelection == 1) && IsMinimize == false)
                ChangeHeigth();

            ViewTools.qcRebars = TeklaTools.GetRebarSelection();
            // The grid is bound before the null check, so a search that finds nothing also drops
            // the previous rows.
            dgRebars.ItemsSource = ViewTools.qcRebars;
            if (ViewTools.qcRebars == null)
                return;
            else if (ViewTools.qcRebars.Any() != true)
                return;
            if (ViewTools.optionSelection == 0 || ViewTools.optionSelection == 1)
                ChangeHeigth();
        }

        private void dgRebars_SelectionChanged(object sender, Syncfusion.UI.Xaml.Grid.GridSelectionChangedEventArgs e)
        {
            // SelectedItems is stored by reference, so TeklaTools reads the grid's live selection.
            ViewTools.objSelected = dgRebars.SelectedItems;
            TeklaTools.SelectAndShowRebarsInModel();
        }

        private void Window_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Check if the pressed key is Escape (you can use other keys as well)
            if (e.Key == System.Windows.Input.Key.Escape)
            {
                // Escape clears only the grid selection; the model colouring is not reset here.
                dgRebars.SelectionController.ClearSelections(true);
            }

            if (e.Key == System.Windows.Input.Key.Return || e.Key == System.Windows.Input.Key.Space)
            {
                // Enter or Space reruns the rebar search with the current option.
                GetRebars();
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // Clears the temporary model colouring so it does not outlast the window.
            TeklaTools.RestartVisibility();
        }

        private void chkSelectInModel_Checked(object sender, RoutedEventArgs e)
        {
            // With showing off, any existing colouring is cleared before the select flag changes;
            // with showing on, it is left for the next grid selection to redraw.
            if (ViewTools.showInModel == false)
            {
                TeklaTools.RestartVisibility();
            }
            ViewTools.selectInModel = chkSelectInModel.IsChecked.Value;
        }

        private void chkSelectInModel_Unchecked(object sender, RoutedEventArgs e)
        {
            if (ViewTools.showInModel == false)
            {
                TeklaTools.RestartVisibility();
            }
            ViewTools.selectInModel = chkSelectInModel.IsChecked.Value;
        }

        private void chkShowInModel_Checked(object sender, RoutedEventArgs e)
        {
            ViewTools.showInModel = chkShowInModel.IsChecked.Value;
        }

        private void chkShowInModel_Unchecked(object sender, RoutedEventArgs e)
        {
            // Turning showing off clears the colouring at once instead of waiting for the next
            // selection.
            TeklaTools.RestartVisibility();
            ViewTools.showInModel = chkShowInModel.IsChecked.Value;
        }

        private void chkShowAllColumns_Checked(object sender, RoutedEventArgs e)
        {
            // IsHiddenColumns is the inverse of the check box: when it is checked, all columns are
            // shown.
            IsHiddenColumns = false;
            ShowHiddenColumns();
        }

        private void chkShowAllColumns_Unchecked(object sender, RoutedEventArgs e)
        {
            IsHiddenColumns = true;
            ShowHiddenColumns();
        }

        /// <summary>
        /// Columns 6 to 20 are Shape through Gamma. Mark, Position, Diameter, Count, Length and
        /// Unit weight stay visible.
        /// </summary>
        private void ShowHiddenColumns()
        {
            // The grid must have at least 21 columns; indices 6 through 20 inclusive are toggled.
            for (int i = 6; i < 21; i++)
            {
                dgRebars.Columns[i].IsHidden = IsHiddenColumns;
            }
        }
    }
}
