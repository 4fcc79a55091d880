/*
 * Fixed column positions 0 to 5, named instead of written as bare numbers.
 */
namespace CircuitDesignPresentor.Gui.Etc
{
	public class Col
	{
		public const int	Id = 0;
		public const int	Name = 1;
		public const int	Enable = 2;
		public const int	SchmId = 3;
		public const int	Sort = 4;
		public const int	Diagram = 5;
	}
}
