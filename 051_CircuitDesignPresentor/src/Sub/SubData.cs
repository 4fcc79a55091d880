/*
 * Defines two mutable data holders: one carries five descriptive text values for an item, and the
 * other carries per-connector state such as flags, a string-keyed figure map, two ids, bounds,
 * counts and a move vector.
 */
using MongoDB.Bson;
using System.Collections.Generic;
using ZenbeNex;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Sub
{
    public class GItemInfoData
    {
        /// <summary>
        /// Every string starts empty rather than null, so readers can use the values without null
        /// checks until a caller assigns null.
        /// </summary>
        public GItemInfoData()
        {
            CarModel = "";
            ItemName = "";
            RevisionNumber = "";
            RevisionDate = "";
            Made = "";
        }

        public string CarModel { get; set; }
        public string ItemName { get; set; }
        public string RevisionNumber { get; set; }
        public string RevisionDate { get; set; }
        public string Made { get; set; }
    }

    public class GroupConnectorData
    {
        public GroupConnectorData()
        {
            IsDuplicateConnector = false; IsCompleteConnector = false; IsNotCircuitConnector = false;
            // Each instance gets its own map, so figures added to one connector never appear in
            // another.
            FigureMapInConnector = new Dictionary<string, IFigure>();
            CopyConnId = ""; OriConnId = "";
            // The 0f literals widen to double zero for the four bounds.
            Left = 0f; Right = 0f; Top = 0f; Bottom = 0f; XCnt = 0; YCnt = 0;
            MoveVector = new Vector2D();
            Nested = false;
        }

        public bool IsDuplicateConnector;
        public bool IsCompleteConnector;
        public bool IsNotCircuitConnector;

        public Dictionary<string, IFigure> FigureMapInConnector;

        public string CopyConnId;
        public string OriConnId;

        public double Left;
        public double Right;
        public double Top;
        public double Bottom;

        public int XCnt { get; set; }
        public int YCnt { get; set; }

        public Vector2D MoveVector;

        public bool Nested { get; set; }
    }
}
