// Stand-in for netDxf 0.x (not the real library): Block, a named group of entities read from the BLOCKS section, written from the calls this project makes.
using System.Collections.Generic;
using netDxf.Entities;

namespace netDxf.Blocks
{
    /// <summary>A block definition: a name and its entities.</summary>
    public class Block
    {
        private readonly List<IEntityObject> m_entities = new List<IEntityObject>();

        internal Block(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }

        public List<IEntityObject> Entities
        {
            get { return m_entities; }
        }
    }
}
