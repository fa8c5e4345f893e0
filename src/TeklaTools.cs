/*
 * Connects the window state held in ViewTools to the open Tekla model. It gathers rebars by the
 * chosen selection option or by drawing sheet, converts each one into a QCRebar, lists the model's
 * drawings, and highlights chosen grid rows back in the model. MyModel is created lazily and
 * shared with ViewModel, and GetRebarSelection passes it on without creating it, so
 * IsModelConnected or the ViewModel constructor must run first. GetRebarSelection reads
 * optionSelection and drawingsChecked and writes qcRebars. SelectAndShowRebarsInModel reads
 * objSelected, selectInModel and showInModel, and its temporary colouring stays until
 * RestartVisibility clears it.
 */
using QCLibraryTekla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Tekla.Structures.Drawing;
using Tekla.Structures.Filtering;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;
using ModelObject = Tekla.Structures.Model.ModelObject;
using ModelObjectSelector = Tekla.Structures.Model.UI.ModelObjectSelector;
using Color = Tekla.Structures.Model.UI.Color;

namespace QC_Rebar_Management
{
    class TeklaTools
    {
        /// <summary>
        /// One drawing handler is created with the class and reused by GetSheetsModel for both its
        /// connection check and the drawing list.
        /// </summary>
        static DrawingHandler DrawingHandler = new DrawingHandler();

        /// <summary>
        /// Shared model connection; it stays null until IsModelConnected or the ViewModel
        /// constructor creates it, and both then reuse the same instance.
        /// </summary>
        public static Model MyModel { get; set; }
        /// <summary>
        /// Holds the last list built by GetSheetsModel and is replaced on each call.
        /// </summary>
        public static List<ViewModel.EntityDrawing> DrawingsModel { get; set; }

        /// <summary>
        /// Creates the Model on first use and reports whether Tekla has a model open; the new Model
        /// is kept even when the result is false, so later calls only recheck the status.
        /// </summary>
        public static bool IsModelConnected()
        {
            if (MyModel == null)
            {
                MyModel = new Model();
            }
            if (MyModel.GetConnectionStatus() == false)
            {
                return false;
            }
            else
                return true;
        }


        /// <summary>
        /// Get Rebars from the selection and convert to QCRebar
        /// </summary>
        /// <returns></returns>
        public static List<QCRebar> GetRebarSelection()
        {
            List<QCRebar> list = new List<QCRebar>();
            List<ModelObject> listMO = new List<ModelObject>();

            // Index 3 is the position of "By Sheet" in ViewModel.OptionSelection; any other index
            // is handed to SelectionElements, which returns the model objects for that option.
            if (ViewTools.optionSelection != 3)
            {
                listMO = SelectionElements.ReturRebarSelection(MyModel, ViewTools.optionSelection);
            }
            else
            {
                // ShowDialog blocks until the sheet dialog closes; the sheets picked are then read
                // from ViewTools.drawingsChecked.
                ViewSelectSheets viewSelectSheets = new ViewSelectSheets();
                viewSelectSheets.ShowDialog();
                if (ViewTools.drawingsChecked == null || ViewTools.drawingsChecked.Any() != true)
                {
                    MessageView messageView = new MessageView("Warning message", "No sheet has been selected, please select one or more sheets.");
                    messageView.ShowDialog();

                    // Callers get null rather than an empty list when no sheet was chosen or no
                    // rebar was found.
                    return null;
                }
                foreach (var drawing in ViewTools.drawingsChecked)
                {
                    var listREinDrawing = GetRebarsInViewThisSheet(MyModel, drawing);
                    // Results from each sheet are merged with Union, so an object returned for two
                    // sheets is kept once when the two compare equal.
                    listMO = listMO.Union(listREinDrawing).ToList();
                }
            }

            if (listMO == null || listMO.Any() != true)
            {
                return null;
            }

            // Each object is cast to Reinforcement and converted, and the resulting list is both
            // stored in ViewTools.qcRebars and returned.
            foreach (Reinforcement rebar in listMO)
            {
                var qcrebar = ReturQCRebar(rebar);
                list.Add(qcrebar);
            }
            ViewTools.qcRebars = list;
            return list;
        }

        /// <summary>
        /// Get Sheets Model
        /// </summary>
        /// <returns></returns>
        public static List<ViewModel.EntityDrawing> GetSheetsModel()
        {

            // Returns null when the drawing side of Tekla is not reachable, leaving DrawingsModel
            // as it was.
            if (DrawingHandler.GetConnectionStatus() == false)
            {
                return null;
            }


            DrawingEnumerator drawingEnumerator = DrawingHandler.GetDrawings();
            // A fresh list is built on every call, so every entry starts unchecked again.
            DrawingsModel = new List<ViewModel.EntityDrawing>();

            while (drawingEnumerator.MoveNext())
            {
                Drawing drawing = drawingEnumerator.Current;

                if (drawing == null)
                {
                    continue;
                }
                ViewModel.EntityDrawing entityDrawing = new ViewModel.EntityDrawing();
                entityDrawing.Name = drawing.Name;
                entityDrawing.IsChecked = false;
                entityDrawing.drawing = drawing;
                DrawingsModel.Add(entityDrawing);
            }
            return DrawingsModel;
        }

        /// <summary>
        /// Get Rebars by Sheet
        /// </summary>
        /// <param name="MyModel"></param>
        /// <param name="drawing"></param>
        /// <returns></returns>
        private static List<ModelObject> GetRebarsInViewThisSheet(Model MyModel, Drawing drawing)
        {

            // Sheets are matched by drawing name, which is compared with each rebar's QC_SHEET
            // user string.
            var sheetName = drawing.Name;

            // Both conditions must hold: the object must be a rebar by database type AND its
            // QC_SHEET must equal the sheet name.
            BinaryFilterExpressionCollection expressions = new BinaryFilterExpressionCollection()
            {

                new BinaryFilterExpressionItem(
                            new BinaryFilterExpression(
                                new Tekla.Structures.Filtering.Categories.ObjectFilterExpressions.Type(),
                                NumericOperatorType.IS_EQUAL,
                                new NumericConstantFilterExpression(Tekla.Structures.TeklaStructuresDatabaseTypeEnum.REBAR )),
                            BinaryFilterOperatorType.BOOLEAN_AND
                            ),

                new BinaryFilterExpressionItem(
                            new BinaryFilterExpression(
                                new Tekla.Structures.Filtering.Categories.ReinforcingBarFilterExpressions.CustomString("QC_SHEET"),
                                StringOperatorType.IS_EQUAL,
                                new StringConstantFilterExpression(sheetName))
                            ),
            };


            // AutoFetch is a static switch on the enumerator type, so turning it on here also
            // affects later enumerations.
            Tekla.Structures.Model.ModelObjectEnumerator.AutoFetch = true;
            var enumrerator = MyModel.GetModelObjectSelector().GetObjectsByFilter(expressions);
            if (enumrerator == null)
            {
                return null;
            }

            List<ModelObject> rebars = new List<ModelObject>();
            while (enumrerator.MoveNext())
            {
                // Objects that are not Reinforcement are skipped, so the list holds rebars only.
                var rebar = enumrerator.Current as Reinforcement;
                if (rebar == null)
                {
                    continue;
                }

                rebars.Add(rebar);

            }
            return rebars;
        }

        /// <summary>
        /// Method that selects and shows rebar in the model
        /// </summary>
        public static void SelectAndShowRebarsInModel()
        {
            // With no grid rows stored in objSelected the method does nothing, and any earlier
            // highlight stays as it is.
            if (ViewTools.objSelected.Count == 0)
                return;

            var rebars = GetRebarsSelect();
            var modelObjectSelector = new ModelObjectSelector();
            // Select replaces the current model selection with the chosen rebars.
            if (ViewTools.selectInModel)
                modelObjectSelector.Select(new ArrayList(rebars));

            if (ViewTools.showInModel)
            {
                // When showing is on but selecting is off, an empty list clears any model
                // selection, so only the colouring marks the rebars.
                if (ViewTools.selectInModel == false)
                    modelObjectSelector.Select(new ArrayList());

                // Every object becomes semi-transparent and the chosen rebars are drawn in RGB
                // 0,0,1 blue until RestartVisibility clears the temporary states.
                ModelObjectVisualization.SetTransparencyForAll(TemporaryTransparency.SEMITRANSPARENT);
                ModelObjectVisualization.SetTemporaryState(rebars, new Color(0, 0, 1));
            }
        }

        /// <summary>
        /// Method that refreshes the model
        /// </summary>
        public static void RestartVisibility()
        {
            // Removes the transparency and colouring set by SelectAndShowRebarsInModel; it is
            // called when the window closes and when the check boxes turn showing off.
            ModelObjectVisualization.ClearAllTemporaryStates();
        }

        /// <summary>
        /// Method that returns the list of rebars selected in the model
        /// </summary>
        /// <returns></returns>
        private static List<ModelObject> GetRebarsSelect()
        {
            List<ModelObject> rebars = new List<ModelObject>();

            // Each grid row is a QCRebar that carries the model object it was built from.
            foreach (QCRebar obj in ViewTools.objSelected)
            {
                rebars.Add(obj.rebar);
            }

            return rebars;
        }

        /// <summary>
        /// Return a QCEbar with a Rebar
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public static QCRebar ReturQCRebar(Reinforcement r)

        {
            QCRebar qCRebar = new QCRebar();

            Hashtable values = new Hashtable();

            Attributes attributes = new Attributes();

            // Fills values with the report properties named in the three Attributes arrays, keyed
            // by property name. A name missing from the result reads back as null from the
            // Hashtable, and the helpers turn null into empty text or zero.
            r.GetAllReportProperties(attributes.ArrayString, attributes.ArrayDouble, attributes.ArrayInteger, ref values);

            qCRebar.Ubication = ValuesRebarTools.StringValueToString(values["QC_UBICATION"]);
            qCRebar.Level = ValuesRebarTools.StringValueToString(values["QC_LEVEL"]);
            qCRebar.Aplication = ValuesRebarTools.StringValueToString(values["QC_APPLICATION"]);
            qCRebar.Type = ValuesRebarTools.StringValueToString(values["QC_TYPE"]);
            // Every row counts as exactly one element.
            qCRebar.Number_Element = 1;
            qCRebar.Code = ValuesRebarTools.StringValueToString(values["QC_MARK"]);
            qCRebar.Position = ValuesRebarTools.StringValueToString(values["REBAR_POS"]);
            qCRebar.Shape = ValuesRebarTools.StringValueToString(values["SHAPE"]);

            // Dimensions are divided by 1000 and then rounded: a DIM_TD of 1250 becomes "1.25",
            // and a DIM_A of 12340 becomes "12.34".
            qCRebar.QCDimRE = ValuesRebarTools.DoubleValueToString(values["DIM_TD"], 3, 1000);
            qCRebar.QCDimRD = ValuesRebarTools.DoubleValueToString(values["DIM_R"], 3, 1000);
            qCRebar.QCDimA = ValuesRebarTools.DoubleValueToString(values["DIM_A"], 2, 1000);
            qCRebar.QCDimB = ValuesRebarTools.DoubleValueToString(values["DIM_B"], 2, 1000);
            qCRebar.QCDimC = ValuesRebarTools.DoubleValueToString(values["DIM_C"], 2, 1000);
            qCRebar.QCDimD = ValuesRebarTools.DoubleValueToString(values["DIM_D"], 2, 1000);
            qCRebar.QCDimE = ValuesRebarTools.DoubleValueToString(values["DIM_E"], 2, 1000);
            qCRebar.QCDimF = ValuesRebarTools.DoubleValueToString(values["DIM_F"], 2, 1000);
            qCRebar.QCDimG = ValuesRebarTools.DoubleValueToString(values["DIM_G"], 2, 1000);
            qCRebar.QCDimH = ValuesRebarTools.DoubleValueToString(values["DIM_H1"], 2, 1000);
            qCRebar.QCDimI = ValuesRebarTools.DoubleValueToString(values["DIM_I"], 2, 1000);

            // Angles are only rounded to whole numbers, not scaled.
            qCRebar.QCDimAlfa = ValuesRebarTools.AngleValueToString(values["ANG_S"], 0);
            qCRebar.QCDimBeta = ValuesRebarTools.AngleValueToString(values["ANG_T"], 0);
            qCRebar.QCDimGamma = ValuesRebarTools.AngleValueToString(values["ANG_U"], 0);

            // Convert returns 0 when the property is missing (null).
            qCRebar.Count = Convert.ToInt32(values["NUMBER"]);
            qCRebar.Diameter = Convert.ToDouble(values["DIAMETER_NOMINAL"]);
            // The label and the unit weight both come from the nominal diameter; a diameter not in
            // ValuesRebarTools' table gives an empty label and a weight of 0.
            qCRebar.DiameterString = ValuesRebarTools.ReturnValueDiameterForNomimal(qCRebar.Diameter);
            qCRebar.Length = ValuesRebarTools.DoubleValueToDouble(values["LENGTH"], 2, 1000);
            qCRebar.UnitWeigth = ValuesRebarTools.ReturnValueUnitWeigthForNomimal(qCRebar.Diameter);

            qCRebar.Sheet = ValuesRebarTools.StringValueToString(values["QC_SHEET"]);
            qCRebar.Op = ValuesRebarTools.StringValueToString(values["QC_OP"]);
            // The GUID is kept both as text and as a Guid value.
            qCRebar.Id = r.Identifier.GUID.ToString();
            qCRebar.GuidRb = r.Identifier.GUID;
            qCRebar.Do = Convert.ToInt32(values["QC_DOBLADO"]);
            qCRebar.Ho = Convert.ToInt32(values["QC_HABILITADO"]);
            // Keeping the model object is what lets a grid selection be highlighted back in the
            // model.
            qCRebar.rebar = r;

            qCRebar.Public_Code = ValuesRebarTools.StringValueToString(values["QC_PUBLISH"]);


            return qCRebar;
        }
    }
}
