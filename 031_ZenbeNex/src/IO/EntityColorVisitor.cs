/*
 * Walks DXF entities with the visitor pattern and asks each one for its layer and ARGB colour, as
 * resolved in a wireframe draw context. The public constructor builds a model-space context whose
 * graphics config depends on the background. VisitEntities dispatches each entity to its typed
 * Visit overload, and most overloads call Register. An insert with a block creates a child visitor
 * whose context is derived from the parent's, so block contents are resolved inside the insert
 * that places them, down through nested inserts.
 */
using System.Collections.Generic;
using ZenbeNex.Util;
using WW.Cad.Drawing;
using WW.Cad.Model;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Drawing;
using WW.Math;

namespace ZenbeNex.IO{
	public class EntityColorVisitor : IEntityVisitor{
		/// <summary>
		/// Context that Register resolves against, fixed at construction: root visitors hold a
		/// model-space context, and child visitors hold one derived from their parent's.
		/// </summary>
		DrawContext.Wireframe context;

		/// <summary>
		/// The background choice feeds the graphics config that colour resolution later uses, and
		/// the context starts untransformed at the identity matrix.
		/// </summary>
		public EntityColorVisitor( DxfModel model, bool lightBackground ){
			GraphicsConfig graphicsConfig = lightBackground ? GraphicsConfig.AcadLikeWithWhiteBackground : GraphicsConfig.AcadLikeWithBlackBackground;
			context = new DrawContext.Wireframe.ModelSpace( model, graphicsConfig, Matrix4D.Identity );
		}

		/// <summary>
		/// Used only for the block contents of an insert: the child context is created from the
		/// parent's with the insert entity, so entities in the block are resolved with that insert
		/// as their parent.
		/// </summary>
		EntityColorVisitor ( EntityColorVisitor parent, DxfEntity insertEntity ){
			context = parent.context.CreateChildContext( insertEntity, Matrix4D.Identity );
		}

		/// <summary>
		/// Resolves the entity's layer and colour through the current context, which carries any
		/// enclosing inserts.
		/// </summary>
		private void Register( DxfEntity entity ){
			DxfLayer layer = entity.GetLayer ( context );
			ArgbColor color = entity.GetColor ( context );
		}

		/// <summary>
		/// Double dispatch: Accept calls back the Visit overload that matches the entity's runtime
		/// type.
		/// </summary>
		public void VisitEntities( IEnumerable<DxfEntity> entities ){
			foreach( DxfEntity entity in entities ){
				entity.Accept( this );
			}
		}

		public void Visit( Dxf3DFace face ){
			Register( face );
		}

		public void Visit( Dxf3DSolid solid ){
			Register( solid );
		}

		public void Visit( DxfArc arc ){
			Register( arc );
		}

		public void Visit( DxfAttribute attribute ){
			Register( attribute );
		}

		public void Visit( DxfAttributeDefinition attributeDefinition ){
			Register( attributeDefinition );
		}

		public void Visit( DxfCircle circle ){
			Register( circle );
		}

		public void Visit( DxfDimension.Arc dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Aligned dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Angular3Point dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Angular4Point dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Diametric dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Linear dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Ordinate dimension ){
			Register( dimension );
		}

		public void Visit( DxfDimension.Radial dimension ){
			Register( dimension );
		}

		public void Visit( DxfEllipse ellipse ){
			Register( ellipse );
		}

		public void Visit( DxfHatch hatch ){
			Register( hatch );
		}

		public void Visit( DxfImage image ){
			Register( image );
		}

		public void Visit( DxfWipeout image ){
			Register ( image );
		}

		/// <summary>
		/// The insert itself is registered first with the current context, then its block entities
		/// are registered with a child visitor. A null block leaves only the insert registered. An
		/// insert inside the block goes one level deeper, e.g. block A holding an insert of B gives
		/// a grandchild context for B's entities.
		/// </summary>
		public void Visit( DxfInsert insert ){
			Register( insert );
			DxfBlock block = insert.Block;
			if (block != null){
				EntityColorVisitor visitor = new EntityColorVisitor(this, insert);
				visitor.VisitEntities( block.Entities );
			}
		}

		/// <summary>
		/// Handled exactly like DxfInsert, for block references in Inventor drawings.
		/// </summary>
		public void Visit( WW.Cad.Model.InventorDrawing.DxfIDBlockReference insert ){
			Register( insert );
			DxfBlock block = insert.Block;
			if ( block != null ){
				EntityColorVisitor visitor = new EntityColorVisitor( this, insert );
				visitor.VisitEntities( block.Entities );
			}
		}

		public void Visit( DxfLeader leader ){
			Register( leader );
		}

		public void Visit( DxfLine line ){
			Register( line );
		}

		public void Visit( DxfLwPolyline polyline ){
			Register( polyline );
		}

		public void Visit( DxfMeshFace meshFace ){
		}

		public void Visit( DxfMLine mline ){
			Register( mline );
		}

		public void Visit( DxfMText mtext ){
			Register( mtext );
		}

		public void Visit( DxfPoint point ){
			Register( point );
		}

		public void Visit( DxfPolyfaceMesh mesh ){
			Register( mesh );
		}

		public void Visit( DxfPolygonMesh mesh ){
			Register( mesh );
		}

		public void Visit( DxfPolygonSplineMesh mesh ){
			Register( mesh );
		}

		public void Visit( DxfPolyline2D polyline ){
			Register( polyline );
		}

		public void Visit( DxfPolyline2DSpline polyline ){
			Register( polyline );
		}

		public void Visit( DxfPolyline3D polyline ){
			Register( polyline );
		}

		public void Visit( DxfPolyline3DSpline polyline ){
			Register( polyline );
		}

		public void Visit( DxfRay ray ){
			Register( ray );
		}

		public void Visit( DxfShape shape ){
			Register( shape );
		}

		public void Visit( DxfRegion region ){
			Register( region );
		}

		public void Visit( DxfBody body ){
			Register( body );
		}

		/// <summary>
		/// No-op, like the vertex, mesh-face, multileader and proxy visits, so these entities are
		/// never registered.
		/// </summary>
		public void Visit( DxfSequenceEnd sequenceEnd ){
		}

		public void Visit( DxfSolid solid ){
			Register( solid );
		}

		public void Visit( DxfSpline spline ){
			Register( spline );
		}

		public void Visit( DxfTable table ){
			Register( table );
		}

		public void Visit( DxfText text ){
			Register( text );
		}

		public void Visit( DxfTolerance tolerance ){
			Register( tolerance );
		}

		public void Visit( DxfVertex2D vertex ){
		}

		public void Visit( DxfVertex3D vertex ){
		}

		public void Visit( DxfViewport viewport ){
			Register( viewport );
		}

		public void Visit( DxfXLine xline ){
			Register( xline );
		}

		public void Visit( DxfOle ole ){
			Register( ole );
		}

		public void Visit( DxfMLeader mleader ){
		}

		public void Visit( DxfProxyEntity proxyEntity ){
		}
	}

}
