// Stand-in for netDxf 0.x (not the real library): the Layer table entry, written from the calls this project makes.
using System;

namespace netDxf.Tables
{
    /// <summary>A layer: a name and the colour its "by layer" entities take.</summary>
    public class Layer
    {
        public Layer(string name)
        {
            if (string.IsNullOrEmpty(name))
                throw new ArgumentException("A layer needs a name.", nameof(name));
            Name = name;
            Color = new AciColor(7);
        }

        internal string Name { get; private set; }

        public AciColor Color { get; set; }
    }
}
