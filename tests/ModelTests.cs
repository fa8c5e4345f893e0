/*
 * Drives TeklaTools against the stub model loaded from TestModel.xml, setting ViewTools' shared
 * static fields as the window would and reading the model's selection and temporary colours back.
 * Each test reloads the model because OpenModel and ViewTools are static and shared, and test
 * parallelization is switched off for the same reason.
 */
using QCLibraryTekla;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Tekla.Structures;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using Xunit;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QC_Rebar_Management.Tests
{
    /// <summary>
    /// Connecting to the open model, and selecting and showing the grid's chosen rows in it.
    /// </summary>
    public class ModelTests
    {
        /// <summary>
        /// Opens TestModel.xml: part 1 holds C1-01 and C1-02, part 2 holds B1-01; part 1 and B1-01
        /// are selected.
        /// </summary>
        internal static void OpenTestModel()
        {
            OpenModel.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestModel.xml"));
        }

        internal static List<string> Marks(IEnumerable<ModelObject> rebars)
        {
            // Maps each rebar to its row's Code, so order and membership can be compared as mark
            // strings.
            return rebars.Select(rebar => TeklaTools.ReturQCRebar((Reinforcement)rebar).Code).ToList();
        }

        private static List<ModelObject> Selected()
        {
            List<ModelObject> selected = new List<ModelObject>();
            ModelObjectEnumerator objects = new ModelObjectSelector().GetSelectedObjects();
            while (objects.MoveNext())
            {
                selected.Add(objects.Current);
            }
            return selected;
        }

        /// <summary>
        /// Opens the test model and chooses the rows of C1-01 and B1-01, as the window does.
        /// </summary>
        private static List<ModelObject> ChooseRows(bool selectInModel, bool showInModel)
        {
            OpenTestModel();
            // Option 2 returns C1-01, C1-02 and B1-01 in file order, so rows[0] and rows[2] are
            // C1-01 and B1-01, and rows[1] stays unchosen as a control.
            List<QCRebar> rows = SelectionElements.ReturRebarSelection(new Model(), 2).Select(rebar => TeklaTools.ReturQCRebar((Reinforcement)rebar)).ToList();
            ViewTools.objSelected = new ObservableCollection<object> { rows[0], rows[2] };
            ViewTools.selectInModel = selectInModel;
            ViewTools.showInModel = showInModel;
            // The rebars come back in the same order as rows, so the tests index both alike.
            return rows.Select(row => (ModelObject)row.rebar).ToList();
        }

        [Fact]
        public void IsModelConnectedOnlyWithAModelFile()
        {
            // Loading a path that does not exist leaves no open model.
            OpenModel.Load("NoSuchModel.xml");
            Assert.False(TeklaTools.IsModelConnected());
            OpenTestModel();
            Assert.True(TeklaTools.IsModelConnected());
        }

        [Fact]
        public void SelectInModelMakesTheChosenRebarsTheSelection()
        {
            List<ModelObject> rebars = ChooseRows(true, false);
            TeklaTools.SelectAndShowRebarsInModel();
            Assert.Equal(new[] { rebars[0], rebars[2] }, Selected());
            // Selecting alone leaves transparency untouched.
            Assert.Null(ModelObjectVisualization.GetTransparency(rebars[1]));
        }

        [Fact]
        public void ShowInModelHighlightsTheChosenRebarsUntilRestart()
        {
            List<ModelObject> rebars = ChooseRows(false, true);
            TeklaTools.SelectAndShowRebarsInModel();
            // Showing alone leaves nothing selected, although the test model starts with part 1
            // and B1-01 selected.
            Assert.Empty(Selected());
            // Every rebar turns semitransparent, chosen or not, while only chosen ones are
            // coloured blue (0, 0, 1).
            Assert.All(rebars, rebar => Assert.Equal(TemporaryTransparency.SEMITRANSPARENT, ModelObjectVisualization.GetTransparency(rebar)));
            Color blue = ModelObjectVisualization.GetTemporaryState(rebars[2]);
            Assert.Equal(new[] { 0.0, 0.0, 1.0 }, new[] { blue.Red, blue.Green, blue.Blue });
            Assert.Null(ModelObjectVisualization.GetTemporaryState(rebars[1]));

            // RestartVisibility drops both the colours and the transparencies.
            TeklaTools.RestartVisibility();
            Assert.Null(ModelObjectVisualization.GetTemporaryState(rebars[2]));
            Assert.Null(ModelObjectVisualization.GetTransparency(rebars[1]));
        }

        [Fact]
        public void NoChosenRowLeavesTheModelAsItWas()
        {
            List<ModelObject> rebars = ChooseRows(true, true);
            List<ModelObject> before = Selected();
            // The choice is emptied after both flags are set, so the call has nothing to act on.
            ViewTools.objSelected = new ObservableCollection<object>();
            TeklaTools.SelectAndShowRebarsInModel();
            // Selection and transparency stay as loaded.
            Assert.Equal(before, Selected());
            Assert.Null(ModelObjectVisualization.GetTransparency(rebars[0]));
        }
    }
}
