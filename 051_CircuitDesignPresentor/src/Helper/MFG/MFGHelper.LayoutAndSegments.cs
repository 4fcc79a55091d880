/*
 * Runs MFG operations against the application's active design. The first reads a JSON file picked
 * in a dialog and hands the parsed LayoutInfo to LayoutCreator. Another walks the segment layer to
 * redraw segments, and another loads a stored design through NetObjGetter. A test routine builds
 * two node circles and an arc segment joined by glue points, then creates them in one
 * EntityOperationInfo executed by CircuitComponentCreation. Private helpers build a padded text
 * frame and a compound of frame, optional header fill and centred text, sharing font, gap and
 * colour settings through a TextLayoutInfo passed by ref. Two static maps hold node lengths and
 * wire costs for the whole process.
 */
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using Lemonade;
using Lemonade.Mathmatics;
using ZenbeNex;
// using ZenbeNex.Attributes; (no file declares this namespace)
// using ZenbeNex.Entity; (no file declares this namespace)
using ZenbeNex.Kernel;
// using ZenbeNex.Operations; (no file declares this namespace)
using ZenbeNex.Util;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.Geometry.Util; (no file declares this namespace)
using GuiLabs.Undo;
// using CircuitDesignPresentor.Undo; (no file declares this namespace)
// using CircuitDesignPresentor.Edit.TextAction; (no file declares this namespace)
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Edit.MFG;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Create.MFG;
using CircuitDesignPresentor.Create.Text.MFG;
// using CircuitDesignPackage.FunctionalEntity.Plot; (no file declares this namespace)
// using CircuitDesignPackage.FunctionalEntity.Plot.Mfg; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPresentor.CompositeAction;

namespace CircuitDesignPresentor.Helper.MFG
{
    public static partial class MFGHelper
    {
        /// <summary>
        /// Reads layout information from a selected JSON file and creates the layout in the active design.
        /// </summary>
        public static bool FlattingLayout(IApp app)
        {
            // Without an active design there is nowhere to place the layout, so the method returns
            // false before any dialog is shown.
            if (app.ActiveDesign == null)
                return false;

            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog
            {
                Multiselect = false,
                Filter = "Json files (*.json)|*.json|Text files (*.txt)|*.txt",
                Title = "Imoprt json"
            };

            // Cancel or close returns false, and no file is read.
            if (dlg.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                return false;

            // The whole file is read as one string. A read failure surfaces as an exception,
            // because nothing here catches it.
            var json = System.IO.File.ReadAllText(dlg.FileName);

            CircuitDesignPackage.Data.LayoutInfo layoutInfo = new CircuitDesignPackage.Data.LayoutInfo();
            // layoutInfo is filled from the JSON before LayoutCreator is constructed, so the
            // creator receives the parsed data.
            layoutInfo.SetJson(json);

            LayoutCreator creator = new LayoutCreator(app, layoutInfo);
            // The method returns true after Do() whatever Do() created.
            creator.Do();

            return true;
        }

        /// <summary>
        /// LengthText의 Dimension을 기반으로, Segment Line을 다시 그린다.
        /// </summary>
        /// <param name="app"></param>
        public static bool RedrawSegmentLength(IApp app)
        {
            var design = app.ActiveDesign;
            // The segment layer is looked up on the active design. The method returns true
            // whatever the layer holds.
            var layer = AppHelper.GetLayer(design, MfgLayerCategory.Segment);

            // Each figure on the segment layer is handed over as a segment; a figure that is not a
            // SegmentFigure arrives as null.
            foreach (var figure in layer.Figures)
            {
                ChangeSegmentLength cse = new ChangeSegmentLength(design, figure as SegmentFigure);
            }

            return true;
        }

       

        public static ICircuitDesign LoadDesign(IApp app, DesignDB DesignDB)
        {
            Design designData = null;

            // designData comes back through the out parameter. It is the value wrapped below, and
            // it is used only when a diagram is returned.
            var diagramMem = NetObjGetter.GetDiagramMem(DesignDB, false, true, out designData);

            // A null diagram gives a null design, so callers must check the result.
            if (diagramMem == null)
                return null;

            // The new design wraps designData and takes its name from the DesignDB record.
            var designModel = new CircuitDesign(app, designData, null);
            designModel.Name = DesignDB.Name;
            return designModel;
        }

        public static bool ArcSegmentTest(IApp app)
        {
            // Node circles go on the Node layer and the arc on the Harness layer. Layers are named
            // by the enum values' ToString text.
            string nodeLayer = MfgLayerCategory.Node.ToString();
            string segLayer = MfgLayerCategory.Harness.ToString();
            var design = app.ActiveDesign;

            // The segment's colour, line style and thickness come from the project settings. They
            // are found through the system variable mapped from the MfgSegment entity type, and
            // the line pattern is turned into a dash style.
            var systemVariable = CircuitDesignPackage.Setting.FindSettings.SystemVariableConvertor((int)CircuitDesignPackage.EntityType.MfgSegment);
            var color = CircuitDesignPackage.Setting.FindSettings.LineColor(app.ActiveDesign.Project.Setting, systemVariable.ToString());
            var style = CircuitDesignPackage.Setting.FindSettings.LineStyle(app.ActiveDesign.Project.Setting, systemVariable.ToString());
            var dashStyle =
                CircuitDesignPackage.Setting.SettingUtility.GetDashStyle((short)style.LinePattern);

            // Collects every model, connectivity, figure and text action, so all of them are
            // created by the single Execute call at the end.
            EntityOperationInfo EOI = new EntityOperationInfo();

            // pt1 is the start node, pt2 the end node, and pt3 a point the arc passes through
            // between them.
            var pt1 = new PointD(170, 170);
            var pt2 = new PointD(230, 310);
            var pt3 = new PointD(190, 260);

            double nodeRadius = AppHelper.GetNodeRadius(design);

            var nodeCreateInfo = new NodeCreationInfo(design.Project.Setting);
            {
                nodeCreateInfo.Circle = new ZenbeNex.Kernel.Circle(pt1.X, pt1.Y, nodeRadius);
                var figure =
                    new FillCircleFigure(nodeCreateInfo.Circle, nodeCreateInfo.NodeColor)
                    {
                        StrokeColor = nodeCreateInfo.NodeColor,
                        Category = (int) CircuitDesignPackage.EntityType.MfgNode,
                        Tag = string.Empty
                    };

                var endNodeCreateInfo = new NodeCreationInfo(design.Project.Setting);
                endNodeCreateInfo.Circle = new ZenbeNex.Kernel.Circle(pt2.X, pt2.Y, nodeRadius);
                var endFigure =
                    new FillCircleFigure(endNodeCreateInfo.Circle, endNodeCreateInfo.NodeColor)
                    {
                        StrokeColor = endNodeCreateInfo.NodeColor,
                        Category = (int) CircuitDesignPackage.EntityType.MfgNode,
                        Tag = string.Empty
                    };

                // The bundle's Id becomes the arc's UniqueName, which links the drawn arc to this
                // model. Its Length of 99 is also the text placed later.
                var whtBundle = new CircuitDesignPackage.Entity.MFG.WhtBundle();
                whtBundle.Length = 99;

                ArcFigure arc = new ArcFigure();
                // The centre is found from the three points. All three lie on the circle, so the
                // radius measured from pt1 equals the distance to pt2 or pt3.
                var center = GeometryUtil.GetCenterPointFrom3Points(pt1, pt3, pt2);
                arc.CenterX = center.X;
                arc.CenterY = center.Y;
                arc.Radius = GeometryUtil.GetDistance(pt1, center);
                var radiusSt = GeometryUtil.CircularRotateAngle(arc.CenterX, arc.CenterY, arc.Radius, pt1.X, pt1.Y);
                // The start angle is taken at pt1 and the end angle at pt2.
                var radiusEd = GeometryUtil.CircularRotateAngle(arc.CenterX, arc.CenterY, arc.Radius, pt2.X, pt2.Y);
                arc.StartAngle = radiusSt;
                arc.EndAngle = radiusEd;


                arc.UniqueName = whtBundle.Id;

                arc.StrokeColor = color;
                arc.SetStrokeStyle(new PenStyle() {Color = color, Width = style.LineThickness});
                arc.StrokeDashStyle = dashStyle;
                arc.Category = (int) CircuitDesignPackage.EntityType.MfgSegment;

                // mConn stands for the segment. Each node connectivity gets one glue point that
                // names the arc and marks whether that node holds the Start or the End, and both
                // nodes are then attached to mConn as match ids.
                SchmConn mConn = new SchmConn(arc.UniqueName, null, CircuitDesignPackage.EntityType.MfgSegment);
                SchmConn mCvty1 = null;
                SchmConn mCvty2 = null;

                GluePoint gp = new GluePoint();
                mCvty1 = new SchmConn(figure.UniqueName, null, CircuitDesignPackage.EntityType.MfgNode);
                gp = new GluePoint();
                gp.AddGlue(new CircuitDesignPackage.Schematic.GlueElement()
                {
                    GluePointType = CircuitDesignPackage.PointType.Start,
                    SchemSegmentId = arc.UniqueName
                });
                mCvty1.GluePoints.Add(gp);
                mConn.AddMatchId(mCvty1);

                mCvty2 = new SchmConn(endFigure.UniqueName, null, CircuitDesignPackage.EntityType.MfgNode);
                gp = new GluePoint();
                gp.AddGlue(new CircuitDesignPackage.Schematic.GlueElement()
                {
                    GluePointType = CircuitDesignPackage.PointType.End,
                    SchemSegmentId = arc.UniqueName
                });
                mCvty2.GluePoints.Add(gp);
                mConn.AddMatchId(mCvty2);

                // Each connectivity is queued together with its figure and target layer: first
                // node, second node, then the segment and the arc.
                EOI.CreateModels.Add(whtBundle);
                EOI.CreateSchemCvties.Add(mCvty1);
                EOI.CreateFigures.Add(new Pair<IFigure, string>(figure, nodeLayer));

                EOI.CreateSchemCvties.Add(mCvty2);
                EOI.CreateFigures.Add(new Pair<IFigure, string>(endFigure, nodeLayer));

                EOI.CreateSchemCvties.Add(mConn);
                EOI.CreateFigures.Add(new Pair<IFigure, string>(arc, segLayer));

                //length
                string str = whtBundle.Length.ToString();
                // The length text "99" is placed from the arc's FitBox with the "Length" label.
                // Its actions go into the same EOI, so the text is created along with the figures.
                MFGTextCreator wntc = new MFGTextCreator(app.ActiveDesign, mConn, arc.FitBox, "Length", 0d);
                EOI.TextActions.AddRange(wntc.CreateActions(str, null));

                CircuitComponentCreation circuitCreate = new CircuitComponentCreation(app.ActiveDesign, EOI);
                circuitCreate.Execute();
            }

            // After creation the whole view is redrawn and the selection mode is restored.
            app.ActiveDesign.Presentor.View.RenderAll(true);
            app.ActiveDesign.Presentor.View.RestoreSelectionMode();

            return true;
        }    
        
       
        #region TempAssist
        /// <summary>
        /// 연결 대상 resistance,cost 를 가져온다.
        /// nodeMap : Key(노드명), Value( Key(연결노드명), Value(NodeLength) )
        /// </summary>
		public static Dictionary<string, Dictionary<string, double>> NodeLengthMap = new Dictionary<string, Dictionary<string, double>>();

		/// <summary>
		/// Maps a string key to a cost. Being static, it keeps its entries across designs until
		/// some code clears it.
		/// </summary>
		public static Dictionary<string, double> WireCostMap = new Dictionary<string, double>();

		/// <summary>
		/// Get frame polyline inside textbox boundary
		/// </summary>
		private static PolylineFigure CreateTextFrame(string str, ref TextLayoutInfo a)
        {
            // The text is built at the origin, and its bounds are measured through the view
            // handler so the frame can be sized around it.
            TextFigure textFg = new TextFigure(str, a.fontName, new PointD(0, 0), a.fontSize);
            textFg.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(textFg, a.vh));

            // Each side is pushed out by widthGap horizontally and heightGap vertically; this
            // grows the box when Top is the larger y. For example, text bounds Left 0, Right 10,
            // Bottom 0, Top 4 with gaps 1 and 0.5 give corners (-1,4.5), (11,4.5), (11,-0.5) and
            // (-1,-0.5).
            PolylineFigure rectPlFg = new PolylineFigure(new PointD[] {
                            new PointD(textFg.FitBox.Left - a.widthGap, textFg.FitBox.Top + a.heightGap),
                            new PointD(textFg.FitBox.Right + a.widthGap, textFg.FitBox.Top + a.heightGap),
                            new PointD(textFg.FitBox.Right + a.widthGap, textFg.FitBox.Bottom - a.heightGap),
                            new PointD(textFg.FitBox.Left - a.widthGap, textFg.FitBox.Bottom - a.heightGap)
                        }, true);
            rectPlFg.SetBoundBoxes();
            // The move is (-Left, -Height). With the example above it is (1,-5), which puts the
            // frame at x 0..12 and y -5.5..-0.5, so its left edge sits at x=0. The bounds are
            // recomputed because the move changed them.
            rectPlFg.Move(new Vector2D(0 - rectPlFg.FitBox.Left, 0 - rectPlFg.FitBox.Height));
            rectPlFg.SetBoundBoxes();

            return rectPlFg;
        }

        /// <summary>
        /// Output the combination text(Text + Frame Polyline), it is placed near filling block.
        /// </summary>
        private static CompoundFigure CreateFramedText(PolylineFigure pf, string str, double x, double y, string textTag, string sColor, string sTextColor, ref TextLayoutInfo a)
        {
            // The compound collects an optional header fill, the frame and the text. It is moved
            // as one piece at the end.
            CompoundFigure csFg = new CompoundFigure(new List<IFigure>());

            IFigure fg = pf.Copy();

            // Only sColor "header" adds a gray fill with alpha 200. The fill is inset by d=0.05
            // from each frame edge (Left+d, Right-d, Top-d, Bottom+d) and is tagged as a colour
            // block.
            if (sColor == "header")
            {
                double d = 0.05;
                var gColor = System.Drawing.Color.Gray;
                gColor = System.Drawing.Color.FromArgb(200, gColor);
                FillPolylineFigure fpf = new FillPolylineFigure(new PointD[] {
                        new PointD(fg.FitBox.Left + d, fg.FitBox.Top - d),
                        new PointD(fg.FitBox.Left + d, fg.FitBox.Bottom + d),
                        new PointD(fg.FitBox.Right - d, fg.FitBox.Bottom + d),
                        new PointD(fg.FitBox.Right - d, fg.FitBox.Top - d)
                    }, gColor);

                fpf.StrokeColor = gColor;
                fpf.Tag = "[ColorBlock]";
                csFg.Figures.Add(fpf);
            }

            TextFigure textFg = new TextFigure(str, a.fontName, new PointD(0, 0), a.fontSize);
            // The text is white by default. A non-empty sTextColor replaces that with the first
            // colour etcHelper parses from it, and an empty parse result keeps white.
            textFg.FillColor = System.Drawing.Color.White;

            if (!string.IsNullOrEmpty(sTextColor))
            {
                var list = a.etcHelper.GetcolorRGBList(sTextColor);
                if (list != null && list.Count > 0)
                    textFg.FillColor = list[0];
            }

            // The bounds are measured, the text is shifted so its centre matches the frame centre,
            // and the bounds are measured again after the move. For example, frame centre (6,-3)
            // and text centre (5,2) give a shift of (1,-5).
            textFg.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(textFg, a.vh));
            textFg.Move(new Vector2D(fg.FitBox.CenterX - textFg.FitBox.CenterX, fg.FitBox.CenterY - textFg.FitBox.CenterY));
            textFg.SetBoundBoxes(ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(textFg, a.vh));
            textFg.Tag = textTag;

            // The colour-block tag is applied only when textTag gave an empty tag and sColor is
            // exactly "B".
            if (string.IsNullOrEmpty(textFg.Tag.ToString()))
                if (!string.IsNullOrEmpty(sColor) && sColor == "B") textFg.Tag = "[ColorBlock]";

            csFg.Figures.Add(fg);
            csFg.Figures.Add(textFg);
            // Moves frame, fill and text together. When pf came from CreateTextFrame, whose left
            // edge is at x=0, x becomes the placed frame's left edge.
            csFg.Move(new Vector2D(x, y));
            csFg.SetBoundBoxes();

            // The compound is tagged with its text, or with an empty string, and never with null.
            if (!string.IsNullOrEmpty(str))
                csFg.Tag = str;
            else
                csFg.Tag = string.Empty;

            return csFg;
        }


        /// <summary>
        /// Passed by ref to both helpers, so the struct is not copied on each call. The view
        /// handler measures text bounds, the gaps pad the frame, and etcHelper parses text colours.
        /// </summary>
        struct TextLayoutInfo
        {
            public string fontName;
            public double fontSize;
            public ZenbeNex.View.ViewHandler vh;
            public double widthGap;
            public double heightGap;
            public EtcHelper etcHelper;
        }
    }
    #endregion
}
