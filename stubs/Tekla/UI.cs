// Stand-in for Tekla Structures' Open API: the model's selection, picking and temporary colours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tekla.Structures.Model.UI
{
    public class ModelObjectSelector
    {
        /// <summary>
        /// Makes exactly these objects the model's selection.
        /// </summary>
        public bool Select(ArrayList objects)
        {
            OpenModel.Selection = new HashSet<ModelObject>(objects.Cast<ModelObject>());
            return true;
        }

        public ModelObjectEnumerator GetSelectedObjects()
        {
            return new ModelObjectEnumerator(OpenModel.Objects.Where(OpenModel.Selection.Contains));
        }
    }

    /// <summary>
    /// There is no view to click in: a pick hands back the selected objects of the kind asked for.
    /// </summary>
    public class Picker
    {
        public enum PickObjectsEnum
        {
            PICK_N_PARTS,
            PICK_N_REINFORCEMENTS
        }

        /// <summary>
        /// With nothing of that kind selected it throws, as an interrupted pick does.
        /// </summary>
        public ModelObjectEnumerator PickObjects(PickObjectsEnum enumPickingType, string prompt)
        {
            List<ModelObject> picked = OpenModel.Objects.Where(modelObject => OpenModel.Selection.Contains(modelObject)
                && (enumPickingType == PickObjectsEnum.PICK_N_PARTS ? modelObject is Part : modelObject is Reinforcement)).ToList();
            if (picked.Count == 0)
            {
                throw new ApplicationException("User interrupt");
            }
            return new ModelObjectEnumerator(picked);
        }
    }

    public enum TemporaryTransparency
    {
        SEMITRANSPARENT
    }

    public class Color
    {
        public Color(double red, double green, double blue)
        {
            Red = red;
            Green = green;
            Blue = blue;
        }

        public double Red { get; }
        public double Green { get; }
        public double Blue { get; }
    }

    /// <summary>
    /// Keeps a transparency and a colour for each object until ClearAllTemporaryStates.
    /// </summary>
    public static class ModelObjectVisualization
    {
        public static bool SetTransparencyForAll(TemporaryTransparency transparency)
        {
            foreach (ModelObject modelObject in OpenModel.Objects)
            {
                OpenModel.Transparencies[modelObject] = transparency;
            }
            return true;
        }

        public static bool SetTemporaryState(List<ModelObject> objects, Color color)
        {
            foreach (ModelObject modelObject in objects)
            {
                OpenModel.Colours[modelObject] = color;
            }
            return true;
        }

        public static bool ClearAllTemporaryStates()
        {
            OpenModel.Colours.Clear();
            OpenModel.Transparencies.Clear();
            return true;
        }

        /// <summary>
        /// The colour set on the object, or null.
        /// </summary>
        public static Color GetTemporaryState(ModelObject modelObject)
        {
            Color color;
            return OpenModel.Colours.TryGetValue(modelObject, out color) ? color : null;
        }

        /// <summary>
        /// The transparency set on the object, or null.
        /// </summary>
        public static TemporaryTransparency? GetTransparency(ModelObject modelObject)
        {
            TemporaryTransparency transparency;
            return OpenModel.Transparencies.TryGetValue(modelObject, out transparency) ? transparency : (TemporaryTransparency?)null;
        }
    }
}
