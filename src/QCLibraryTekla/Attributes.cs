using System.Collections;

namespace QCLibraryTekla
{
    /// <summary>
    /// The report property names read from a rebar, each in the list of the type it is read as.
    /// </summary>
    public class Attributes
    {
        public ArrayList ArrayString { get; } = new ArrayList
        {
            "QC_UBICATION", "QC_LEVEL", "QC_APPLICATION", "QC_TYPE", "QC_MARK", "REBAR_POS", "SHAPE", "QC_SHEET", "QC_OP", "QC_PUBLISH"
        };

        public ArrayList ArrayDouble { get; } = new ArrayList
        {
            "DIM_TD", "DIM_R", "DIM_A", "DIM_B", "DIM_C", "DIM_D", "DIM_E", "DIM_F", "DIM_G", "DIM_H1", "DIM_I",
            "ANG_S", "ANG_T", "ANG_U", "DIAMETER_NOMINAL", "LENGTH"
        };

        public ArrayList ArrayInteger { get; } = new ArrayList
        {
            "NUMBER", "QC_DOBLADO", "QC_HABILITADO"
        };
    }
}
