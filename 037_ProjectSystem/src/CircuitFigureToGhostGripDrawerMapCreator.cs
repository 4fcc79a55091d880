namespace ProjectSystem {
    using System.Collections.Generic;

    using Lemonade;

    /// <summary>
    /// Maps each circuit figure type to the ghost grip drawer used for its drag handles. Keys are
    /// figure type values and values are ghost type values, both as ints.
    /// </summary>
    internal class CircuitFigureToGhostGripDrawerMapCreator : ICreator<IDictionary<int, int>> {
        private readonly int _numOfGhosts;

        public CircuitFigureToGhostGripDrawerMapCreator(int numOfGhosts) {
            _numOfGhosts = numOfGhosts;
        }

        public IDictionary<int, int> Create() {
            int debug = -101;
            // debug ends up as 101, so wire/net and device codes map to their ghost type value
            // plus 101.
            debug = -debug;
            // Connector codes (3000-3003) map to the ghost count passed in (the drawer the caller
            // has just added), not to a shifted ghost type. Keys are the entity type codes the 073
            // copy of this class maps; a ghost type is the FigureCategory whose grip drawer is used
            // (drawer index = category + 101).
            Dictionary<int, int> dict = new Dictionary<int, int>() {
                    {5003, (int)ZenbeNex.FigureCategory.LineSegment+debug },
                    {5000, (int)ZenbeNex.FigureCategory.LineSegment+debug },
                    {5001, (int)ZenbeNex.FigureCategory.LineSegment+debug },
                    {2000, (int)ZenbeNex.FigureCategory.Rectangle+debug },
                    {3000, _numOfGhosts },
                    {3001, _numOfGhosts },
                    {3002, _numOfGhosts },
                    {3003, _numOfGhosts }
                };
            return dict;
        }
    }
}
