/*
 * Checks the gathering of rebars against TestModel.xml, the making of a grid row from a rebar, and
 * how ValuesRebarTools converts edge values.
 */
using QCLibraryTekla;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;
using Xunit;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;

namespace QC_Rebar_Management.Tests
{
    /// <summary>
    /// Gathering rebars three ways, the grid row made of a rebar, and the value rules behind it.
    /// </summary>
    public class LibraryTests
    {
        [Fact]
        public void ReturRebarSelectionGivesTheRebarsOfEachWay()
        {
            ModelTests.OpenTestModel();
            Model model = new Model();
            // Option 0 gives the rebars of selected part 1, option 1 the selected rebar B1-01, and
            // option 2 every rebar in file order.
            Assert.Equal(new[] { "C1-01", "C1-02" }, ModelTests.Marks(SelectionElements.ReturRebarSelection(model, 0)));
            Assert.Equal(new[] { "B1-01" }, ModelTests.Marks(SelectionElements.ReturRebarSelection(model, 1)));
            Assert.Equal(new[] { "C1-01", "C1-02", "B1-01" }, ModelTests.Marks(SelectionElements.ReturRebarSelection(model, 2)));
        }

        [Fact]
        public void AnInterruptedPickGivesAnEmptyList()
        {
            ModelTests.OpenTestModel();
            // With an empty selection every pick finds nothing and throws, which
            // ReturRebarSelection turns into an empty list.
            new ModelObjectSelector().Select(new ArrayList());
            Assert.Empty(SelectionElements.ReturRebarSelection(new Model(), 0));
            Assert.Empty(SelectionElements.ReturRebarSelection(new Model(), 1));
        }

        [Fact]
        public void ReturQCRebarMakesTheRowOfARebar()
        {
            ModelTests.OpenTestModel();
            // Index 0 of option 2 is C1-01, the first rebar in the file.
            Reinforcement rebar = (Reinforcement)SelectionElements.ReturRebarSelection(new Model(), 2)[0];
            QCRebar row = TeklaTools.ReturQCRebar(rebar);
            Assert.Equal(new[] { "C1-01", "1", "21", "S-01" }, new[] { row.Code, row.Position, row.Shape, row.Sheet });
            Assert.Equal(4, row.Count);
            Assert.Equal(3.25, row.Length);
            // Expected numbers go through ToString so the test holds under any decimal separator;
            // a dimension the rebar lacks comes out empty.
            Assert.Equal(new[] { 3.ToString(), 0.25.ToString(), 0.052.ToString(), "90", "" }, new[] { row.QCDimA, row.QCDimB, row.QCDimRE, row.QCDimAlfa, row.QCDimC });
            Assert.Equal("12mm", row.DiameterString);
            Assert.Equal(.888, row.UnitWeigth);
            Assert.Equal(rebar.Identifier.GUID, row.GuidRb);
            Assert.Same(rebar, row.rebar);
        }

        [Fact]
        public void ValuesRebarToolsRules()
        {
            // A nominal diameter of 12.95 gives the 12mm bar and its unit weight; 25 gives an
            // empty name and zero weight.
            Assert.Equal("12mm", ValuesRebarTools.ReturnValueDiameterForNomimal(12.95));
            Assert.Equal(.888, ValuesRebarTools.ReturnValueUnitWeigthForNomimal(12.95));
            Assert.Equal("", ValuesRebarTools.ReturnValueDiameterForNomimal(25));
            Assert.Equal(0, ValuesRebarTools.ReturnValueUnitWeigthForNomimal(25));

            // Null or unparsable input gives 0 as a number and an empty string as text, not an
            // exception.
            Assert.Equal(0, ValuesRebarTools.DoubleValueToDouble(null, 2, 1000));
            Assert.Equal(0, ValuesRebarTools.DoubleValueToDouble("not a number", 2, 1000));
            Assert.Equal("", ValuesRebarTools.DoubleValueToString("not a number", 2, 1000));
            Assert.Equal("", ValuesRebarTools.AngleValueToString("not a number", 0));
            Assert.Equal("", ValuesRebarTools.StringValueToString(null));
        }
    }
}
