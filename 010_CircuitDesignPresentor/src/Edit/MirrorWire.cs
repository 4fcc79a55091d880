/*
 * Mirrors one wire segment figure across an axis as part of a batch whose shared state lives in
 * MirrorDatas (`_mds`). The constructor computes the mirrored line and registers this actor, then
 * pulls in related actors: unselected segments glued to it, splices, connectors and devices on the
 * wire, and the wire set's indicators. Do then turns each actor into undo actions. A segment that
 * received no move points is mirrored whole with its text and symbols. A segment that did receive
 * them keeps its shape and only has the glued endpoints moved onto the mirrored neighbour's ends,
 * so AddMovePoint must run before Do.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Schematic;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using CircuitDesignPackage;
using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Edit
{
   internal class MirrorWire : MirrorActor
   {
      #region Members

      #region Private Fields

      /// <summary>
      /// Mirrored copy of this segment, made in the constructor before registration so its
      /// endpoints can be handed to glued neighbours as move targets.
      /// </summary>
      ILineSegment _ls;

      #endregion

      #region Public Properties

      /// <summary>
      /// Endpoint targets pushed in by neighbouring mirrored segments, one per PointType. Any entry
      /// switches Do from mirroring to stretching.
      /// </summary>
      public Dictionary<PointType, PointD> PointMovers { get; set; }
      #endregion

      #endregion

      #region Constructors

      public MirrorWire(MirrorDatas mds, IFigure f)
         : base(mds, f)
      {
         // The `as` cast yields null if the mirrored figure is not an ILineSegment.
         _ls = f.Mirror(mds.Axis, mds.AxisPosition) as ILineSegment;

         // Must exist before Register, because neighbours created during registration can find
         // this actor in `_mds` and call AddMovePoint on it.
         PointMovers = new Dictionary<PointType, PointD>();

         // Runs last so that `_ls` and PointMovers are ready for any neighbour that looks this
         // actor up.
         Register();
      }

      #endregion

      #region Public Methods

      public override List<IAction> Do()
      {
         // The segment's schematic parent is the wire, used below for indicator and text layout
         // bookkeeping keyed by wire id.
         SchmConn schmSegment = FindQueries.Schm(_mds.Diagram, _f);
         SchmConn schmWire    = FindQueries.Schm(_mds.Diagram, schmSegment.ParentId);
         ILayer wireLayer     = AppHelper.GetLayer(_mds.Diagram, CircuitLayerCategory.Wires.ToString());

         List<IAction> mirrorActions = new List<IAction>();
         
         IAction changeGeomAction;

         if (CanMirror())
         {
            // Mirrors again rather than reusing `_ls`; `_chf` is what the change-geometry action
            // and the bookkeeping after the branch use.
            _chf = _f.Mirror( _mds.Axis, _mds.AxisPosition );         
            changeGeomAction = GetChangeGeomAction(wireLayer, _f, _chf);

            mirrorActions.Add(changeGeomAction);

            List<IAction> followTextActions = GetFollowTextMirrorActions(schmSegment);            
            mirrorActions.AddRange(followTextActions);

            // If Exist Indicator
            List<IAction> followSymbolActions = this.GetFollowSymbolMirrorActions(schmSegment, null);
            mirrorActions.AddRange(followSymbolActions);
         }
         else
         {
            // Stretch path: for example, a mover Start→(10,5) sets X1=10, Y1=5 and leaves the
            // other end where it was.
            _chf = _f.Copy();

            ILineSegment geom = _chf as ILineSegment;
            foreach( KeyValuePair<PointType, PointD> mover in PointMovers )
            {
               // Any key other than Start is treated as the End point.
               if( mover.Key == PointType.Start )
               {
                  geom.X1 = mover.Value.X;
                  geom.Y1 = mover.Value.Y;
               }
               else
               {
                  geom.X2 = mover.Value.X;
                  geom.Y2 = mover.Value.Y;
               }
            }
            // Bound boxes are recomputed after the endpoint edits so the new geometry is
            // hit-tested correctly.
            _chf.SetBoundBoxes();

            changeGeomAction = GetChangeGeomAction(wireLayer, _f, _chf);
            mirrorActions.Add(changeGeomAction);
         }

         // Both paths record indicator regeneration and text layout using the final geometry in
         // `_chf`.
         AddIndicatorRegenInfo( schmWire, schmSegment, _chf );
         _mds.AddWireSegmentSchmForTextLayout( schmWire.Id, schmSegment.Id, _chf );

         return mirrorActions;
      }
      #endregion

      #region Protected Methods

      /// <summary>
      /// Adds itself to `_mds` first, so re-entrant lookups through ContainsActor find it and no
      /// second actor is built for the same figure. Only selected segments pull in neighbours,
      /// splices and components, while every segment, neighbours included, checks indicators.
      /// </summary>
      protected override void Register()
      {
         _mds.AddMirrorer( _f.UniqueName, this );
         SchmConn schmSegment = FindQueries.Schm(_mds.Diagram, _f);
         SchmConn schmWire    = FindQueries.Schm(_mds.Diagram, schmSegment.ParentId);

         if (_mds.Selected(schmSegment.Id))
         {
            RegisterUnselectedNeighborSegment(schmSegment);
            RegisterSplices                  (schmSegment);
            RegisterComponents               (schmWire);
         }

         RegisterIndicators(schmWire);
      }
      #endregion

      #region Private Methods

      /// <summary>
      /// A neighbour glued at its Start gets this segment's mirrored end (X2,Y2), and one glued at
      /// its End gets the mirrored start (X1,Y1). Selected neighbours are skipped because they
      /// mirror themselves.
      /// </summary>
      private void RegisterUnselectedNeighborSegment(SchmConn segmentSchm)
      {         
         foreach (GluePoint gp in segmentSchm.GluePoints)
         {
            foreach (GlueElement glueier in gp.Glueiers)
            {
               string nSegUniqueName = glueier.SchemSegmentId;
               if ( _mds.Selected(nSegUniqueName) ) continue;

               if( _mds.ContainsActor(nSegUniqueName) )
               {
                  // Reuses the existing actor. If that actor is not a MirrorWire the cast yields
                  // null.
                  var nSegMirrorer = _mds.Mirrors[nSegUniqueName] as MirrorWire;

                  if (glueier.GluePointType == PointType.Start) nSegMirrorer.AddMovePoint(glueier.GluePointType, new PointD(_ls.X2, _ls.Y2));
                  if (glueier.GluePointType == PointType.End)   nSegMirrorer.AddMovePoint(glueier.GluePointType, new PointD(_ls.X1, _ls.Y1));
               }
               else
               {
                  IFigure nSegment = CircuitFindHelper.FindFigure(_mds.Diagram, nSegUniqueName, CircuitLayerCategory.Wires);                  
                  // A new neighbour is unselected, so its own Register only runs AddMirrorer and
                  // RegisterIndicators.
                  var nSegMirrorer = new MirrorWire(_mds, nSegment);

                  if (glueier.GluePointType == PointType.Start) nSegMirrorer.AddMovePoint(glueier.GluePointType, new PointD(_ls.X2, _ls.Y2));
                  if (glueier.GluePointType == PointType.End)   nSegMirrorer.AddMovePoint(glueier.GluePointType, new PointD(_ls.X1, _ls.Y1));
               }
            }
         }
      }

      /// <summary>
      /// Registers indicator actors only once every child of the wire set is fully selected. The
      /// set is marked complete before the indicators are created, so later segments of the same
      /// set return early.
      /// </summary>
      private void RegisterIndicators( SchmConn schmWire )
      {
         if (!schmWire.ExistParent)
            return;

         SchmConn schmWireSet = FindQueries.Schm(_mds.Diagram, schmWire.ParentId);

         if (_mds.ContainsCompleteSchm(schmWireSet.Id))
            return;

         foreach( string childUniqueName in schmWireSet.ChildIds.Keys )
         {
            SchmConn connSchm = FindQueries.Schm(_mds.Diagram, childUniqueName);
            // Returns from the whole method at the first child that is not fully selected, so the
            // set is not marked complete.
            if (!BoolQueries.SelectedAll( connSchm, _mds.Selecteds )) return;
         }
         _mds.AddCompleteSchm(schmWireSet.Id);

         foreach (string indicatorUniqueName in schmWireSet.MatchIds.Keys)
         {
            if (_mds.ContainsActor(indicatorUniqueName))
            {
               continue;
            }
            else
            {
               IFigure indicator = CircuitFindHelper.FindFigure(_mds.Diagram, indicatorUniqueName, CircuitLayerCategory.Indicators);
               MirrorIndicator mIndicator = new MirrorIndicator(_mds, indicator);
            }
         }
      }

      /// <summary>
      /// For each connection matched to the wire, looks up the owning entity and, unless the owner
      /// is itself selected, builds a connector or device actor from the matching layer. Wire
      /// owners and unlisted types get nothing.
      /// </summary>
      private void RegisterComponents( SchmConn schmWire )
      {
         foreach (string conUniqueName in schmWire.MatchIds.Keys)
         {
            SchmConn connSchm  = FindQueries.Schm(_mds.Diagram, conUniqueName);
            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, connSchm.ParentId);

            if (_mds.Selected(ownerSchm.Id)) continue;

            switch ((EntityType)ownerSchm.Type)
            {
               case EntityType.Junction:
               case EntityType.CrossOver:
               case EntityType.Connector:
                  IFigure conn = CircuitFindHelper.FindFigure(_mds.Diagram, ownerSchm.Id, CircuitLayerCategory.Junction);
                  MirrorConnector mConnector = new MirrorConnector(_mds, conn);
                  break;

               case EntityType.Device:
               case EntityType.DeviceSet:
                  IFigure device = CircuitFindHelper.FindFigure(_mds.Diagram, ownerSchm.Id, CircuitLayerCategory.DeviceDocks);
                  MirrorDevice mDevice = new MirrorDevice(_mds, device);
                  break;

               case EntityType.Wire:
                  break;
            }

         }
      }

      /// <summary>
      /// 밉힌선 코너에 붙은 선의 세그먼트에 스플라이스가 붙어있으면 이 밉힌 선과 같이 이동하도록 하기 위하여 스플라이스 기하를 저장한다.
      /// </summary>
      private void RegisterSplices(SchmConn schmSegment)
      {
         // Uses the segment's own match ids, not the wire's, and builds actors only for the three
         // splice types.
         foreach (string conUniqueName in schmSegment.MatchIds.Keys)
         {
            SchmConn connSchm  = FindQueries.Schm(_mds.Diagram, conUniqueName);
            SchmConn ownerSchm = FindQueries.Schm(_mds.Diagram, connSchm.ParentId);
            
            if (_mds.Selected(ownerSchm.Id)) continue;

            switch ((EntityType)ownerSchm.Type)
            {
               case EntityType.StubSplice:
               case EntityType.RungSplice:
               case EntityType.SchematicSplice:
                  IFigure splice    = CircuitFindHelper.FindFigure(_mds.Diagram, ownerSchm.Id, CircuitLayerCategory.Splices);
                  MirrorSplice mSplice = new MirrorSplice(_mds, splice);
                  break;
            }
         }
      }

      /// <summary>
      /// The first target per point type wins, and later calls for the same type are ignored.
      /// </summary>
      public void AddMovePoint( PointType pt, PointD p )
      {
         if (PointMovers.ContainsKey(pt)) return;

         if( pt == PointType.Start )
            PointMovers.Add( pt, p );
         else
            PointMovers.Add( pt, p );
      }


      /// <summary>
      /// True only when no neighbour has supplied a move point.
      /// </summary>
      private bool CanMirror()
      {
         if (PointMovers.Count == 0) return true;
         return false;
      }

      /// <summary>
      /// Skipped when the whole wire set is already complete. Otherwise each segment is recorded
      /// once with its ghost geometry, using the same completion store as the wire set ids.
      /// </summary>
      private void AddIndicatorRegenInfo(SchmConn schmWire, SchmConn schmSegment, IFigure ghostSegment)
      {
         if (!schmWire.ExistParent) return;
         string schmWireSetId = schmWire.ParentId;
         if (_mds.ContainsCompleteSchm(schmWireSetId)) return;
         if (_mds.ContainsCompleteSchm(schmSegment.Id)) return;
         _mds.AddCompleteSchm(schmSegment.Id);
         _mds.BatchActions.AddIndicatorReGenGhostSegment( schmWireSetId, schmSegment.Id, ghostSegment );
      }

      #endregion
   }
}
