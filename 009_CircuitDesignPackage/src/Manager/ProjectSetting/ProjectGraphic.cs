/*
 * Keeps per-EntityType drawing settings (color, line thickness and dash style) in GrpInfos and
 * lets callers look them up by type. The constructor runs the base constructor, creates the map
 * and then fills it through Init. GraphicAttr holds the three drawing values and can take them
 * over from another instance, either at construction or later.
 */
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectGraphic : ProjectSettingAbove
    {
        public ProjectGraphic():base()
        {
            GrpInfos = new Dictionary<EntityType, GraphicAttr>();

            #region Init
            this.Init();

            #endregion
        }

        #region PUBLIC METHODS
        /// <summary>
        /// Uses Dictionary.Add, so calling this again on a filled map throws ArgumentException on
        /// the first duplicate key. Wire is the only entry built with a type argument, which makes
        /// it yellow while the other eight are white.
        /// </summary>
        public override void Init()
        {
            GrpInfos.Add(EntityType.Device, new GraphicAttr());
            GrpInfos.Add(EntityType.Jack, new GraphicAttr());
            GrpInfos.Add(EntityType.Plug, new GraphicAttr());
            GrpInfos.Add(EntityType.GeneralPin, new GraphicAttr());
            GrpInfos.Add(EntityType.Wire, new GraphicAttr(EntityType.Wire));
            GrpInfos.Add(EntityType.SplitSplice, new GraphicAttr());
            GrpInfos.Add(EntityType.CenterStripSplice, new GraphicAttr());
            GrpInfos.Add(EntityType.Twist, new GraphicAttr());
            GrpInfos.Add(EntityType.Shield, new GraphicAttr());
        }

        public override void Add()
        {

        }

        public override void Do()
        {

        }

        public bool Contains(EntityType cet)
        {
            if (GrpInfos.Count == 0) return false;
            return GrpInfos.ContainsKey(cet);
        }

        /// <summary>
        /// Indexes the map directly, so a type with no entry throws KeyNotFoundException; call
        /// Contains first. Returns null only when the map is empty.
        /// </summary>
        public GraphicAttr GraphicInfo(EntityType cet)
        {
            if (GrpInfos.Count == 0) return null;
            return GrpInfos[cet];
        }

        #endregion
    }

    public class GraphicAttr
    {
        #region Properties

        public Color Color { get; set; }
        public float Thickness { get; set; }
        public DashStyle DashStyle { get; set; }

        #endregion

        #region Constructors

        /// <summary>
        /// Any argument other than None gives yellow, e.g. EntityType.Wire gives Color.Yellow.
        /// Every new instance starts at thickness 1.5 with a solid line.
        /// </summary>
        public GraphicAttr(EntityType cet = EntityType.None)
        {
            Color = (cet == EntityType.None) ? Color.White : Color.Yellow;
            Thickness = 1.5f;
            DashStyle = DashStyle.Solid;
        }

        /// <summary>
        /// Color, float and DashStyle are value types, so the new instance keeps its values if ga
        /// changes later.
        /// </summary>
        public GraphicAttr(GraphicAttr ga)
        {
            Color = ga.Color;
            Thickness = ga.Thickness;
            DashStyle = ga.DashStyle;
        }

        #endregion

        #region PUBLIC METHODS

        public void ChangeGraphicAttr(GraphicAttr ga)
        {
            Color = ga.Color;
            Thickness = ga.Thickness;
            DashStyle = ga.DashStyle;
        }

        #endregion
    }
}
