/*
 * Holds one rebar's values as a grid row. TeklaTools.ReturQCRebar fills it from the rebar's report
 * properties, and the model object itself stays in rebar so that chosen rows lead back to the
 * model.
 */
using System;
using Tekla.Structures.Model;

namespace QCLibraryTekla
{
    /// <summary>
    /// One row of the grid: the columns bind to these properties by name.
    /// </summary>
    public class QCRebar
    {
        public string Ubication { get; set; }
        public string Level { get; set; }
        public string Aplication { get; set; }
        public string Type { get; set; }
        public int Number_Element { get; set; }
        public string Code { get; set; }
        public string Position { get; set; }
        public string Shape { get; set; }
        /// <summary>
        /// Dimensions and angles are kept as formatted text; a dimension the rebar lacks is an
        /// empty string, as the tests show for QCDimC.
        /// </summary>
        public string QCDimA { get; set; }
        public string QCDimB { get; set; }
        public string QCDimC { get; set; }
        public string QCDimD { get; set; }
        public string QCDimE { get; set; }
        public string QCDimF { get; set; }
        public string QCDimG { get; set; }
        public string QCDimH { get; set; }
        public string QCDimI { get; set; }
        public string QCDimRE { get; set; }
        public string QCDimRD { get; set; }
        public string QCDimAlfa { get; set; }
        public string QCDimBeta { get; set; }
        public string QCDimGamma { get; set; }
        public int Count { get; set; }
        public double Diameter { get; set; }
        public string DiameterString { get; set; }
        public double Length { get; set; }
        public double UnitWeigth { get; set; }
        public string Sheet { get; set; }
        public string Op { get; set; }
        public string Id { get; set; }
        /// <summary>
        /// Equal to the rebar's Identifier.GUID.
        /// </summary>
        public Guid GuidRb { get; set; }
        public int Do { get; set; }
        public int Ho { get; set; }
        public string Public_Code { get; set; }
        /// <summary>
        /// The model object the row was made from; the tests cast it back to ModelObject to check
        /// what gets selected and coloured.
        /// </summary>
        public Reinforcement rebar { get; set; }
    }
}
