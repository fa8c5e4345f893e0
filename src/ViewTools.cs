/*
 * Static state shared between the window and TeklaTools: the chosen option index, the built
 * QCRebar list, the live grid selection, the checked sheets and the two model display flags. The
 * values persist for the life of the process.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Ink;
using System.Windows.Media;

using Tekla.Structures.Drawing;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace QC_Rebar_Management
{
    class ViewTools
    {
        public static int optionSelection { get; set; }
        public static List<QCLibraryTekla.QCRebar> qcRebars { get; set; }
        public static ObservableCollection<object> objSelected { get; set; }

        public static List<Tekla.Structures.Drawing.Drawing> drawingsChecked { get; set; }
        public static string description { get; set; }
        public static bool selectInModel { get; set; }
        public static bool showInModel { get; set; }
    }
}
