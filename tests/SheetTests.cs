/*
 * Checks the sheet list that TeklaTools builds from the test model that ModelTests.OpenTestModel
 * opens, then calls the private rebar lookup once for each listed sheet and compares the rebar
 * marks it returns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Tekla.Structures;
using Tekla.Structures.Model;
using Xunit;

namespace QC_Rebar_Management.Tests
{
    /// <summary>
    /// The sheets that By Sheet offers, and the rebars of a chosen sheet.
    /// </summary>
    public class SheetTests
    {
        [Fact]
        public void GetSheetsModelListsEachDrawingUnchecked()
        {
            ModelTests.OpenTestModel();
            List<ViewModel.EntityDrawing> sheets = TeklaTools.GetSheetsModel();
            Assert.Equal(new[] { "S-01", "S-02" }, sheets.Select(sheet => sheet.Name));
            Assert.All(sheets, sheet => Assert.Equal(sheet.Name, sheet.drawing.Name));
            Assert.All(sheets, sheet => Assert.False(sheet.IsChecked));

            // After a load of a model file that does not exist, GetSheetsModel must return null,
            // not an empty list.
            OpenModel.Load("NoSuchModel.xml");
            Assert.Null(TeklaTools.GetSheetsModel());
        }

        [Fact]
        public void GetRebarsInViewThisSheetGivesOnlyTheRebarsOfThatSheet()
        {
            ModelTests.OpenTestModel();
            // The lookup is private and static, so it is reached by reflection; if it is renamed,
            // GetMethod returns null and Invoke throws.
            MethodInfo method = typeof(TeklaTools).GetMethod("GetRebarsInViewThisSheet", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (ViewModel.EntityDrawing sheet in TeklaTools.GetSheetsModel())
            {
                List<ModelObject> rebars = (List<ModelObject>)method.Invoke(null, new object[] { new Model(), sheet.drawing });
                // Marks are compared in order: S-01 holds only C1-01, and any other sheet (here
                // S-02) holds C1-02 then B1-01.
                Assert.Equal(sheet.Name == "S-01" ? new[] { "C1-01" } : new[] { "C1-02", "B1-01" }, ModelTests.Marks(rebars));
            }
        }
    }
}
