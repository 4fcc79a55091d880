/*
 * Lays out a list of circuit link records as a text table: one row per record and fifteen columns,
 * with seven of them taken from the record's link list. The constructor filters the input,
 * dropping any record whose seven link entries are all null or blank. CreateFigure then builds a
 * TextFigure for every cell and measures it with one shared ViewHandler. It takes the widest cell
 * of each column to fix the column start positions, moves every cell into its row and column, and
 * returns the cells as a single tagged CompoundFigure. GCircuitLinkData is the plain record both
 * steps read.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.Sub
{
    /// <summary>
    /// Holds the filtered records and turns them into one table figure; the filtering happens once,
    /// in the constructor, and CreateFigure can be called again on the same records.
    /// </summary>
    public class GCircuitLink
    {
        /// <summary>
        /// Filtered records in input order; the index in this list becomes the row number in
        /// CreateFigure. It is assigned only in the constructor and is never null after it.
        /// </summary>
        private List<GCircuitLinkData> m_circuitLinkData;

        /// <summary>
        /// Each record passed in must not be null and must hold at least seven link entries,
        /// because CheckNullCircuitLink reads indices 0 to 6. A null list yields an empty table,
        /// and CreateFigure then returns null.
        /// </summary>
        public GCircuitLink(List<GCircuitLinkData> circuitLinkData)
        {
            m_circuitLinkData = new List<GCircuitLinkData>();

            if (circuitLinkData != null)
            {
                foreach (var data in circuitLinkData)
                {
                    // Records whose seven links are all empty are skipped, so they get no row;
                    // records with only some links empty are kept.
                    if (CheckNullCircuitLink(data)) continue;

                    m_circuitLinkData.Add(data);
                }
            }
        }

        /// <summary>
        /// Returns null when no record survived the filter, so callers must check for null before
        /// using the figure.
        /// </summary>
        public IFigure CreateFigure()
        {
            // The Count check is the one that matters, since the constructor always assigns the
            // list; it covers a null input, an empty input and input where every record was
            // filtered out.
            if (m_circuitLinkData == null) return null;
            if (m_circuitLinkData.Count == 0) return null;

            // Passed as every TextFigure's third argument; it is also added to distance to give
            // the row step, and it sets the column gap through draftLength.
            double length = 3.0;
            // Extra vertical space between rows, so rows are spaced length + distance = 4.5 units
            // apart.
            double distance = 1.5;
            // Horizontal gap added after a column's widest cell; 3.0 * 1.0 gives 3.0.
            double draftLength = length * 1.0;

            // Fifteen parallel lists, one per column; index i in each list holds the cell for
            // record i, and the placement loop relies on this alignment.
            List<IFigure> circuitNames = new List<IFigure>();
            List<IFigure> sqares = new List<IFigure>();
            List<IFigure> colors = new List<IFigure>();
            List<IFigure> actualLengths = new List<IFigure>();
            List<IFigure> fromConnectors = new List<IFigure>();
            List<IFigure> fromPins = new List<IFigure>();
            List<IFigure> circuitLink1s = new List<IFigure>();
            List<IFigure> circuitLink2s = new List<IFigure>();
            List<IFigure> circuitLink3s = new List<IFigure>();
            List<IFigure> circuitLink4s = new List<IFigure>();
            List<IFigure> circuitLink5s = new List<IFigure>();
            List<IFigure> circuitLink6s = new List<IFigure>();
            List<IFigure> circuitLink7s = new List<IFigure>();
            List<IFigure> toConnectors = new List<IFigure>();
            List<IFigure> toPins = new List<IFigure>();

            // Running maximum width per column, starting at 0, so a column whose cells all measure
            // 0 wide adds only its gap, or nothing for link columns 1 to 6.
            double circuitNamesMaxWidth = 0;
            double sqaresMaxWidth = 0;
            double colorsMaxWidth = 0;
            double actualLengthsMaxWidth = 0;
            double fromConnectorsMaxWidth = 0;
            double fromPinsMaxWidth = 0;
            double circuitLink1sMaxWidth = 0;
            double circuitLink2sMaxWidth = 0;
            double circuitLink3sMaxWidth = 0;
            double circuitLink4sMaxWidth = 0;
            double circuitLink5sMaxWidth = 0;
            double circuitLink6sMaxWidth = 0;
            double circuitLink7sMaxWidth = 0;
            double toConnectorsMaxWidth = 0;
            double toPinsMaxWidth = 0;

            // One ViewHandler is shared by every bound-box measurement below; the argument
            // Math.Max(500, 500) always evaluates to 500.
            ViewHandler viewHandler = new ViewHandler(Math.Max(500, 500));

            // Every cell is first created at the origin (0,0) and moved later, once all column
            // widths are known.
            for (int i = 0; i < m_circuitLinkData.Count; i++)
            {
                // The same pattern repeats for each column: create the text at the origin, set a
                // white fill, then store the measured text bound box so FitBox.Width can be read
                // in the width loops.
                TextFigure circuitNameTextFigure = new TextFigure(m_circuitLinkData[i].CircuitName, new PointD(0, 0), length);

                circuitNameTextFigure.FillColor = Color.White;
                circuitNameTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitNameTextFigure, viewHandler));
         
                circuitNames.Add(circuitNameTextFigure);

                // Numeric fields are shown through ToString, so their displayed width depends on
                // the formatted text.
                TextFigure sqaresTextFigure = new TextFigure(m_circuitLinkData[i].Sqare.ToString(), new PointD(0, 0), length);
                sqaresTextFigure.FillColor = Color.White;
                sqaresTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(sqaresTextFigure, viewHandler));

                sqares.Add(sqaresTextFigure);

                TextFigure colorsTextFigure = new TextFigure(m_circuitLinkData[i].Color, new PointD(0, 0), length);
                colorsTextFigure.FillColor = Color.White;
                colorsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorsTextFigure, viewHandler));

                colors.Add(colorsTextFigure);

                TextFigure actualLengthsTextFigure = new TextFigure(m_circuitLinkData[i].ActualLength.ToString(), new PointD(0, 0), length);
                actualLengthsTextFigure.FillColor = Color.White;

                actualLengthsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(actualLengthsTextFigure, viewHandler));

                actualLengths.Add(actualLengthsTextFigure);

                TextFigure fromConnectorsTextFigure = new TextFigure(m_circuitLinkData[i].FromConnector, new PointD(0, 0), length);
                fromConnectorsTextFigure.FillColor = Color.White;

                fromConnectorsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(fromConnectorsTextFigure, viewHandler));

                fromConnectors.Add(fromConnectorsTextFigure);

                TextFigure fromPinsTextFigure = new TextFigure(m_circuitLinkData[i].FromPin, new PointD(0, 0), length);
                fromPinsTextFigure.FillColor = Color.White;

                fromPinsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(fromPinsTextFigure, viewHandler));

                fromPins.Add(fromPinsTextFigure);

                // The seven link columns read CirCuitLink[0] to [6] directly; a kept record may
                // still have null or blank entries among them.
                TextFigure circuitLink1sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[0], new PointD(0, 0), length);
                circuitLink1sTextFigure.FillColor = Color.White;

                circuitLink1sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink1sTextFigure, viewHandler));

                circuitLink1s.Add(circuitLink1sTextFigure);

                TextFigure circuitLink2sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[1], new PointD(0, 0), length);
                circuitLink2sTextFigure.FillColor = Color.White;

                circuitLink2sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink2sTextFigure, viewHandler));

                circuitLink2s.Add(circuitLink2sTextFigure);

                TextFigure circuitLink3sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[2], new PointD(0, 0), length);
                circuitLink3sTextFigure.FillColor = Color.White;

                circuitLink3sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink3sTextFigure, viewHandler));

                circuitLink3s.Add(circuitLink3sTextFigure);

                TextFigure circuitLink4sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[3], new PointD(0, 0), length);
                circuitLink4sTextFigure.FillColor = Color.White;

                circuitLink4sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink4sTextFigure, viewHandler));

                circuitLink4s.Add(circuitLink4sTextFigure);

                TextFigure circuitLink5sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[4], new PointD(0, 0), length);
                circuitLink5sTextFigure.FillColor = Color.White;

                circuitLink5sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink5sTextFigure, viewHandler));

                circuitLink5s.Add(circuitLink5sTextFigure);

                TextFigure circuitLink6sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[5], new PointD(0, 0), length);
                circuitLink6sTextFigure.FillColor = Color.White;

                circuitLink6sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink6sTextFigure, viewHandler));

                circuitLink6s.Add(circuitLink6sTextFigure);

                TextFigure circuitLink7sTextFigure = new TextFigure(m_circuitLinkData[i].CirCuitLink[6], new PointD(0, 0), length);
                circuitLink7sTextFigure.FillColor = Color.White;

                circuitLink7sTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(circuitLink7sTextFigure, viewHandler));

                circuitLink7s.Add(circuitLink7sTextFigure);

                TextFigure toConnectorsTextFigure = new TextFigure(m_circuitLinkData[i].ToConnector, new PointD(0, 0), length);
                toConnectorsTextFigure.FillColor = Color.White;

                toConnectorsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(toConnectorsTextFigure, viewHandler));

                toConnectors.Add(toConnectorsTextFigure);

                TextFigure toPinsTextFigure = new TextFigure(m_circuitLinkData[i].ToPin, new PointD(0, 0), length);
                toPinsTextFigure.FillColor = Color.White;

                toPinsTextFigure.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(toPinsTextFigure, viewHandler));

                toPins.Add(toPinsTextFigure);
            }

            // These loops read FitBox.Width, which is only meaningful after SetBoundBoxes ran in
            // the loop above, so the two loops must keep this order.
            foreach (var temp in circuitNames)
            {
                if (temp.FitBox.Width > circuitNamesMaxWidth) circuitNamesMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in sqares)
            {
                if (temp.FitBox.Width > sqaresMaxWidth) sqaresMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in colors)
            {
                if (temp.FitBox.Width > colorsMaxWidth) colorsMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in actualLengths)
            {
                if (temp.FitBox.Width > actualLengthsMaxWidth) actualLengthsMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in fromConnectors)
            {
                if (temp.FitBox.Width > fromConnectorsMaxWidth) fromConnectorsMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in fromPins)
            {
                if (temp.FitBox.Width > fromPinsMaxWidth) fromPinsMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink1s)
            {
                if (temp.FitBox.Width > circuitLink1sMaxWidth) circuitLink1sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink2s)
            {
                if (temp.FitBox.Width > circuitLink2sMaxWidth) circuitLink2sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink3s)
            {
                if (temp.FitBox.Width > circuitLink3sMaxWidth) circuitLink3sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink4s)
            {
                if (temp.FitBox.Width > circuitLink4sMaxWidth) circuitLink4sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink5s)
            {
                if (temp.FitBox.Width > circuitLink5sMaxWidth) circuitLink5sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink6s)
            {
                if (temp.FitBox.Width > circuitLink6sMaxWidth) circuitLink6sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in circuitLink7s)
            {
                if (temp.FitBox.Width > circuitLink7sMaxWidth) circuitLink7sMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in toConnectors)
            {
                if (temp.FitBox.Width > toConnectorsMaxWidth) toConnectorsMaxWidth = temp.FitBox.Width;
            }

            foreach (var temp in toPins)
            {
                if (temp.FitBox.Width > toPinsMaxWidth) toPinsMaxWidth = temp.FitBox.Width;
            }

            // Each column starts where the previous one ends. For example, a widest circuit name
            // of 10 puts the sqare column at 0 + 10 + 3 = 13, and a widest sqare of 4 puts the
            // color column at 13 + 4 + 3 = 20.
            double currentX = 0;

            var circuitNamesStartX = currentX;
            var circuitNamesEndX = circuitNamesStartX + circuitNamesMaxWidth + draftLength;
            var sqaresStartX = circuitNamesEndX;
            var sqaresEndX = sqaresStartX + sqaresMaxWidth + draftLength;
            var colorsStartX = sqaresEndX;
            var colorsEndX = colorsStartX + colorsMaxWidth + draftLength;
            var actualLengthsStartX = colorsEndX;
            var actualLengthsEndX = actualLengthsStartX + actualLengthsMaxWidth + draftLength;
            var fromConnectorsStartX = actualLengthsEndX;
            var fromConnectorsEndX = fromConnectorsStartX + fromConnectorsMaxWidth + draftLength;
            var fromPinsStartX = fromConnectorsEndX;
            var fromPinsEndX = fromPinsStartX + fromPinsMaxWidth + draftLength;
            var circuitLink1sStartX = fromPinsEndX;
            // Link columns 1 to 6 add no draftLength, so the seven link cells sit side by side
            // with no gap between them.
            var circuitLink1sEndX = circuitLink1sStartX + circuitLink1sMaxWidth;
            var circuitLink2sStartX = circuitLink1sEndX;
            var circuitLink2sEndX = circuitLink2sStartX + circuitLink2sMaxWidth;
            var circuitLink3sStartX = circuitLink2sEndX;
            var circuitLink3sEndX = circuitLink3sStartX + circuitLink3sMaxWidth;
            var circuitLink4sStartX = circuitLink3sEndX;
            var circuitLink4sEndX = circuitLink4sStartX + circuitLink4sMaxWidth;
            var circuitLink5sStartX = circuitLink4sEndX;
            var circuitLink5sEndX = circuitLink5sStartX + circuitLink5sMaxWidth;
            var circuitLink6sStartX = circuitLink5sEndX;
            var circuitLink6sEndX = circuitLink6sStartX + circuitLink6sMaxWidth;
            var circuitLink7sStartX = circuitLink6sEndX;
            // The gap returns after the seventh link column, separating the link block from the
            // to-connector column.
            var circuitLink7sEndX = circuitLink7sStartX + circuitLink7sMaxWidth + draftLength;
            var toConnectorsStartX = circuitLink7sEndX;
            var toConnectorsEndX = toConnectorsStartX + toConnectorsMaxWidth + draftLength;
            // The to-pin column is the last one, so only its start position is needed.
            var toPinsStartX = toConnectorsEndX;

            double currentY = 0;

            // Places every cell of one row at a time; rows and the fifteen column lists share the
            // same index i.
            for (var i = 0; i < m_circuitLinkData.Count; i++)
            {
                // Row i sits at Y = -4.5 * i, so row 0 is at 0, row 1 at -4.5 and row 2 at -9.0,
                // each row lower than the one before.
                currentY = i * -(length + distance);
                // Because every cell starts at (0,0), moving it by the vector (columnStartX,
                // currentY) puts it at that column and row.
                circuitNames[i].Move(new Vector2D(circuitNamesStartX, currentY));
                sqares[i].Move(new Vector2D(sqaresStartX, currentY));  
                colors[i].Move(new Vector2D(colorsStartX, currentY));              
                actualLengths[i].Move(new Vector2D(actualLengthsStartX, currentY));                 
                fromConnectors[i].Move(new Vector2D(fromConnectorsStartX, currentY));              
                fromPins[i].Move(new Vector2D(fromPinsStartX, currentY));               
                circuitLink1s[i].Move(new Vector2D(circuitLink1sStartX, currentY));              
                circuitLink2s[i].Move(new Vector2D(circuitLink2sStartX, currentY));               
                circuitLink3s[i].Move(new Vector2D(circuitLink3sStartX, currentY));                
                circuitLink4s[i].Move(new Vector2D(circuitLink4sStartX, currentY));             
                circuitLink5s[i].Move(new Vector2D(circuitLink5sStartX, currentY));                
                circuitLink6s[i].Move(new Vector2D(circuitLink6sStartX, currentY));               
                circuitLink7s[i].Move(new Vector2D(circuitLink7sStartX, currentY));             
                toConnectors[i].Move(new Vector2D(toConnectorsStartX, currentY));             
                toPins[i].Move(new Vector2D(toPinsStartX, currentY));
            }

            // Cells are added column by column rather than row by row, so the compound's child
            // order is all circuit names first, then all sqares, and so on.
            List<IFigure> figures = new List<IFigure>();
            figures.AddRange(circuitNames);
            figures.AddRange(sqares);
            figures.AddRange(colors);
            figures.AddRange(actualLengths);
            figures.AddRange(fromConnectors);
            figures.AddRange(fromPins);
            figures.AddRange(circuitLink1s);
            figures.AddRange(circuitLink2s);
            figures.AddRange(circuitLink3s);
            figures.AddRange(circuitLink4s);
            figures.AddRange(circuitLink5s);
            figures.AddRange(circuitLink6s);
            figures.AddRange(circuitLink7s);
            figures.AddRange(toConnectors);
            figures.AddRange(toPins);

            // The tag "GCircuitLink" is set on the returned compound figure.
            CompoundFigure compoundResult = new CompoundFigure(figures);
            compoundResult.Tag = "GCircuitLink";

            return compoundResult;
        }

        /// <summary>
        /// Returns true when all seven link entries are null, empty or made only of space
        /// characters, which tells the constructor to drop the record. It reads CirCuitLink[0] to
        /// [6], so a list shorter than seven throws, and a null record or null list throws as well.
        /// </summary>
        private bool CheckNullCircuitLink(GCircuitLinkData data)
        {
            // Each entry starts as "" so that a null entry counts as empty in the check below.
            string link1 = "";
            string link2 = "";
            string link3 = "";
            string link4 = "";
            string link5 = "";
            string link6 = "";
            string link7 = "";

            // For a string, Clone returns the same instance, so link1 ends up equal to the entry's
            // text.
            if (data.CirCuitLink[0] != null) link1 = data.CirCuitLink[0].Clone().ToString();
            if (data.CirCuitLink[1] != null) link2 = data.CirCuitLink[1].Clone().ToString();
            if (data.CirCuitLink[2] != null) link3 = data.CirCuitLink[2].Clone().ToString();
            if (data.CirCuitLink[3] != null) link4 = data.CirCuitLink[3].Clone().ToString();
            if (data.CirCuitLink[4] != null) link5 = data.CirCuitLink[4].Clone().ToString();
            if (data.CirCuitLink[5] != null) link6 = data.CirCuitLink[5].Clone().ToString();
            if (data.CirCuitLink[6] != null) link7 = data.CirCuitLink[6].Clone().ToString();

            // Only ordinary spaces are removed before the emptiness test, so an entry holding only
            // tabs or other whitespace still counts as non-empty and keeps the record. For
            // example, "  " becomes "" and counts as empty, while "A 1" stays "A1". After that
            // step link1 to link7 are never null, so IsNullOrEmpty here only tests for "".
            if (string.IsNullOrEmpty(link1.Replace(" ", "")) &&
                string.IsNullOrEmpty(link2.Replace(" ", "")) &&
                string.IsNullOrEmpty(link3.Replace(" ", "")) &&
                string.IsNullOrEmpty(link4.Replace(" ", "")) &&
                string.IsNullOrEmpty(link5.Replace(" ", "")) &&
                string.IsNullOrEmpty(link6.Replace(" ", "")) &&
                string.IsNullOrEmpty(link7.Replace(" ", ""))) return true;

            return false;
        }
    }

    /// <summary>
    /// Plain data holder for one table row; the constructor copies each argument into the property
    /// of the same role and does no checks.
    /// </summary>
    public class GCircuitLinkData
    {
        public GCircuitLinkData(string circuitName, double sqare, string color, double actualLength, string fromConnector, string fromPin, string toConnector, string toPin, List<string> circuitLink)
        {
            CircuitName = circuitName;
            Sqare = sqare;
            Color = color;
            ActualLength = actualLength;
            FromConnector = fromConnector;
            FromPin = fromPin;
            ToConnector = toConnector;
            ToPin = toPin;
            // The list reference is stored as given, not copied, so later changes to the caller's
            // list show up in this record.
            CirCuitLink = circuitLink;
        }

        public string CircuitName { get; set; }
        public double Sqare { get; set; }
        public string Color { get; set; }
        public double ActualLength { get; set; }
        public string FromConnector { get; set; }
        public string FromPin { get; set; }
        public string ToConnector { get; set; }
        public string ToPin { get; set; }
        /// <summary>
        /// Callers of GCircuitLink must supply at least seven entries here, at indices 0 to 6; any
        /// entries beyond the seventh are never read.
        /// </summary>
        public List<string> CirCuitLink { get; set; }
    }
}
