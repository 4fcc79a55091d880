// Stand-in for netDxf 0.x (not the real library): DxfDocument, the entity lists with Load and Save of ASCII DXF files, written from the calls this project makes.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using netDxf.Blocks;
using netDxf.Entities;
using netDxf.Header;
using netDxf.IO;

namespace netDxf
{
    /// <summary>
    /// A DXF drawing: the block definitions and the entities of the model space, sorted into
    /// one list per kind. Load reads an ASCII DXF file, Save writes one.
    /// </summary>
    public class DxfDocument
    {
        private readonly List<IEntityObject> m_entities = new List<IEntityObject>();
        private readonly List<Block> m_blocks = new List<Block>();
        private readonly List<Point> m_points = new List<Point>();
        private readonly List<Line> m_lines = new List<Line>();
        private readonly List<Circle> m_circles = new List<Circle>();
        private readonly List<Arc> m_arcs = new List<Arc>();
        private readonly List<Ellipse> m_ellipses = new List<Ellipse>();
        private readonly List<IPolyline> m_polylines = new List<IPolyline>();
        private readonly List<NurbsCurve> m_nurbsCurves = new List<NurbsCurve>();
        private readonly List<Solid> m_solids = new List<Solid>();
        private readonly List<Text> m_texts = new List<Text>();

        public ReadOnlyCollection<Block> Blocks
        {
            get { return m_blocks.AsReadOnly(); }
        }

        public ReadOnlyCollection<Point> Points
        {
            get { return m_points.AsReadOnly(); }
        }

        public ReadOnlyCollection<Line> Lines
        {
            get { return m_lines.AsReadOnly(); }
        }

        public ReadOnlyCollection<Circle> Circles
        {
            get { return m_circles.AsReadOnly(); }
        }

        public ReadOnlyCollection<Arc> Arcs
        {
            get { return m_arcs.AsReadOnly(); }
        }

        public ReadOnlyCollection<Ellipse> Ellipses
        {
            get { return m_ellipses.AsReadOnly(); }
        }

        /// <summary>Polylines of both kinds, Polyline and LightWeightPolyline.</summary>
        public ReadOnlyCollection<IPolyline> Polylines
        {
            get { return m_polylines.AsReadOnly(); }
        }

        public ReadOnlyCollection<NurbsCurve> NurbsCurves
        {
            get { return m_nurbsCurves.AsReadOnly(); }
        }

        public ReadOnlyCollection<Solid> Solids
        {
            get { return m_solids.AsReadOnly(); }
        }

        public ReadOnlyCollection<Text> Texts
        {
            get { return m_texts.AsReadOnly(); }
        }

        /// <summary>Adds an entity to the model space.</summary>
        public void AddEntity(IEntityObject entity)
        {
            if (entity == null)
                throw new ArgumentNullException(nameof(entity));

            switch (entity.Type)
            {
                case EntityType.Point:
                    m_points.Add((Point)entity);
                    break;
                case EntityType.Line:
                    m_lines.Add((Line)entity);
                    break;
                case EntityType.Circle:
                    m_circles.Add((Circle)entity);
                    break;
                case EntityType.Arc:
                    m_arcs.Add((Arc)entity);
                    break;
                case EntityType.Ellipse:
                    m_ellipses.Add((Ellipse)entity);
                    break;
                case EntityType.LightweightPolyline:
                case EntityType.Polyline:
                    m_polylines.Add((IPolyline)entity);
                    break;
                case EntityType.NurbsCurve:
                    m_nurbsCurves.Add((NurbsCurve)entity);
                    break;
                case EntityType.Solid:
                    m_solids.Add((Solid)entity);
                    break;
                case EntityType.Text:
                    m_texts.Add((Text)entity);
                    break;
                default:
                    throw new ArgumentException("Entity type " + entity.Type + " is not supported.", nameof(entity));
            }
            m_entities.Add(entity);
        }

        /// <summary>Replaces the content of the document with the ASCII DXF file.</summary>
        public void Load(string file)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            DxfReader reader = new DxfReader();
            reader.Read(file);

            Clear();
            m_blocks.AddRange(reader.Blocks);
            foreach (IEntityObject entity in reader.Entities)
                AddEntity(entity);
        }

        /// <summary>Writes the document as an ASCII DXF file of the given version.</summary>
        public void Save(string file, DxfVersion dxfVersion)
        {
            if (file == null)
                throw new ArgumentNullException(nameof(file));

            DxfWriter writer = new DxfWriter(dxfVersion);
            writer.Write(file, m_blocks, m_entities);
        }

        private void Clear()
        {
            m_entities.Clear();
            m_blocks.Clear();
            m_points.Clear();
            m_lines.Clear();
            m_circles.Clear();
            m_arcs.Clear();
            m_ellipses.Clear();
            m_polylines.Clear();
            m_nurbsCurves.Clear();
            m_solids.Clear();
            m_texts.Clear();
        }
    }
}
