/*
 * Holds a drawing style (colour, line thickness, dash pattern) for each of nine entity types.
 * Every style starts at thickness 1.5 and solid. Only the wire entry is built with its entity
 * type, which makes it yellow; every other entry starts white. Callers can test for a type with
 * Contains and then read its style with GraphicInfo.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CircuitDesignPackage.Manager.ProjectSetting
{
    public class ProjectGraphic : ProjectSettingAbove
    {
        public ProjectGraphic()
        {
            GrpInfos = new Dictionary<EntityType, GraphicAttr>();
            Init();
        }

        /// <summary>
        /// As with Add, a second call on the same instance throws on the first existing key.
        /// </summary>
        public override void Init()
        {
            this.GrpInfos.Add(EntityType.Device, new GraphicAttr());
            this.GrpInfos.Add(EntityType.Jack, new GraphicAttr());
            this.GrpInfos.Add(EntityType.Plug, new GraphicAttr());
            this.GrpInfos.Add(EntityType.GeneralPin, new GraphicAttr());
            this.GrpInfos.Add(EntityType.Wire, new GraphicAttr(EntityType.Wire));
            this.GrpInfos.Add(EntityType.SplitSplice, new GraphicAttr());
            this.GrpInfos.Add(EntityType.CenterStripSplice, new GraphicAttr());
            this.GrpInfos.Add(EntityType.Twist, new GraphicAttr());
            this.GrpInfos.Add(EntityType.Shield, new GraphicAttr());
        }

        public override void Add()
        {
        }

        public override void Do()
        {
        }

        public bool Contains(EntityType cet)
        {
            // The empty check returns false before the key lookup.
            if (GrpInfos.Count == 0)
                return false;
            return GrpInfos.ContainsKey(cet);
        }

        /// <summary>
        /// Returns null only when the table is empty. For a type that is not present in a non-empty
        /// table, the indexer throws KeyNotFoundException, so check with Contains first.
        /// </summary>
        public GraphicAttr GraphicInfo(EntityType cet)
        {
            if (GrpInfos.Count == 0)
                return null;
            return GrpInfos[cet];
        }
    }

    public class GraphicAttr
    {
        public Color Color { get; set; }
        public float Thickness { get; set; }
        public DashStyle DashStyle { get; set; }

        public GraphicAttr(EntityType cet = EntityType.None)
        {
            // Any type other than None gives yellow: GraphicAttr() is white,
            // GraphicAttr(EntityType.Wire) is yellow.
            Color = cet == EntityType.None ? Color.White : Color.Yellow;
            Thickness = 1.5f;
            DashStyle = DashStyle.Solid;
        }

        public GraphicAttr(GraphicAttr ga)
        {
            this.Color = ga.Color;
            this.Thickness = ga.Thickness;
            this.DashStyle = ga.DashStyle;
        }

        /// <summary>
        /// Overwrites all three values in place, so a table entry keeps its object identity.
        /// </summary>
        public void ChangeGraphicAttr(GraphicAttr ga)
        {
            this.Color = ga.Color;
            this.Thickness = ga.Thickness;
            this.DashStyle = ga.DashStyle;
        }
    }
}
