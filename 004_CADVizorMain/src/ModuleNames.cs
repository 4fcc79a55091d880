/*
 * Exposes six module names as public static string fields, each equal to its own field name.
 */
using System.Runtime.CompilerServices;

namespace CADVizorMain
{
	public class ModuleNames
	{
		public static string Logic = "Logic";
		public static string MFG = "MFG";
		public static string FBD = "FBD";
		public static string Cost = "Cost";
		public static string Library = "Library";
		public static string Setting = "Setting";
	}
}
