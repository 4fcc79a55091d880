/*
 * Carries one circuit's name, type and record fields for comparison output.
 */
using System;

namespace WiringSystem.Presentor.Util
{
	public class CircuitCompareInfo
	{
		public string Name
		{
			get;
			set;
		}
		public CircuitType Type
		{
			get;
			set;
		}
		public string[] SubListRecord
		{
			get;
			set;
		}
	}
}
