/*
 * Plain holder for wire data: a list of wire segment figures and three string-keyed maps, whose
 * values are figures, SchmConn records and lists of segment figures. Each property only reads or
 * replaces its field. Nothing is created when the object is built, so every member stays null
 * until a caller assigns it. The getters hand back the stored collections themselves, so changes
 * made through them show up for every holder of this object.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Edit;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System.Collections.Generic;
// using Voyager.Builder; (no file declares this namespace)

using LPoint = Lemonade.Mathmatics.PointD;
using CircuitDesignPackage;
using Lemonade;
// using Voyager; (no file declares this namespace)
using CircuitDesignPackage.Data;
using GuiLabs.Undo;

using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.Create;
using LCad = ZenbeNex.Kernel;

namespace CircuitDesignPresentor.Etc
{
    public class ConcernWireInfo
    {
        private List<IFigure> _wireSegments;
        private Dictionary<string, IFigure> _originWireSegmentMap;
        private Dictionary<string, SchmConn> _wireSchmMap;
        private Dictionary<string, List<IFigure>> _segmentsPerWireSchmMap;

        public List<IFigure> WireSegments
        {
            get
            {
                return _wireSegments;
            }
            set
            {
                _wireSegments = value;
            }
        }

        public Dictionary<string, IFigure> OriginWireSegmentMap
        {
            get
            {
                return _originWireSegmentMap;
            }
            set
            {
                _originWireSegmentMap = value;
            }
        } 

        public Dictionary<string, SchmConn> WireSchmMap
        {
            get
            {
                return _wireSchmMap;
            }
            set
            {
                _wireSchmMap = value;
            }
        }

        public Dictionary<string, List<IFigure>> SegmentsPerWireSchmMap
        {
            get
            {
                return _segmentsPerWireSchmMap;
            }
            set
            {
                _segmentsPerWireSchmMap = value;
            }
        }
    }
}
