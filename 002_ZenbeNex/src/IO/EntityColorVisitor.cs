/*
 * Walks DXF entities by the library's visitor pattern and asks each one for its layer and its
 * effective color. The color is resolved through a wireframe model-space draw context, set up like
 * AutoCAD for a white or a black background. VisitEntities makes each entity call back the
 * matching Visit overload, and nearly every overload goes to Register. For block references, the
 * reference itself is registered first. The block's entities are then visited by a child visitor,
 * whose context is derived from the parent context and that reference, so colors inherited from
 * the block resolve against the insert. Several entity kinds are passed over.
 */
using System.Collections.Generic;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.InventorDrawing;
using WW.Cad.Model.Tables;
using WW.Drawing;
using Wireframe = WW.Cad.Drawing.DrawContext.Wireframe;

namespace ZenbeNex.IO
{
    public class EntityColorVisitor : IEntityVisitor
    {
        /// <summary>
        /// The context used by GetLayer and GetColor. Nested visitors derive theirs from the
        /// parent's, one level per block reference.
        /// </summary>
        private readonly Wireframe context;
        /// <summary>
        /// lightBackground selects the white-background configuration; otherwise the black one is
        /// used. The identity matrix leaves model coordinates untransformed.
        /// </summary>
        public EntityColorVisitor(DxfModel model, bool lightBackground)
        {
            context = new Wireframe.ModelSpace(model, 
                lightBackground ? GraphicsConfig.AcadLikeWithWhiteBackground : GraphicsConfig.AcadLikeWithBlackBackground,
                WW.Math.Matrix4D.Identity);
        }

        /// <summary>
        /// Used only for block contents. The child context is created from the parent's context and
        /// the inserting entity, with no extra transform.
        /// </summary>
        private EntityColorVisitor(EntityColorVisitor parent,DxfEntity insertEntity)
        {
            this.context = parent.context.CreateChildContext(insertEntity, WW.Math.Matrix4D.Identity);
        }

        /// <summary>
        /// The layer and color are resolved under this visitor's context, so the same block entity
        /// can resolve differently under different inserts.
        /// </summary>
        private void Register(DxfEntity entity)
        {
            DxfLayer layer = entity.GetLayer(context);
            ArgbColor color = entity.GetColor(context);
        }

        /// <summary>
        /// Accept dispatches each entity to its concrete Visit overload; an empty sequence does
        /// nothing.
        /// </summary>
        public void VisitEntities(IEnumerable<DxfEntity> entities)
        {
            foreach (DxfEntity e in entities)
                e.Accept(this);
        }

        #region IEntityVisitor ƒƒ“ƒo

        public void Visit(Dxf3DFace face)
        {
            Register(face);
        }

        public void Visit(Dxf3DSolid solid)
        {
            Register(solid);
        }

        public void Visit(DxfArc arc)
        {
            Register(arc);
        }

        public void Visit(DxfAttribute attribute)
        {
            Register(attribute);
        }

        public void Visit(DxfAttributeDefinition attributeDefinition)
        {
            Register(attributeDefinition);
        }

        public void Visit(DxfCircle circle)
        {
            Register(circle);
        }

        public void Visit(DxfDimension.Aligned dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Angular3Point dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Angular4Point dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Diametric dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Linear dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Ordinate dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfDimension.Radial dimension)
        {
            Register(dimension);
        }

        public void Visit(DxfEllipse ellipse)
        {
            Register(ellipse);
        }

        public void Visit(DxfHatch hatch)
        {
            Register(hatch);
        }

        public void Visit(DxfImage image)
        {
            Register(image);
        }

        public void Visit(DxfWipeout image)
        {
            Register(image);
        }

        public void Visit(DxfInsert insert)
        {
            // The insert is registered under the current context before its contents, and a null
            // Block skips the contents. Inserts nested inside the block recurse one level deeper.
            Register(insert);
            DxfBlock block = insert.Block;
            if (block != null)
            {
                EntityColorVisitor visitor = new EntityColorVisitor(this,insert);
                visitor.VisitEntities(block.Entities);
            }
        }

        public void Visit(DxfIDBlockReference insert)
        {
            // Handled like DxfInsert: the reference itself, then its block's entities under a
            // child context.
            Register(insert);
            DxfBlock block = insert.Block;
            if (block != null)
            {
                EntityColorVisitor visitor = new EntityColorVisitor(this, insert);
                visitor.VisitEntities(block.Entities);
            }
        }

        public void Visit(DxfLeader leader)
        {
            Register(leader);
        }

        public void Visit(DxfLine line)
        {
            Register(line);
        }

        public void Visit(DxfLwPolyline polyline)
        {
            Register(polyline);
        }

        /// <summary>
        /// Mesh faces are not registered.
        /// </summary>
        public void Visit(DxfMeshFace meshFace)
        {
        }

        public void Visit(DxfMLine mline)
        {
            Register(mline);
        }

        public void Visit(DxfMText mtext)
        {
            Register(mtext);
        }

        public void Visit(DxfPoint point)
        {
            Register(point);
        }

        public void Visit(DxfPolyfaceMesh mesh)
        {
            Register(mesh);
        }

        public void Visit(DxfPolygonMesh mesh)
        {
            Register(mesh);
        }

        public void Visit(DxfPolygonSplineMesh mesh)
        {
            Register(mesh);
        }

        public void Visit(DxfPolyline2D polyline)
        {
            Register(polyline);
        }

        public void Visit(DxfPolyline2DSpline polyline)
        {
            Register(polyline);
        }

        public void Visit(DxfPolyline3D polyline)
        {
            Register(polyline);
        }

        public void Visit(DxfPolyline3DSpline polyline)
        {
            Register(polyline);
        }

        public void Visit(DxfRay ray)
        {
            Register(ray);
        }

        public void Visit(DxfShape shape)
        {
            Register(shape);
        }

        public void Visit(WW.Cad.Model.Entities.DxfRegion region)
        {
            Register(region);
        }

        public void Visit(WW.Cad.Model.Entities.DxfBody body)
        {
            Register(body);
        }

        /// <summary>
        /// Sequence ends are not registered.
        /// </summary>
        public void Visit(DxfSequenceEnd sequenceEnd)
        {
        }

        public void Visit(DxfSolid solid)
        {
            Register(solid);
        }

        public void Visit(DxfSpline spline)
        {
            Register(spline);
        }

        public void Visit(DxfTable table)
        {
            Register(table);
        }

        public void Visit(DxfText text)
        {
            Register(text);
        }

        public void Visit(DxfTolerance tolerance)
        {
            Register(tolerance);
        }

        /// <summary>
        /// 2D vertices are not registered.
        /// </summary>
        public void Visit(DxfVertex2D vertex)
        {
        }

        /// <summary>
        /// 3D vertices are not registered.
        /// </summary>
        public void Visit(DxfVertex3D vertex)
        {
        }

        public void Visit(DxfViewport viewport)
        {
            Register(viewport);
        }

        public void Visit(DxfXLine xline)
        {
            Register(xline);
        }

        public void Visit(DxfOle ole)
        {
            Register(ole);
        }

        /// <summary>
        /// Multileaders are not registered.
        /// </summary>
        public void Visit(DxfMLeader mleader)
        {
        }

        /// <summary>
        /// Proxy entities are not registered.
        /// </summary>
        public void Visit(DxfProxyEntity proxyEntity)
        {
        }
        #endregion
    }
}
