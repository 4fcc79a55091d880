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
            // debug ends up as 101, so box-like and text figures map to their ghost type value
            // plus 101.
            debug = -debug;
            // Wire-like figures map to the ghost count passed in, not to a shifted ghost type.
            Dictionary<int, int> dict = new Dictionary<int, int>() {
                    {(int)Calrero.CircuitFigureTypes.Rectangle, (int)Calrero.GhostType.ResizeVerticalBorder+debug },
                    {(int)Calrero.CircuitFigureTypes.Ellipse, (int)Calrero.GhostType.ResizeVerticalBorder+debug },
                    {(int)Calrero.CircuitFigureTypes.Polygon, (int)Calrero.GhostType.ResizeVerticalBorder+debug },
                    {(int)Calrero.CircuitFigureTypes.Text, (int)Calrero.GhostType.ResizePoint+debug },
                    {(int)Calrero.CircuitFigureTypes.EndCap, _numOfGhosts },
                    {(int)Calrero.CircuitFigureTypes.Wire, _numOfGhosts },
                    {(int)Calrero.CircuitFigureTypes.WireConnection, _numOfGhosts },
                    {(int)Calrero.CircuitFigureTypes.ShortWire, _numOfGhosts }
                };
            return dict;
        }
    }
}
