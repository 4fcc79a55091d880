/*
 * Holds a dictionary that maps a name string to a NamePosition.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    public class PositionSet
    {
        private Dictionary<String, NamePosition> namePositions = null;

        public Dictionary<String, NamePosition> NamePositions
        {
            set { namePositions = value; }
            get { return namePositions; }
        }


        public PositionSet()
        {
            this.NamePositions = new Dictionary<string, NamePosition>();
        }
        /// <summary>
        /// Runs the default constructor first to get an empty dictionary. It then adds a new
        /// NamePosition built from each source value, so the copy holds its own NamePosition
        /// objects.
        /// </summary>
        public PositionSet(PositionSet ps)
            : this()
        {
            foreach (var item in ps.NamePositions)
            {
                this.NamePositions.Add(item.Key, new NamePosition(item.Value));
            }
        }
    }
}
