// Stand-in for Tekla Structures' Open API: the drawings (sheets) of the open model.
using System.Collections.Generic;

namespace Tekla.Structures.Drawing
{
    public class Drawing
    {
        public string Name { get; set; }
    }

    public class DrawingHandler
    {
        /// <summary>
        /// True only when the model file exists here, not, as in Tekla, when Tekla Structures is
        /// connected.
        /// </summary>
        public bool GetConnectionStatus()
        {
            return OpenModel.IsOpen;
        }

        public DrawingEnumerator GetDrawings()
        {
            return new DrawingEnumerator(OpenModel.Drawings);
        }
    }

    public class DrawingEnumerator
    {
        private readonly IEnumerator<Drawing> drawings;

        internal DrawingEnumerator(List<Drawing> drawings)
        {
            this.drawings = drawings.GetEnumerator();
        }

        public Drawing Current
        {
            get { return drawings.Current; }
        }

        public bool MoveNext()
        {
            return drawings.MoveNext();
        }
    }
}
