/*
 * Names fixed zero-based column positions, 0 to 5, for id, name, enable flag, SchmId, sort order
 * and diagram.
 */
namespace CircuitDesignPresentor.Gui.Etc
{
    public class Col
    {
        #region Col Definition

        public const int Id = 0;
        public const int Name = 1;
        public const int Enable = 2;
        public const int SchmId = 3;
        public const int Sort = 4;
        public const int Diagram = 5;

        #endregion
    }
}
