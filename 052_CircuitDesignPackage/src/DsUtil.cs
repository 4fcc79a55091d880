/*
 * Static list helpers that each return a new List built from their inputs, never modifying the
 * lists passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPackage
{
	public static class DsUtil
	{
		public static List<T> Merge<T>(IEnumerable<T> collection1, IEnumerable<T> collection2)
		{
			var col = new List<T>(collection1);
			col.AddRange(collection2);
			return col;
		}

		public static List<T> Subtract<T>(List<T> all, List<T> del)
		{
			var sub = new List<T>(all);
			foreach (var d in del)
			{
				// Each element of del removes only its first match, so all [a, a, b] minus [a]
				// gives [a, b].
				if (sub.Contains(d)) sub.Remove(d);
			}
			return sub;
		}
		
		public static List<T> Convert<T, U>(List<U> ics) where T : class
		{
			var tics = new List<T>();
			foreach (var ic in ics)
			{
				var tic = ic as T;
				if (tic != null)
				{
					tics.Add(tic);
				}
			}
			return tics;
		}
	}		
}
