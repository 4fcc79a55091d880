/*
 * Holds a library id, an entity pack and a compound figure together as one record. The values are
 * only stored and returned through the properties, with no checks and no derived state.
 */
using ZenbeNex;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace PlugInStandardReport.Execute
{
    public class ConnectorSortInfo
    {
        /// <summary>
        /// Library Id 입니다.
        /// </summary>
        private string _libraryId;

        /// <summary>
        /// Entity 입니다.
        /// </summary>
        private EntityPack _ent;

        /// <summary>
        /// Figure입니다.
        /// </summary>
        private CompoundFigure _figure;

        /// <summary>
        /// Library Id 입니다.
        /// </summary>
        public string LibraryId
        {
            get { return _libraryId; }
            set { _libraryId = value; }
        }

        /// <summary>
        /// Ent 입니다.
        /// </summary>
        public EntityPack Ent
        {
            get { return _ent; }
            set { _ent = value; }
        }

        /// <summary>
        /// Figure입니다.
        /// </summary>
        public CompoundFigure Figure
        {
            get { return _figure; }
            set { _figure = value; }
        }

        public ConnectorSortInfo()
        {
        }

        /// <summary>
        /// Assigns through the properties, so null arguments are kept as given. The parameterless
        /// constructor leaves all three fields null.
        /// </summary>
        public ConnectorSortInfo(string libId, EntityPack ep, CompoundFigure cf)
        {
            this.LibraryId = libId;
            this.Ent = ep;
            this.Figure = cf;
        }
    }
}
