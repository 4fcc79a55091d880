/*
 * Builds a clip marker for a manufacturing node figure and turns it into a pending device-part
 * entity with its graphic. The constructor makes the clip graphic: a red circle when the symbol
 * registry knows the clip's symbol type, or else a part-number text. Init then centers the graphic
 * on the node and enlarges it. Operate is called afterwards and only fills an EntityOperationInfo
 * with the new entity, its connectivity, the updated parent connectivity and the figure; it
 * applies none of them.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Helper.MFG;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage.Connectivity;

namespace CircuitDesignPresentor.Create.MFG
{
    /// <summary>
    /// Holds one node figure and its clip settings, building the clip figure once in the
    /// constructor for a later Operate call.
    /// </summary>
    class ClipCreator : IOperation
    {
        IApp _app;
        ICircuitDesign _design;
        IFigure _nodeF;

        CreateClipInfo _cc;

        /// <summary>
        /// Node center that Init scales the clip around.
        /// </summary>
        PointD _fixPoint;
        IFigure _clipF;
        /// <summary>
        /// Result of Init's scaling, which then also replaces _clipF.
        /// </summary>
        IFigure _initFigure;

        public ClipCreator(IApp app, IFigure nodeF, CreateClipInfo cc)
        {
            _app = app;
            _design = app.ActiveDesign;
            _nodeF = nodeF;
            _cc = cc;

            _clipF = CreateClipFigure();
            // Must run after CreateClipFigure, because it moves and scales the figure that call
            // returned.
            Init();
        }
        private void Init()
        {
            PointD clipCenter = GetClipCenterPoint(_clipF);
            PointD ghostCenter = new PointD(_nodeF.FitBox.CenterX, _nodeF.FitBox.CenterY);
            // Shifts the clip so the point found by GetClipCenterPoint lands on the node's fit-box
            // center; e.g. a circle at (0,0) and a node centered at (40,20) give a move of
            // (40,20).
            _clipF.Move(new Vector2D(ghostCenter.X - clipCenter.X, ghostCenter.Y - clipCenter.Y));

            _fixPoint = new PointD(ghostCenter);

            // Scales by a factor of 3 about the node center, so the clip stays centered on the
            // node while it grows.
            _initFigure = _clipF.ScaleAt(3, _fixPoint);

            _clipF = _initFigure;
        }

        private PointD GetClipCenterPoint(IFigure clipFigure)
        {
            CompoundFigure cf = clipFigure as CompoundFigure;
            // Any figure that is not a compound, such as the part-number text, is centered by its
            // fit box.
            if (cf == null) return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);

            // The first circle in the compound decides the center, so later text children cannot
            // pull it off the ring.
            foreach (ICircle item in cf.Figures.OfType<ICircle>())
            {
                return new PointD(item.CenterX, item.CenterY);
            }

            return new PointD(clipFigure.FitBox.CenterX, clipFigure.FitBox.CenterY);
        }

        private IFigure CreateClipFigure()
        {
            Dictionary<string, List<IFigure>> clipSymbolRegistry = MFGMemCachedLib.SymClip;
            // Only whether the symbol type is a registry key matters here; for a known type the
            // graphic is a red circle of radius 3 at the origin, which Init later moves.
            if (clipSymbolRegistry.ContainsKey(_cc.SymbolType))
            {
                List<IFigure> figures = new List<IFigure>();

                CircleFigure circle = new CircleFigure(new PointD(0, 0), 3);
                circle.StrokeColor = System.Drawing.Color.Red;

                figures.Add(circle);

                CompoundFigure wrapFigure = new CompoundFigure(figures);
                wrapFigure.SetBoundBoxes();

                return wrapFigure;
            }
            else
            {
                // Unknown symbol types fall back to the part number as text at the node center;
                // AddClipTextFigures skips this non-compound figure.
                IFigure f = new TextFigure(_cc.PartNumber, new PointD(_nodeF.FitBox.CenterX, _nodeF.FitBox.CenterY), 2);
                // Text bounds depend on the view, so they are measured through the view handler
                // before Init reads the fit box.
                FigureItemUtil.SetTextBoundBoxes(f, _design.Presentor.View.ViewHandler);
                return f;
            }
        }

        public EntityOperationInfo Operate()
        {
            string clsName = MfgLayerCategory.Clips.ToString();
            EntityOperationInfo info = new EntityOperationInfo();

            SchmConn originPartCvty = FindQueries.Schm(_design, _nodeF.UniqueName);
            // The copy gets the new child, while the untouched original is kept as the "before"
            // value of the update pair.
            SchmConn currentPartCvty = new SchmConn(originPartCvty);
            //  Create Clip-Device Part Entity
            CircuitDesignPackage.Entity.MFG.Whpa ghostPackageEnty = new CircuitDesignPackage.Entity.MFG.Whpa()
            {
                Name = _cc.PartNumber,
                OptionExpression = _cc.Option,
                Type = (int)EntityType.DevicePart
            };
            info.CreateModels.Add(ghostPackageEnty);

            //  Create Clip-Device Part Entity Connectivity
            SchmConn cvty = new SchmConn()
            {
                Id = ghostPackageEnty.Id,
                Type = (int)EntityType.DevicePart,
                ParentId = currentPartCvty.Id
            };
            // The new connectivity takes the entity's Id and has the node's connectivity as its
            // parent, linking the clip under the node.
            info.CreateSchemCvties.Add(cvty);

            // Add WrapText to Device Part
            AddClipTextFigures(_clipF);

            // Create Ghost Graphic Entity
            _clipF.UniqueName = ghostPackageEnty.Id;
            _clipF.Category = (int)EntityType.DevicePart;
            currentPartCvty.AddChildId(cvty.Id);
            info.UpdateSchemCvties.Add(new Lemonade.Pair<ICircuitEntity, ICircuitEntity>(originPartCvty, currentPartCvty));
            // The figure is queued for the Clips layer category named at the top of Operate.
            info.CreateFigures.Add(new Lemonade.Pair<IFigure, string>(_clipF, clsName));

            return info;
        }

        private void AddClipTextFigures(IFigure clipF)
        {
            CompoundFigure cf = clipF as CompoundFigure;
            if (cf == null) return;

            // The clip code goes above the box and the part number below it; each is added only
            // when its value is non-empty.
            Rectangle2D bound = new Rectangle2D(cf.FitBox);
            if (!string.IsNullOrEmpty(_cc.ClipCode))
            {
                TextFigure codeText = GetClipText(clipF.FitBox, _cc.ClipCode, "ClipCode", 0, _cc.RazorType);

                cf.Figures.Add(codeText);
                cf.SetBoundBoxes();

            }
            if (!string.IsNullOrEmpty(_cc.PartNumber))
            {
                // FitBox is read again after the SetBoundBoxes call above, so the part number is
                // placed against the box that call leaves.
                TextFigure numText = GetClipText(clipF.FitBox, _cc.PartNumber, "PartNumber", 0, _cc.RazorType);

                cf.Figures.Add(numText);
                cf.SetBoundBoxes();
            }
        }

        private TextFigure GetClipText(IRectangle2D bound, string text, string tag, double rotAngle, string razortype)
        {
            if (string.IsNullOrEmpty(text)) return null;

            TextFigure tf = new TextFigure();
            TextFigure tf2 = new TextFigure();
            Vector2D moveV = new Vector2D();

            // Only the tags "ClipCode" and "PartNumber" get a created and positioned text; any
            // other tag returns an empty TextFigure.
            if (tag == "ClipCode")
            {
                tf = CreateTextFigure(new PointD(0, 0), text, "ClipCode", 1.2, "RomanS", 0.6, System.Drawing.Color.Red);
                // Centers the text horizontally on the bound and puts the text's Bottom edge on
                // the bound's Top edge.
                moveV = new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Top - tf.FitBox.Bottom);
                tf.Move(moveV);
            }
            if (tag == "PartNumber")
            {
                tf = CreateTextFigure(new PointD(0, 0), text, "PartNumber", 1.2, "RomanS", 0.6, System.Drawing.Color.LightGreen);
                // Puts the text's Top edge on the bound's Bottom edge, mirroring the clip-code
                // placement.
                moveV = new Vector2D(bound.CenterX - tf.FitBox.CenterX, bound.Bottom - tf.FitBox.Top);
                tf.Move(moveV);
            }
            return tf;
        }

        private TextFigure CreateTextFigure(PointD inPt, string text, object tag, double fSize, string font, double ratio, System.Drawing.Color color)
        {
            // Text height follows the sheet grid; e.g. a GridStepX of 2.5 with fSize 1.2 gives
            // 3.0.
            double textSize = _design.Sheet.GridStepX * fSize;
            TextFigure tf = new TextFigure(text, font, inPt, textSize) { Tag = tag, FillColor = color, FontWidthRatio = (float)ratio };

            // Bounds are measured through the view handler so that the fit-box-based placement in
            // GetClipText uses real text extents.
            FigureItemUtil.SetTextBoundBoxes(tf, _design.Presentor.View.ViewHandler);

            return tf;
        }

    }
}
