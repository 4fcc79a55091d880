/*
 * Builds a harness design document and, when a CAD control is given, prepares that control to show
 * and edit it. With a control, Create first puts a fixed key into the control's clip-exception
 * map, sets a 12.5 move grid, and adds a dot-grid layer plus one layer per HarnessLayerType name.
 * It then builds the document and moves those layers into its presenter. Finally it copies the
 * ghost grip drawers and installs a controller factory bound to the document. Without a control,
 * only the document is built, with its grid steps and the shared part and code databases.
 */
using System;
using System.Collections.Generic;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using WiringSystem.Model;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Helper
{
    public class DesignCreator : ICreator<IHarnessDesign>
    {
        /// <summary>
        /// Used as both key and value in ExceptClipSelections; Create adds it at the start and
        /// removes it only for FBD designs, so other designs keep it.
        /// </summary>
        private const int ClipSuppressKey = -9995;

        private readonly CadControl m_cadControl;
        /// <summary>
        /// When empty, Create builds the document without an id and skips the project lookup for
        /// its category.
        /// </summary>
        private readonly string m_designId = "";

        public DesignCreator(CadControl cadControl, string designId)
        {
            m_cadControl = cadControl;
            m_designId = designId;
        }
        public DesignCreator(CadControl cadControl) : this(cadControl, "")
        {
        }
        /// <summary>
        /// With no control, Create skips all CAD setup and only builds the document.
        /// </summary>
        public DesignCreator() : this(null, "")
        {
        }

        public IHarnessDesign Create()
        {
            if (m_cadControl != null)
            {
                var segmentConstraintActor = new SegmentConstaintActor(m_cadControl.SelectionService);

                IFigureContainer figureContainer = m_cadControl.FigureContainer;
                System.Diagnostics.Debug.Assert(figureContainer != null);

                IFigureMoveOffset figureMoveOffset = m_cadControl.SelectionService.FigureMoveOffset;
                // Checking first stops a second Create on the same control from adding the key
                // twice.
                if (!m_cadControl.SelectionService.ExceptClipSelections.ContainsKey(ClipSuppressKey))
                    m_cadControl.SelectionService.ExceptClipSelections.Add(
                        ClipSuppressKey, ClipSuppressKey);
                figureMoveOffset.GridX = 12.5;
                figureMoveOffset.GridY = 12.5;

                Design ProjectDB = HarnessAppSettings.ProjectDB.Find<Design>(m_designId);
                if (ProjectDB == null)
                {
                    figureContainer.AddLayer(
                    new DotGridLayer
                        (
                            m_cadControl, 12.5, 12.5
                        )
                    );
                }
                else if (ProjectDB != null)
                {
                    // The dot grid is hidden only for FBD designs; when no project record exists
                    // it stays visible.
                    figureContainer.AddLayer(
                    new DotGridLayer
                        (
                            m_cadControl, 12.5, 12.5
                        )
                        { CanVisible = ((ProjectDB.Category != DesignCategory.FBD.ToString()) ? true : false) }
                    );
                }

                // Adds one DefaultLayer per enum name in declaration order, on top of the dot
                // grid.
                var names = Enum.GetNames(typeof(HarnessLayerType));
                foreach (string name in names)
                {
                    figureContainer.AddLayer(new DefaultLayer(m_cadControl, name, true));
                }
            }
            HarnessDesign document = null;
            if (String.IsNullOrEmpty(m_designId))
            {
                document = new HarnessDesign
                    (
                        m_cadControl
                    );
            }
            else
            {
                document = new HarnessDesign
                    (
                        m_cadControl, m_designId
                    );
                Design ProjectDB = HarnessAppSettings.ProjectDB.Find<Design>(m_designId);
                if (ProjectDB != null)
                {
                    document.Category = ProjectDB.Category;
                }
            }
            document.SheetInformation.GridStepX = 12.5;
            document.SheetInformation.GridStepY = 12.5;

            document.Document.Parts = HarnessAppSettings.PartDB;
            document.Document.Codes = HarnessAppSettings.CodeDB;
            
            if (m_cadControl != null)
            {
                // This uses the layers added above, so it must come after they exist on the
                // control's container.
                var layers = AppHelper.SwapLayer(document.Presentor.FigureContainer, m_cadControl);
                document.Presentor.FigureContainer.Layers = layers;
                m_cadControl.Name = document.Id;

                var dic = new HarnessFigureToGhostGripDrawerMapCreator().Create();
                var map = m_cadControl.SelectionService.FigureCategoryToGhostGripDrawerMap;
                DictionaryUtil.Copy(dic, map);

                m_cadControl.SelectionService.FigureControllerFactory
                = new HarnessControllerFactory(document);
            }
            // For an FBD design the key added at the start is removed again, leaving -9995 out of
            // ExceptClipSelections.
            if (m_cadControl != null && document.Category.Equals("FBD"))
            {
                if (m_cadControl.SelectionService.ExceptClipSelections.ContainsKey(ClipSuppressKey))
                    m_cadControl.SelectionService.ExceptClipSelections.Remove(ClipSuppressKey);
            }
            // Forces a full collection and waits for finalizers, so each Create blocks for that
            // time before returning.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            return document;
        }
    }
}
