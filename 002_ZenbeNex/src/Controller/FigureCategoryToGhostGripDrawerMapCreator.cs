/*
 * Builds a map from each FigureCategory value to its position in Enum.GetValues order, starting at
 * 0. Dictionary.Add throws if two enum members share one underlying value.
 */
using ZenbeNex.View;
using System;
using Lemonade;

namespace ZenbeNex.Controller
{
	public class FigureCategoryToGhostGripDrawerMapCreator : ICreator<System.Collections.Generic.IDictionary<int, int>>
	{
        public System.Collections.Generic.IDictionary<int, int> Create()
        {
            System.Collections.Generic.Dictionary<int, int> result = new System.Collections.Generic.Dictionary<int, int>();

            int idx = 0;
            foreach (var value in Enum.GetValues(typeof(FigureCategory)))
            {
                result.Add((int)value, idx);
                ++idx;
            }

            return result;
        }
    }
}
