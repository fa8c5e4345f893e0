// Stand-in for Tekla Structures' Open API: the model open in Tekla Structures, read from one XML file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Tekla.Structures
{
    /// <summary>
    /// The open model. Its root element carries the model's Name; Drawing elements are the sheets;
    /// Part elements hold Rebar elements. Every attribute of a Part or Rebar is a report property,
    /// GUID is its identifier and Selected="true" puts it into the model's selection.
    /// </summary>
    public static class OpenModel
    {
        internal static bool IsOpen;
        internal static string Name;
        internal static List<Drawing.Drawing> Drawings;
        internal static List<Model.ModelObject> Objects;
        internal static HashSet<Model.ModelObject> Selection;
        internal static Dictionary<Model.ModelObject, Model.UI.Color> Colours;
        internal static Dictionary<Model.ModelObject, Model.UI.TemporaryTransparency> Transparencies;

        /// <summary>
        /// By default the model is SampleModel.xml in the program's folder.
        /// </summary>
        static OpenModel()
        {
            Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SampleModel.xml"));
        }

        /// <summary>
        /// Opens the model in the file; with no file there is no open model.
        /// </summary>
        public static void Load(string path)
        {
            IsOpen = File.Exists(path);
            Drawings = new List<Drawing.Drawing>();
            Objects = new List<Model.ModelObject>();
            Selection = new HashSet<Model.ModelObject>();
            Colours = new Dictionary<Model.ModelObject, Model.UI.Color>();
            Transparencies = new Dictionary<Model.ModelObject, Model.UI.TemporaryTransparency>();
            if (!IsOpen)
            {
                return;
            }

            XElement root = XElement.Load(path);
            Name = (string)root.Attribute("Name");
            foreach (XElement sheet in root.Elements("Drawing"))
            {
                Drawings.Add(new Drawing.Drawing { Name = (string)sheet.Attribute("Name") });
            }

            Dictionary<XElement, Model.ModelObject> made = new Dictionary<XElement, Model.ModelObject>();
            foreach (XElement element in root.Descendants().Where(e => e.Name == "Part" || e.Name == "Rebar"))
            {
                Model.ModelObject modelObject = element.Name == "Part" ? (Model.ModelObject)new Model.Part() : new Model.Reinforcement();
                modelObject.Identifier.GUID = new Guid((string)element.Attribute("GUID"));
                foreach (XAttribute attribute in element.Attributes())
                {
                    modelObject.Properties[attribute.Name.LocalName] = attribute.Value;
                }
                if ((string)element.Attribute("Selected") == "true")
                {
                    Selection.Add(modelObject);
                }

                Model.ModelObject parent;
                if (made.TryGetValue(element.Parent, out parent))
                {
                    ((Model.Part)parent).Rebars.Add(modelObject);
                }
                made[element] = modelObject;
                Objects.Add(modelObject);
            }
        }
    }

    public enum TeklaStructuresDatabaseTypeEnum
    {
        PART,
        REBAR
    }

    public class Identifier
    {
        public Guid GUID { get; set; }
    }
}
