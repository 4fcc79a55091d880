/*
 * Splits one segment of a design into two segments, with a new node at a given point, and returns
 * the whole edit as an EntityOperationInfo for the caller to apply. Operate reads the segment's
 * tube children, queues the old segment for deletion, and builds two bundle models with the given
 * lengths. It also builds their segment figures, a node connection and figure that glue the two
 * halves together, and updated copies of the two original end nodes that glue to the new halves.
 * The public lists are filled only while Operate runs, so read them after it.
 */
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Entity.Text; (no file declares this namespace)
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Create.Text.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Delete;
using CircuitDesignPresentor.Helper.MFG;


namespace CircuitDesignPresentor.Create.MFG {
	public class InsertNodeCreator : IOperation {
		private readonly ICircuitDesign _design;
		private readonly string _segmentId;
		private readonly double _lLen;
		private readonly double _rLen;
		private readonly PointD _intervalPoint;
		/// <summary>
		/// Stays null when the design has no project or the project has no setting, and CreateNodeF
		/// passes it to NodeCreationInfo as is.
		/// </summary>
		private readonly ProjectSetting _ps;
		/// <summary>
		/// Gets the two new segment figures, left first, at the end of Operate.
		/// </summary>
		public List<IFigure> tube_Info_segF = new List<IFigure>();
		/// <summary>
		/// Gets one entry per category -9000 child entity of the split segment, so a segment
		/// without such children adds nothing.
		/// </summary>
		public List<CreateTubeInfo> tube_Info_cti = new List<CreateTubeInfo>();
		public InsertNodeCreator(ICircuitDesign design, string segmentId, double lLen, double rLen, PointD intervalPoint) {
			tube_Info_segF = new List<IFigure>();
			tube_Info_cti = new List<CreateTubeInfo>();
			_design = design;
			_segmentId = segmentId;
			_lLen = lLen;
			_rLen = rLen;
			_intervalPoint = intervalPoint;
			if(design.Project != null) {
				if(_design.Project.Setting != null)
					_ps = _design.Project.Setting;
			}
		}
		public EntityOperationInfo Operate() {
			var eoi = new EntityOperationInfo();

			var mfgDeletor = new MfgDeletor(_design, new Dictionary<string, IFigure>(), null);
			List<string> childIds = new List<string>();
			var segmentSchm = FindQueries.Schm(_design, _segmentId);
			// Child ids are matched to figures, and only figures of category -9000 are kept, by
			// UniqueName, for the entity scan below.
			if(segmentSchm.ChildIds.Count != 0) {
				foreach(KeyValuePair<string, string> childId in segmentSchm.ChildIds) {
					IFigure childF = _design.Presentor.FigureContainer.FindFigure(childId.Key);
					if(childF != null && childF.Category == -9000)
						childIds.Add(childF.UniqueName);
				} //foreach(KeyValuePair<string, string> childId in segmentSchm.ChildIds) {

				foreach(EntityPack entityData in _design.CDocument.EntityMgr.Entities.Values) {
					if(entityData == null)
						continue;
					if(entityData.Type != -9000)
						continue;
					if(!childIds.Contains(entityData.Id))
						continue;
					// Dummy fields 0, 1 and 2 become Size, Length and Tapping, so a Dummy of
					// "S|L|T" gives Size S, Length L and Tapping T.
					string[] info = entityData.Dummy.Split('|');
					CreateTubeInfo ct = new CreateTubeInfo {
						PartNumber = entityData.Name,
						Size = info[0],
						Length = info[1],
						Option = entityData.OptionExpression,
						Tapping = info[2]
					};
					tube_Info_cti.Add(ct);
				}
			} // if(segmentSchm.ChildIds.Count != 0) {
			// The old segment is queued for deletion whether or not it had children.
			mfgDeletor.AddDelItemAbove(segmentSchm, false);
			eoi.EtcActions.AddRange(mfgDeletor.Actions);

			var lWhtBundle = new WhtBundle {
				Length = _lLen
			};
			var rWhtBundle = new WhtBundle {
				Length = _rLen
			};

			IFigure segmentF = _design.Presentor.FigureContainer.FindFigure(segmentSchm.Id);
			var ls = segmentF as ILineSegment;
			// The left half runs from (X1,Y1) to the insert point and the right half from there to
			// (X2,Y2), and each takes the old segment's stroke style.
			IFigure lSegmentF = CreateSegment(segmentF, new PointD(ls.X1, ls.Y1), _intervalPoint);
			IFigure rSegmentF = CreateSegment(segmentF, _intervalPoint, new PointD(ls.X2, ls.Y2));

			// Naming the figures after the bundle ids makes each figure, its model and its
			// connection share one id.
			lSegmentF.UniqueName = lWhtBundle.Id;
			rSegmentF.UniqueName = rWhtBundle.Id;

			var lSchmConn = new SchmConn {Id = lWhtBundle.Id, Type = -6999};
			var rSchmConn = new SchmConn {Id = rWhtBundle.Id, Type = -6999};
			// No Id is set here, and whatever Id the connection holds is reused as the node
			// figure's name.
			var nodeConn = new SchmConn {Type = -7000};

			var nodeF = CreateNodeF(_intervalPoint);
			nodeF.UniqueName = nodeConn.Id;
			var nodeGp = new GluePoint();
			// The new node joins the end of the left half to the beginning of the right half.
			nodeGp.AddGlue(new GlueElement {GluePointType = PointType.End, SchemSegmentId = lWhtBundle.Id});
			nodeGp.AddGlue(new GlueElement {GluePointType = PointType.Begin, SchemSegmentId = rWhtBundle.Id});
			nodeConn.GluePoints.Add(nodeGp);

			var p = FindLeftRightNodes(ls, segmentSchm);
			var leftSchmNode = p.FirstItem;
			var rightSchmNode = p.SecondItem;

			var updateLeftConn = new SchmConn(leftSchmNode);
			var updateRightConn = new SchmConn(rightSchmNode);

			// The glue to the old segment is removed before the new glue is added, so the end
			// nodes no longer refer to the deleted segment.
			updateLeftConn.RmvGlueElement(segmentSchm.Id, true);
			updateRightConn.RmvGlueElement(segmentSchm.Id, true);

			var updateLeftGp = new GluePoint();
			updateLeftGp.AddGlue(new GlueElement {
				GluePointType = PointType.Begin, 
				SchemSegmentId = lWhtBundle.Id
			});
			updateLeftConn.GluePoints.Add(updateLeftGp);

			var updateRightGp = new GluePoint();
			updateRightGp.AddGlue(new GlueElement {
				GluePointType = PointType.End, 
				SchemSegmentId = rWhtBundle.Id
			});
			updateRightConn.GluePoints.Add(updateRightGp);

			// Each half is matched to the new node and to the original node on its side.
			lSchmConn.AddMatchId(nodeConn);
			rSchmConn.AddMatchId(nodeConn);

			lSchmConn.AddMatchId(leftSchmNode);
			rSchmConn.AddMatchId(rightSchmNode);

			eoi.CreateModels.Add(lWhtBundle);
			eoi.CreateModels.Add(rWhtBundle);
			eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(leftSchmNode, updateLeftConn));
			eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(rightSchmNode, updateRightConn));
			eoi.CreateSchemCvties.Add(lSchmConn);
			eoi.CreateSchemCvties.Add(rSchmConn);
			eoi.CreateSchemCvties.Add(nodeConn);
			eoi.CreateFigures.Add(new Pair<IFigure, string>(lSegmentF, MfgLayerCategory.Segment.ToString()));
			eoi.CreateFigures.Add(new Pair<IFigure, string>(rSegmentF, MfgLayerCategory.Segment.ToString()));
			eoi.CreateFigures.Add(new Pair<IFigure, string>(nodeF, MfgLayerCategory.Node.ToString()));

			// The length label is the double's default text, so a length of 12.5 shows as "12.5"
			// under the current culture.
			string str = _lLen.ToString();
			var ctc = new MFGTextCreator(_design, lSchmConn, lSegmentF.FitBox, "Length", 0.0);
			eoi.TextActions.AddRange(ctc.CreateActions(str, null));

			string str2 = _rLen.ToString();
			var ctc2 = new MFGTextCreator(_design, rSchmConn, rSegmentF.FitBox, "Length", 0.0);
			eoi.TextActions.AddRange(ctc2.CreateActions(str2, null));

			tube_Info_segF.Add(lSegmentF);
			tube_Info_segF.Add(rSegmentF);
			
			return eoi;
		}

		/// <summary>
		/// Keeps the matched ids that resolve to circle figures and tests only the first circle for
		/// the point (X1,Y1). With circles A and B, where (X1,Y1) lies in B and not in A, the
		/// indexes swap, so left is B and right is A. Index 1 is read, so the segment needs at
		/// least two such circles.
		/// </summary>
		public Pair<SchmConn, SchmConn> FindLeftRightNodes(ILineSegment ls, SchmConn segmentSchm) {
			List<ICircle> cs = new List<ICircle>();
			List<string> schmIds = new List<string>();

			foreach(string id in segmentSchm.MatchIds.Keys) {
				var c = _design.Presentor.FigureContainer.FindFigure(id) as ICircle;
				if (c == null) {
					continue;
				}
				cs.Add(c);
				schmIds.Add(id);
			}

			int leftNoteIndex = 0, rightNoteIndex = 1;
			if (!GeometryUtil.IsPointInCircle(new PointD(ls.X1, ls.Y1), cs[0]))
				UsefulUtil.Swap(ref leftNoteIndex, ref rightNoteIndex);

			var leftSchmNode = FindQueries.Schm(_design, schmIds[leftNoteIndex]);
			var rightSchmNode = FindQueries.Schm(_design, schmIds[rightNoteIndex]);

			return new Pair<SchmConn, SchmConn>(leftSchmNode, rightSchmNode);
		}
		/// <summary>
		/// Builds a filled circle at the center, with its radius taken from the design and its
		/// stroke and fill colour taken from the settings, in category -7000, the same value as
		/// nodeConn's Type.
		/// </summary>
		private IFigure CreateNodeF(Lemonade.Mathmatics.PointD center) {
			NodeCreationInfo nci = new NodeCreationInfo(_ps);
			var r = CircuitDesignPackage.AppHelper.GetNodeRadius(_design);
			var f = new ZenbeNex.FillCircleFigure(center.X, center.Y, r, nci.NodeColor) {
				StrokeColor = nci.NodeColor,
				Category = -7000
			};

			return f;
		}
		/// <summary>
		/// Category -6999 matches the Type given to the new segment connections.
		/// </summary>
		private IFigure CreateSegment(IFigure segment, PointD p1, PointD p2) {
			var sf = new SegmentFigure(p1, p2) {Category = -6999};
			sf.SetStrokeStyle(segment);
			return sf;
		}
	}
}
