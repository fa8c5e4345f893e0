using System.Windows;

namespace QC_Rebar_Management
{
    public partial class App : Application
    {
    }
}
