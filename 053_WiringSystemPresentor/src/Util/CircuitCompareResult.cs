/*
 * Collects the circuit names added and deleted between two compared groups; both lists start empty
 * and IsEqual starts false until a comparison sets it.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.Util
{
	public class CircuitCompareResult
	{
		public CircuitCompareResult()
		{
			AddedCircuits = new List<string>();
			DeleteCircuits = new List<string>();
			IsEqual = false;
		}
		public List<string> AddedCircuits
		{
			get;
			set;
		}
		public List<string> DeleteCircuits
		{
			get;
			set;
		}
		public bool IsEqual
		{
			get;
			set;
		}
	}
}
