/*
 * Builds a fixed lookup from circuit figure ids to ghost grip drawer indexes. Create returns a new
 * dictionary on each call, and its values depend on CircuitDesignController.MAX_CF_IDS and the
 * ghost count given to the constructor.
 */
using System;
using System.Collections.Generic;

namespace ProjectSystem
{
    // Maps CircuitFigure Id to the Index of GhostGripDrawer
    class CircuitFigureToGhostGripDrawerMapCreator : Lemonade.ICreator<IDictionary<int, int>>
    {
        private readonly int _numOfGhosts;
        public CircuitFigureToGhostGripDrawerMapCreator(int numOfGhosts)
        {
            _numOfGhosts = numOfGhosts;
        }

        public IDictionary<int, int> Create()
        {
            // The two lines leave tmp equal to MAX_CF_IDS + 1. Ids 5000, 5001 and 5003 therefore
            // map to MAX_CF_IDS - 98, id 2000 maps to MAX_CF_IDS - 97, and ids 3000 to 3003 map to
            // _numOfGhosts.
            int tmp = -(CircuitDesignController.MAX_CF_IDS + 1);
            tmp = -tmp;
            var map = new Dictionary<int, int>() {
                {5003, -99 + tmp},
                {5000, -99 + tmp},
                {5001, -99 + tmp},
                {2000, -98 + tmp},
                {3000, _numOfGhosts},
                {3001, _numOfGhosts},
                {3002, _numOfGhosts},
                {3003, _numOfGhosts}
            };
            return map;
        }
        
    }
}
