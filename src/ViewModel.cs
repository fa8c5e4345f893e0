/*
 * Supplies the main window's option list and the model's drawing sheets, both built once in the
 * constructor. The constructor shares TeklaTools.MyModel and creates it if needed. When no model
 * is open, it shows a warning and leaves both lists null.
 */
using System.Collections.Generic;
using System.Windows;
using Tekla.Structures.Drawing;

namespace QC_Rebar_Management
{
    public class ViewModel
    {
        private List<string> _OptionSelection;
        private List<EntityDrawing> _SheetDetails;

        public List<string> OptionSelection
        {
            get { return _OptionSelection; }
            set { _OptionSelection = value; }
        }

        public ViewModel()
        {
            if (TeklaTools.MyModel == null)
            {
                TeklaTools.MyModel = new Tekla.Structures.Model.Model();
            }

            if (TeklaTools.MyModel.GetConnectionStatus() == false)
            {
                QCLibraryTekla.MessageView messageView = new QCLibraryTekla.MessageView("Warning message", "No open tekla model was found");
                messageView.ShowDialog();
            }

            else
            {
                FillListsSelection();
                SheetDetails = TeklaTools.GetSheetsModel();
            }
        }

        private void FillListsSelection()
        {
            // The order matters, because the selected index is stored in
            // ViewTools.optionSelection, where 3 means By Sheet.
            _OptionSelection = new List<string>();
            _OptionSelection.Add("By Concrete");
            _OptionSelection.Add("By Rebars");
            _OptionSelection.Add("All in Model");
            _OptionSelection.Add("By Sheet");
        }


        public List<EntityDrawing> SheetDetails

        {
            get { return _SheetDetails; }
            set { _SheetDetails = value; }
        }

        /// <summary>
        /// One drawing row used for choosing sheets; GetSheetsModel sets IsChecked to false, and
        /// drawing holds the Tekla drawing itself.
        /// </summary>
        public class EntityDrawing
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public bool? IsChecked { get; set; }
            public Drawing drawing { get; set; }

        }
    }
}
