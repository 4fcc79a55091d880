using ZenbeNex;
using ZenbeNex.Controller;
// using WiringSystem.Presentor.Figure; (no file declares this namespace)
// using WiringSystem.Presentor.Figure.Port; (no file declares this namespace)
using WiringSystem.Presentor.Helper;

namespace WiringSystem.Presentor.Controller
{
	/// <summary>
	/// Selection filter for the harness view that currently lets every figure through; IsApplyOnce
	/// starts false.
	/// </summary>
	public class HarnessSelectFigureFilter : ISelectFigureFilter
	{
		public HarnessSelectFigureFilter()
		{
		    IsApplyOnce = false;
		}

        public bool IsFilterd(IFigure figure)
        {
            // Every figure is reported as filtered.
            return true;
        }

        public IHarnessDesign Design { get; set; }

	    public void SetConnecorFil()
	    {
	    }

	    public bool IsApplyOnce { get; set; }
	}
}
