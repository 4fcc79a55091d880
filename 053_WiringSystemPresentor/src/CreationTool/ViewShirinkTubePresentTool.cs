/*
 * Outlines every connector part with SubType "Earth" and every joint in a color chosen by its
 * shrink-tube code. The constructor keeps connector assignments whose part-database entry is a
 * ConnectorHousing with that SubType, plus all joint assignments. It copies each kept assignment's
 * figure from the Others layer under the assignment id. Redraw gets a pen from the upper-cased
 * ShrinkTubeCode through SelectPenStyle, outlines the copied figure and writes a color legend. The
 * input and Update handlers are empty, so the selection is fixed at construction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Interfaces; (no file declares this namespace)
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;
using WiringSystem.Presentor.Helper;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;

namespace WiringSystem.Presentor.CreationTool
{
    public class ViewShirinkTubePresentTool : CreateHarnessTool, IController
    {
        private readonly IHarnessDesign m_design;
        /// <summary>
        /// Connector assignments by id, limited to parts whose SubType equals "Earth" exactly,
        /// using case-sensitive ordinal comparison.
        /// </summary>
        private readonly Dictionary<string, ConnectorAssignment> m_connectorModelMap;
        /// <summary>
        /// Copies of the matching figures under the same ids; Redraw outlines these copies rather
        /// than the figures on the layer.
        /// </summary>
        private readonly Dictionary<string, IFigure> m_copyConnectorFigureMap;

        /// <summary>
        /// All joint assignments by id, with no part filter.
        /// </summary>
        private readonly Dictionary<string, StripSplitJointAssignment> m_jointModelMap;
        private readonly Dictionary<string, IFigure> m_copyJointFigureMap;

        public ViewShirinkTubePresentTool(IHarnessDesign design)
            : base(design)
        {
            m_design = design;

            m_connectorModelMap = new Dictionary<string, ConnectorAssignment>();
            var connectorModelList = m_design.Document.PartAssignments.GetItems<ConnectorAssignment>();
            foreach (var connectorModel in connectorModelList)
            {
                var connectorPartInfo = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(connectorModel.PartId);
                // Assignments whose PartId is not found as a ConnectorHousing are left out rather
                // than drawn in gray.
                if (connectorPartInfo == null)
                {
                    continue;
                }

                if (!connectorPartInfo.SubType.Equals("Earth"))
                {
                    continue;
                }

                // Dictionary.Add throws ArgumentException if two assignments share an id; the same
                // holds for the joint loop below.
                m_connectorModelMap.Add(connectorModel.Id, connectorModel);
            }
            // Must run after the filter loop, because only the ids kept there are copied.
            m_copyConnectorFigureMap = CopyConnectorFigures(m_connectorModelMap);

            m_jointModelMap = new Dictionary<string, StripSplitJointAssignment>();
            var jointModelList = m_design.Document.PartAssignments.GetItems<StripSplitJointAssignment>();
            foreach (var jointModel in jointModelList)
            {
                m_jointModelMap.Add(jointModel.Id, jointModel);
            }
            m_copyJointFigureMap = CopyJointFigures(m_jointModelMap);
        }

        #region Void OnMouseEvent(MouseEventArgs e)
        public void OnMouseDown(MouseEventArgs e) { }
        public void OnMouseDoubleDown(MouseEventArgs e) { }
        public void OnMouseMove(MouseEventArgs e) { }
        public void OnMouseUp(MouseEventArgs e) { }
        #endregion

        public void OnKeyDown(KeyEventArgs e)
        {
            
        }
        public void Update()
        {

        }
        /// <summary>
        /// The Where and break draw at most one copy per assignment; both maps use the same unique
        /// ids, so that copy is the one stored under the assignment's id.
        /// </summary>
        public void Redraw(Graphics graphics)
        {
            foreach (var connectorModel in m_connectorModelMap)
            {
                var shirinkTube = connectorModel.Value.ShrinkTubeCode;
                // Upper-casing lets a code such as "hmt" get the same pen as "HMT", including in
                // the substring checks.
                var pen = SelectPenStyle(shirinkTube.ToUpper());

                foreach (var connectorFigure in
                                       m_copyConnectorFigureMap.Where(
                                      connectorFigure => connectorModel.Key == connectorFigure.Key))
                {
                    connectorFigure.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
                    break;
                }
            }

            foreach (var jointModel in m_jointModelMap)
            {
                var shirinkTube = jointModel.Value.ShrinkTubeCode;
                var pen = SelectPenStyle(shirinkTube.ToUpper());

                foreach (var jointFigure in
                                       m_copyJointFigureMap.Where(
                                      jointFigure => jointModel.Key == jointFigure.Key))
                {
                    jointFigure.Value.HighlightDraw(graphics, Design.Presentor.View.ViewHandler, pen, null);
                    break;
                }
            }

            
            var font = GraphicsFactory.GetFont("Arial");
            // Legend text is scaled 15x. Rows sit 1.2 scaled units (18 units) apart, color rows
            // start at x 1 and the cancel row at x 0; the colors match those in SelectPenStyle.
            graphics.ScaleTransform(15, 15);
            graphics.DrawString(" SHMT : Red", font, Brushes.Red, 1, 0f);
            graphics.DrawString(" HMT  : Yellow", font, Brushes.Yellow, 1, 1.2f);
            graphics.DrawString(" HSC  : Green", font, Brushes.Green, 1, 2.4f);
            graphics.DrawString(" None : Gray", font, Brushes.Gray, 1, 3.6f);
            graphics.DrawString("Cancel : ESC", font, Brushes.White, 0, 4.8f);
            // Clears the scale together with any transform the Graphics had before Redraw.
            graphics.ResetTransform();
        }

        public override bool CanDraw { get { return m_clickCounter >= -1; } }
        bool CanCreate { get { return m_clickCounter == 0; } }

        /// <summary>
        /// Looks up each kept id on the Others layer and stores a Copy of that figure under the
        /// same key; the lookup result is copied directly, so each kept connector is expected to
        /// have a figure there.
        /// </summary>
        private Dictionary<string, IFigure> CopyConnectorFigures(Dictionary<string, ConnectorAssignment> connectorMap)
        {
            var map = new Dictionary<string, IFigure>();

            var others = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            foreach (var connectorModel in connectorMap)
            {
                var connectorFigure = others.FindFigure(connectorModel.Key);
                var copyConnectorFigure = connectorFigure.Copy();
                map.Add(connectorModel.Key, copyConnectorFigure);
            }
            
            return map;
        }

        /// <summary>
        /// Same steps as CopyConnectorFigures; because the joint map is not filtered, every joint
        /// assignment is expected to have a figure on the Others layer.
        /// </summary>
        private Dictionary<string, IFigure> CopyJointFigures(Dictionary<string, StripSplitJointAssignment> jointMap)
        {
            var map = new Dictionary<string, IFigure>();

            var others = AppHelper.GetLayer(Design, HarnessLayerType.Others);
            foreach (var jointModel in jointMap)
            {
                var jointFigure = others.FindFigure(jointModel.Key);
                var copyJointFigure = jointFigure.Copy();
                map.Add(jointModel.Key, copyJointFigure);
            }

            return map;
        }

        /// <summary>
        /// Maps an upper-cased code to an outline pen: the exact codes SHMT, HMT and HSC give red,
        /// yellow and green, and other codes fall through to substring tests.
        /// </summary>
        private static Pen SelectPenStyle(String shirinkTube)
        {
            switch (shirinkTube)
            {
                case "SHMT":
                {
                    return PenSettingHelper.HilightPen_255Red10Round();
                }
                case "HMT":
                {
                    return PenSettingHelper.HilightPen_255Yellow10Round();
                }
                case "HSC":
                {
                    return PenSettingHelper.HilightPen_255Green10Round();
                }
                default:
                {
                    // SHMT is tested before HMT because "SHMT" contains "HMT": "XSHMT" gives red,
                    // "HMT-2" gives yellow, and an empty code reaches the gray pen.
                    if (shirinkTube.Contains("SHMT"))
                    {
                        return PenSettingHelper.HilightPen_255Red10Round();
                    }
                    if (shirinkTube.Contains("HMT"))
                    {
                        return PenSettingHelper.HilightPen_255Yellow10Round();
                    }
                    if (shirinkTube.Contains("HSC"))
                    {
                        return PenSettingHelper.HilightPen_255Green10Round();
                    }

                    return PenSettingHelper.HilightPen_255Gray10Round();
                }
            }
        }
    }
}
