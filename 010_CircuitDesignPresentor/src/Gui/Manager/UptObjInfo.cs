/*
 * Mutable record pairing a name and option string with an EntityType, each exposed through a
 * settable property.
 */
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Gui.Manager
{
	public class UptObjInfo
	{
		string _name;
		EntityType _type;
		string _option;

		public string Name { get => _name; set => _name = value; }
		public EntityType Type { get => _type; set => _type = value; }
		public string Option { get => _option; set => _option = value; }

		public UptObjInfo()
		{
		}

		/// <summary>
		/// Type keeps its default here.
		/// </summary>
		public UptObjInfo(string name, string option)
		{
			Name = name;
			Option = option;
		}
	}
}
