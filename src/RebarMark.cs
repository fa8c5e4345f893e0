/*
 * Shows a modal confirmation MessageView saying the requested form was sent to production; Execute
 * does nothing else.
 */
using QCLibraryTekla;
using System.Windows;
using Tekla.Structures.Drawing;
using Tekla.Structures.Filtering;
using Tekla.Structures.Model;

namespace QC_Rebar_Management
{
    class RebarMark
    {
        public static void Execute()
        {
            

            MessageView messageView = new MessageView("Confirmation message", "The requested form has been sent to production.");
            messageView.ShowDialog();
            
        }
    }
}
