/*
 * Gathers the model's rebars for the grid in one of three ways, each feeding a
 * ModelObjectEnumerator through AddRebars, which keeps only Reinforcement objects.
 */
using System;
using System.Collections.Generic;
using Tekla.Structures;
using Tekla.Structures.Filtering;
using Tekla.Structures.Model;
using Tekla.Structures.Model.UI;

namespace QCLibraryTekla
{
    public class SelectionElements
    {
        /// <summary>
        /// The rebars for option 0 "By Concrete" (of the concrete parts the user picks), 1 "By
        /// Rebars" (the rebars the user picks) and 2 "All in Model". An interrupted pick gives an
        /// empty list.
        /// </summary>
        public static List<ModelObject> ReturRebarSelection(Model model, int option)
        {
            // Any option other than 0, 1 or 2 leaves this list empty.
            List<ModelObject> rebars = new List<ModelObject>();
            try
            {
                if (option == 0)
                {
                    ModelObjectEnumerator parts = new Picker().PickObjects(Picker.PickObjectsEnum.PICK_N_PARTS, "Pick concrete parts");
                    // Each picked part's rebars are appended in pick order; with part 1 of the
                    // test model picked, the list is C1-01, C1-02.
                    while (parts.MoveNext())
                    {
                        // A picked object that is not a Part is skipped.
                        Part part = parts.Current as Part;
                        if (part != null)
                        {
                            AddRebars(part.GetReinforcements(), rebars);
                        }
                    }
                }
                else if (option == 1)
                {
                    AddRebars(new Picker().PickObjects(Picker.PickObjectsEnum.PICK_N_REINFORCEMENTS, "Pick rebars"), rebars);
                }
                else if (option == 2)
                {
                    // A single item compares each object's database type with REBAR, so the
                    // selector returns every rebar of the model.
                    BinaryFilterExpressionCollection expressions = new BinaryFilterExpressionCollection()
                    {
                        new BinaryFilterExpressionItem(
                            new BinaryFilterExpression(
                                new Tekla.Structures.Filtering.Categories.ObjectFilterExpressions.Type(),
                                NumericOperatorType.IS_EQUAL,
                                new NumericConstantFilterExpression(TeklaStructuresDatabaseTypeEnum.REBAR)))
                    };
                    AddRebars(model.GetModelObjectSelector().GetObjectsByFilter(expressions), rebars);
                }
            }
            catch (ApplicationException)
            {
                // Clearing means a failure at any step gives an empty list rather than part of
                // one.
                rebars.Clear();
            }
            return rebars;
        }

        private static void AddRebars(ModelObjectEnumerator objects, List<ModelObject> rebars)
        {
            while (objects.MoveNext())
            {
                // Other kinds of object that the enumerator yields are dropped.
                if (objects.Current is Reinforcement)
                {
                    rebars.Add(objects.Current);
                }
            }
        }
    }
}
