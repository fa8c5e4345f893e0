// Stand-in for Tekla Structures' Open API: the model, its objects and their report properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tekla.Structures.Filtering;

namespace Tekla.Structures.Model
{
    public class Model
    {
        /// <summary>
        /// True here only when the model file was found; Tekla's call reports a connection to a
        /// running Tekla Structures.
        /// </summary>
        public bool GetConnectionStatus()
        {
            return OpenModel.IsOpen;
        }

        public ModelInfo GetInfo()
        {
            return new ModelInfo { ModelName = OpenModel.Name };
        }

        public ModelObjectSelector GetModelObjectSelector()
        {
            return new ModelObjectSelector();
        }
    }

    public class ModelInfo
    {
        public string ModelName { get; set; }
    }

    public class ModelObject
    {
        internal readonly Dictionary<string, string> Properties = new Dictionary<string, string>();

        public Identifier Identifier { get; } = new Identifier();

        internal TeklaStructuresDatabaseTypeEnum DatabaseType
        {
            get { return this is Part ? TeklaStructuresDatabaseTypeEnum.PART : TeklaStructuresDatabaseTypeEnum.REBAR; }
        }

        /// <summary>
        /// Puts each asked name that the object has into values, typed by the list it was asked in.
        /// </summary>
        public bool GetAllReportProperties(ArrayList stringNames, ArrayList doubleNames, ArrayList integerNames, ref Hashtable values)
        {
            Put(values, stringNames, value => value);
            Put(values, doubleNames, value => double.Parse(value, CultureInfo.InvariantCulture));
            Put(values, integerNames, value => int.Parse(value, CultureInfo.InvariantCulture));
            return true;
        }

        private void Put(Hashtable values, ArrayList names, Func<string, object> convert)
        {
            foreach (string name in names)
            {
                string value;
                if (Properties.TryGetValue(name, out value))
                {
                    values[name] = convert(value);
                }
            }
        }
    }

    public class Reinforcement : ModelObject
    {
    }

    public class Part : ModelObject
    {
        internal readonly List<ModelObject> Rebars = new List<ModelObject>();

        public ModelObjectEnumerator GetReinforcements()
        {
            return new ModelObjectEnumerator(Rebars);
        }
    }

    public class ModelObjectEnumerator
    {
        private readonly IEnumerator<ModelObject> objects;

        internal ModelObjectEnumerator(IEnumerable<ModelObject> objects)
        {
            this.objects = objects.ToList().GetEnumerator();
        }

        /// <summary>
        /// Stored but ignored in this stub; in Tekla it sets whether enumerated objects come with
        /// their data already fetched.
        /// </summary>
        public static bool AutoFetch { get; set; }

        public ModelObject Current
        {
            get { return objects.Current; }
        }

        public bool MoveNext()
        {
            return objects.MoveNext();
        }
    }

    public class ModelObjectSelector
    {
        /// <summary>
        /// The objects of the model, in its order, that every item of the filter matches.
        /// </summary>
        public ModelObjectEnumerator GetObjectsByFilter(BinaryFilterExpressionCollection filter)
        {
            return new ModelObjectEnumerator(OpenModel.Objects.Where(modelObject => filter.Matches(modelObject)));
        }
    }
}
