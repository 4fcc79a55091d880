using NLog;
// using Lemonade.CollectionHelper; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

// using Lemonade.CadSytemInterface; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage
{
	public class GridProperty
	{
		private ICircuitDesign _design;

		public GridProperty(ICircuitDesign dgn)
        {
			_design = dgn;
        }

		/// <summary>
		/// 해당 명령어에 대한 현재 맥락에 맞는 문자열 구하기
		/// _design.App.Localizer 사용
		/// </summary>
		public string Value(LocalizationPackage.MenuStrings ms)
		{
			// The caption is read on every call, not cached.
			Localization.MenuLocalizer localizer = _design.App.Localizer;
			var menu = localizer.GetMenu(ms);
			var caption = menu.Caption;
			return caption;
		}
	}
}
