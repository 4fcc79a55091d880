/*
 * Turns a list of clicked points into wire segments and the entity records that an operation
 * result carries. Operate first checks whether the new polyline should extend an existing segment;
 * if so it may reverse the points and move the end-link info so the joining end lines up. It then
 * builds one segment figure and one schematic record per pair of neighbouring points and glues
 * neighbours together. Finally it either creates a new wire with its name text and usage, or
 * attaches the segments to the owner of the existing segment. Every result is added to the shared
 * _eoi, which Operate returns.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Connectivity.Flag;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Schematic;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.Network;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Linq;


namespace CircuitDesignPresentor.Create
{
	public class WireCreator : IOperation
	{
		/// <summary>
		/// Returned in place of a wire name when no name can be produced, so callers get a string
		/// rather than null.
		/// </summary>
		protected const String WIRE_NAME_ERROR = "Wire_Name_DB_Error";
		protected ICircuitDesign _design;
		protected CacheProjectManager _cpm;
		protected List<PointD> _points;
		/// <summary>
		/// End-link info for the new wire; ReDefinedPointsToWire may rewrite it through the Migrate
		/// methods before Linker reads it.
		/// </summary>
		protected SegmentPointLinkerInfo _spli;
		/// <summary>
		/// Collects every create, update and extra action of one Operate call.
		/// </summary>
		protected EntityOperationInfo _eoi;
		protected Double _tor; // tolerance


		/// <summary>
		/// Builds its own cache project manager from the design's project; the other constructor
		/// takes one from the caller.
		/// </summary>
		public WireCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo spli)
			: this(design)
		{
			_cpm = CacheProjectManager.FromMemory(design.Project);
			_points = points;
			_spli = spli;
		}

		public WireCreator(ICircuitDesign design, CacheProjectManager cpm, List<PointD> points)
			: this(design)
		{
			_cpm = cpm;
			_points = points;
		}

		public WireCreator(ICircuitDesign design)
		{
			_design = design;
			_points = new List<PointD>();
			_spli = new SegmentPointLinkerInfo();
			_eoi = new EntityOperationInfo(); // ActionManager 출력 클래스
			// Tolerance for matching a point to a segment end in PT, e.g. a grid step of 10 gives
			// 1.
			_tor = design.Sheet.GridStepX*0.1;
		}


		public EntityOperationInfo Operate()
		{
			// Must run before AddSegments, because it may reverse _points and the segments are
			// built in point order.
			Pair<IFigure, PointD> mergeSegInfo = ReDefinedPointsToWire(); // 새 와이어를 만들 필요가 없는 경우.

			List<SchmConn> segSchms = new List<SchmConn>();
			List<IFigure> segments = new List<IFigure>();
			AddSegments(segSchms, segments);
			SetSegmentLink(segSchms, segments);

			if (mergeSegInfo ==null)
				Create(_eoi, segSchms, segments);
			else
				Merge(_eoi, segSchms, segments, mergeSegInfo);

			return _eoi;
		}

		private void Create(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments)
		{
			// Passing null for both managers makes Wci name the wire from the project's creation
			// manager, or from the database counter when the document has a code.
			WireCreationInfo wci = Wci(segSchms, null, null);

			WireTextCreator wtc = new WireTextCreator(_design, wci.WireSchm, segments, null);
			eoi.EtcActions.AddRange(wtc.CreateActions(wci.Wire.Name, "Name", null));

			// Linker joins the wire ends described by _spli; any splices it creates are folded
			// into the result.
			Linker linker = new Linker(_design, _cpm, _spli, wci);
			eoi.EtcActions.AddRange(linker.Do());
			eoi.Merge(linker.SpliceCreationInfo);
				
			eoi.CreateModels.Add(wci.Wire);
			eoi.CreateCvties.Add(wci.WireCvty);
			eoi.CreateSchemCvties.Add(wci.WireSchm);
			eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.Link));
			eoi.CreateSchemCvties.AddRange(segSchms);
			// The usage ties the wire entity, its connectivity and its schematic record together
			// by id.
			eoi.CreateUsages.Add(new Usage(wci.Wire.Id, wci.WireCvty.Id, new SchemUsageItem(wci.WireSchm.Id)));
		}

		private void Merge(EntityOperationInfo eoi, List<SchmConn> segSchms, List<IFigure> segments, Pair<IFigure, PointD> mergeSegInfo)
		{
			foreach (var item in segments)
			{
				// Styles are copied before the shared check, so they also apply when the shared
				// branch falls back to Create.
				GraphicsUtil.CopyStyles(mergeSegInfo.FirstItem, item);
			}

			SchmConn preSchm = FindQueries.Schm(_design, mergeSegInfo.FirstItem.UniqueName); // 기존 세그먼트와 연결된 시컨스
			SchmConn vrtxOwner = FindQueries.Schm(_design, preSchm.ParentId); // 기존 세그먼트의 연결점 소유 시컨스
			EntityConn eConn = FindQueries.Cvty(_design, vrtxOwner);
            EntityPack owner = FindQueries.EntityByCvty<EntityPack>(_design, eConn);

			if (eConn.Shared) // 공유 카벤티라면, 공유 이점이 사라지므로 새 연결점으로 생성한다.
			{
				Create(eoi, segSchms, segments);
			}
			else // 해당 요소 자체에 붙는 경우.
			{
				// Only clones are edited; the update pairs below hold each original together with
				// its edited clone.
				SchmConn preCloneSchm = new SchmConn(preSchm);
				SchmConn vOwnerClone = new SchmConn(vrtxOwner);
				EntityConn eConnClone = new EntityConn(eConn);
				WireCreationInfo wci = new WireCreationInfo(owner, eConnClone, vOwnerClone, segSchms);
				wci.Merge = true;

				PointType targetPt = PT(mergeSegInfo.FirstItem, mergeSegInfo.SecondItem);

				// A point that matches neither end of the existing segment ends the merge here,
				// and nothing for this wire is added to eoi.
				if (targetPt == PointType.Center)
				{
					// 해당 불가
					return;
				}
				else if (targetPt == PointType.Start)
				{
					// The points were ordered so that the last new segment ends at the existing
					// start; its end is glued to that start.
					preCloneSchm.AddGlueElement(new GlueElement(segSchms.Last(), PointType.End), 0);
					segSchms.Last().AddGlueElement(new GlueElement(preCloneSchm, PointType.Start), 1);
				}
				else
				{
					// The first new segment starts at the existing segment's end; slot 1 is the
					// end glue point, slot 0 the start.
					preCloneSchm.AddGlueElement(new GlueElement(segSchms.First(), PointType.Start), 1);
					segSchms.First().AddGlueElement(new GlueElement(preCloneSchm, PointType.End), 0);
				}

				foreach (var sc in segSchms)
				{
					// The segments join the existing owner record instead of a new wire record, so
					// Wci is not called here.
					sc.ParentId = vOwnerClone.Id;
					vOwnerClone.AddChildId(sc);
				}

				Linker linker = new Linker(_design, _cpm, _spli, wci);
				eoi.EtcActions.AddRange(linker.Do());
				eoi.Merge(linker.SpliceCreationInfo);

				eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(eConn, eConnClone));
				eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(vrtxOwner, vOwnerClone));
				eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(preSchm, preCloneSchm));

				eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.Link));
				eoi.CreateSchemCvties.AddRange(segSchms);
			}
		}


		/// <summary>
		/// 마우스 포인트에 같은 선이 있는지 확인 후, 모양을 다르게 만든다.
		/// Null인 경우는 지점 끝마다 선을 만든다.
		/// </summary>
		/// <returns></returns>
		private Pair<IFigure, PointD> ReDefinedPointsToWire()
		{
			// With no merge target each new polyline becomes its own wire.
			if (!_spli.CanMerge)
				return null;

			Pair<IFigure, PointD> one;

			if (_spli.MergeToSegmentEndPointOne != null)
			{
				one = _spli.MergeToSegmentEndPointOne;
				// The first clicked point touches the existing segment's start, so the points are
				// reversed to end there, and the first-end link info moves to the second end.
				if (PT(one.FirstItem, one.SecondItem) == PointType.Start)
				{
					_points.Reverse();
					MigrateEndToStartLinkInfo();
				}

				return one;
			}

			if (_spli.MergeToSegmentEndPointTwo != null)
			{
				one = _spli.MergeToSegmentEndPointTwo;
				// The last clicked point touches the existing segment's end, so the points are
				// reversed to start there.
				if (PT(one.FirstItem, one.SecondItem) == PointType.End)
				{
					_points.Reverse();
					MigrateStartToEndLinkInfo();
				}
				
				return one;
			}

			return null;
		}

		/// <summary>
		/// 마우스 점을 라인으로 가공해준다.
		/// </summary>
		/// <param name="schemSegCvties">형상 개체의 집합</param>
		/// <param name="segments">라인의 집합, Figure</param>
		public void AddSegments(List<SchmConn> schemSegCvties, List<IFigure> segments)
		{
			// n points give n-1 segments; one or no point gives none.
			int finalIdx = _points.Count;
			for (int i = 0; i < finalIdx - 1; i++)
			{
				SchmConn schm = new SchmConn() { Type = 0x1393 };
				schemSegCvties.Add(schm);

				PointD sp = _points[i];
				PointD ep = _points[i + 1];

				// The segment's unique name is its schematic record id, which Merge later uses to
				// look up the record from a figure.
				IFigure seg = Segment(sp, ep, schm.Id);
				segments.Add(seg);
			}
			SetStyle(segments);
		}

		/// <summary>
		/// Figure을 생성한다.
		/// </summary>
		/// <param name="sp"></param>
		/// <param name="ep"></param>
		/// <param name="uniqueName"></param>
		/// <returns></returns>
		public IFigure Segment(PointD sp, PointD ep, string uniqueName = "")
		{
			SegmentFigure seg = new SegmentFigure(new PointD(sp), new PointD(ep)) { Category = 0x1393 };

			if (!string.IsNullOrEmpty(uniqueName))
				seg.UniqueName = uniqueName;
			return seg;
		}

		/// <summary>
		/// 와이어 라인 Figure에 속성 값을 넣는다.
		/// </summary>
		/// <param name="segments"></param>
		public void SetStyle(IEnumerable<IFigure> segments)
		{
			ProjectSetting setting = _design.Project.Setting;
			// Colour, thickness and dash pattern all come from the project settings entry for the
			// wire type code.
			SystemVariables sv = FindSettings.SystemVariableConvertor(0x1393);
			System.Drawing.Color lc = FindSettings.LineColor(setting, sv.ToString());
			PenDecoration ld = FindSettings.LineStyle(setting, sv.ToString());
			System.Drawing.Drawing2D.DashStyle ds = SettingUtility.GetDashStyle((short)ld.LinePattern);

			foreach (var item in segments)
			{
				item.Category = 0x1393;
				item.StrokeColor = lc;
				item.StrokeThickness = ld.LineThickness;
				item.StrokeDashStyle = ds;
			}
		}

		public void CopyStyle(IFigure originSeg, IFigure copySeg)
		{
			if (originSeg == null || copySeg == null)
				return;

			copySeg.Category = originSeg.Category;
			copySeg.StrokeColor = originSeg.StrokeColor;
			copySeg.StrokeThickness = originSeg.StrokeThickness;
			copySeg.StrokeDashStyle = originSeg.StrokeDashStyle;
		}

		/// <summary>
		/// Glues each segment to its neighbours. For segments A, B, C: A's end gets B's start, B's
		/// start gets A's end and its end gets C's start, C's start gets B's end. A single segment
		/// gets no glue. Returns the segment count.
		/// </summary>
		public int SetSegmentLink(List<SchmConn> schemSegCvties, List<IFigure> segments)
		{
			int count = schemSegCvties.Count;
			int last = count - 1;
			int i = 0;

			for (i = 0; i < count; i++)
			{
				// Slot 0 is the start glue point and slot 1 the end; both exist before any glue is
				// added.
				schemSegCvties[i].GluePoints.Add(new GluePoint());
				schemSegCvties[i].GluePoints.Add(new GluePoint());
			}

			for (i = 0; i < count; i++)
			{
				int prevIdx = i - 1;
				int nextIdx = i + 1;

				IFigure nextSeg = null;

				// 첫 점 연결
				if (i == 0 && nextIdx < count)
				{
					nextSeg = segments[nextIdx];
					schemSegCvties[i].GluePoints[1].AddGlue(new GlueElement()
															{
																GluePointType = PointType.Start,
																SchemSegmentId = nextSeg.UniqueName
															});
				}

				// 1. 중간 점 연결
				if (prevIdx >= 0 && nextIdx < count)
				{
					IFigure prevSeg = segments[prevIdx];
					nextSeg = segments[nextIdx];
					schemSegCvties[i].GluePoints[0].AddGlue(new GlueElement()
															{
																GluePointType = PointType.End,
																SchemSegmentId = prevSeg.UniqueName
															});
					schemSegCvties[i].GluePoints[1].AddGlue(new GlueElement()
															{
																GluePointType = PointType.Start,
																SchemSegmentId = nextSeg.UniqueName
															});
				}

				// 끝 점 연결
				if (i == last && prevIdx >= 0)
				{
					IFigure prevSeg = segments[prevIdx];
					schemSegCvties[i].GluePoints[0].AddGlue(new GlueElement()
															{
																GluePointType = PointType.End,
																SchemSegmentId = prevSeg.UniqueName
															});
				}
			}

			return count;
		}


		/// <summary>
		/// Moves all first-end link info to the second end and clears the first, matching reversed
		/// points.
		/// </summary>
		private void MigrateStartToEndLinkInfo()
		{
			_spli.LinkPinPair.SecondItem = _spli.LinkPinPair.FirstItem;
			_spli.CreatePinOwnerPinTwo = _spli.CreatePinOwnerPinOne;
			_spli.CreateSplicePinTwo = _spli.CreateSplicePinOne;
			_spli.GeneratedPinTwo = _spli.GeneratedPinOne;

			_spli.LinkPinPair.FirstItem = null;
			_spli.CreatePinOwnerPinOne = null;
			_spli.CreateSplicePinOne = null;
			_spli.GeneratedPinOne = null;
		}

		private void MigrateEndToStartLinkInfo()
		{
			_spli.LinkPinPair.FirstItem = _spli.LinkPinPair.SecondItem;
			_spli.CreatePinOwnerPinOne = _spli.CreatePinOwnerPinTwo;
			_spli.CreateSplicePinOne = _spli.CreateSplicePinTwo;
			_spli.GeneratedPinOne = _spli.GeneratedPinTwo;

			_spli.LinkPinPair.SecondItem = null;
			_spli.CreatePinOwnerPinTwo = null;
			_spli.CreateSplicePinTwo = null;
			_spli.GeneratedPinTwo = null;
		}

		/// <summary>
		/// Null segment or empty point gives Center. The start is checked first, so a segment
		/// shorter than the tolerance reports Start.
		/// </summary>
		private PointType PT(IFigure segment, PointD p)
		{
			if (segment == null || p.IsEmpty)
				return PointType.Center;

			ILineSegment ls = segment as ILineSegment;
			if (GeometryUtil.AreEqual(p, new PointD(ls.X1, ls.Y1), _tor))
				return PointType.Start;
			if (GeometryUtil.AreEqual(p, new PointD(ls.X2, ls.Y2), _tor))
				return PointType.End;
			return PointType.Center;
		}


		#region Protected Functions
		/// <summary>
		/// Pairs each figure with the layer name taken from the category.
		/// </summary>
		protected List<Pair<IFigure, string>> Convert(List<IFigure> figures, CircuitLayerCategory clc)
		{
			string layer = clc.ToString();
			List<Pair<IFigure, string>> pairs = new List<Pair<IFigure, string>>();
			foreach (var figure in figures)
			{
				pairs.Add(new Pair<IFigure, string>(figure, layer));
			}

			return pairs;
		}

        public WireCreationInfo Wci(List<SchmConn> segSchms, ObjectCreationManager ocm, ProjectDB pdb, EntityPack wireEnt = null)
        {
            EntityPack wire = wireEnt;
            if (wire == null)
            {
                if (ocm == null)
                    ocm = _design.Project.ObjectCreationMgrFromDB;

                string name = CreateWireName(_design, ocm, pdb);
                wire = new WireEntity() { Name = name };
            }

            // The connectivity is keyed to the wire id, and the schematic record gets a new id
            // with the connectivity as parent.
            EntityConn conn = new EntityConn(wire.Id);

            SchmConn schm = new SchmConn(Generator.NewId(), conn.Id) { Type = 0x1393 };

            WireCreationInfo wci = new WireCreationInfo(wire, conn, schm, segSchms); //모아서 정리

            if (segSchms != null)
            {
                // Each segment record is made a child of the new wire record, keyed by its own id.
                foreach (var segCvty in segSchms)
                {
                    segCvty.ParentId = schm.Id;
                    schm.ChildIds.Add(segCvty.Id, segCvty.Id);
                }
            }

            return wci;
        }

        public static string CreateWireName(ICircuitDesign d, ObjectCreationManager ocm ,ProjectDB cacheProject)
		{
			DesignDB dbDesign = d.CDocument.FromDB;
			if (String.IsNullOrEmpty(dbDesign.Code))
			{
				return DefaultWireName(d, ocm);
			}

			// With no cached project the project is fetched over the network, and only then is the
			// raised counter sent back.
			bool runNetwork = cacheProject == null ? true : false;
			ProjectDB project = cacheProject ??
								NetObjGetter.FindOneDocument<ProjectDB>(NetDataPkg.Tables.Data, d.Project.Id, CommPackage.Apps.Circuit.ToString());
			// If the project cannot be loaded, the error name is returned.
			if (project == null)
				return WIRE_NAME_ERROR;

			string preFixCode = d.CDocument.FromDB.Code;
			int hasbeenCreated = 1;
			if (project.WireNamingCodes.ContainsKey(preFixCode))
			{
				NamingCode namingCode = project.WireNamingCodes[preFixCode];
				// Raises the counter for this document prefix and uses the new value, e.g. prefix
				// W with counter 4 gives W5.
				namingCode.HasbeenCreateds += 1;
				hasbeenCreated = namingCode.HasbeenCreateds;

				if (runNetwork)
				{
					bool isSaved = NetObjUtil.SendUpdate<ProjectDB>(NetDataPkg.Tables.Data, project, CommPackage.Apps.Circuit.ToString());
					// If the update fails, the error name is returned even though the counter was
					// already raised.
					if (!isSaved)
						return WIRE_NAME_ERROR;
				}
				return preFixCode + hasbeenCreated.ToString();
			}
			// A document code with no naming entry falls back to the creation manager.
			return DefaultWireName(d, ocm);
		}

		private static string DefaultWireName(ICircuitDesign d, ObjectCreationManager ocm)
		{
			if (ocm == null)
				return WIRE_NAME_ERROR;
			// The name comes from IncreaseThenCurrentName of the creation info for code 0x1393.
			ObjectCreationInfo oci = ocm.CreationInfo(0x1393);
			string name = oci.IncreaseThenCurrentName;
			return name;
		}
		#endregion
	}
}
