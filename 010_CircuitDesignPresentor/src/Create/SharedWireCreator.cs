/*
 * Builds the database records for a wire drawn between two points: a connectivity and usage for
 * the wire entity, a parent schematic connection over one child schematic connection per segment
 * figure, link actions, an optional multicore, and a name text. Operate gathers all of this into
 * the shared operation info `_eoi` from the base creator, recording create or update entries, and
 * returns it. Segments must be produced by AddSegments before SetSegmentLink and before anything
 * reads the segment lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using Lemonade;
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using ZenbeNex;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Util;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Connection;
using CircuitDesignPackage.Shape.Character;
// using Lemonade.Collection; (no file declares this namespace)
using CircuitDesignPresentor.Create.Text;

namespace CircuitDesignPresentor.Create
{
	public class SharedWireCreator : WireCreator, IOperation
	{
		/// <summary>
		/// Wire entity being drawn; when it is null, Operate does nothing and returns null.
		/// </summary>
		private CircuitDesignPackage.Entity.EntityPack _wireEntity;
		/// <summary>
		/// Optional multicore entity; when set, Operate also creates a shared multicore around the
		/// new wire.
		/// </summary>
		private CircuitDesignPackage.Entity.EntityPack _multicoreEntity;

		public SharedWireCreator(ICircuitDesign design, List<PointD> points, SegmentPointLinkerInfo pwli, 
			EntityPack wireEntity, EntityPack multicoreEntity)
			: base(design, points, pwli)
		{
			_wireEntity = wireEntity;
			_multicoreEntity = multicoreEntity;
		}

		public EntityOperationInfo Operate()
		{
			if (_wireEntity == null)
				return null;

			// main 
			Usage usage = _design.CDocument.UsageMgr.Find<Usage>(_wireEntity.Id);
			Usage newUsage = null;
			EntityConn newEnConn = null;
			// An existing usage means the wire already has connectivity, so copies are recorded as
			// updates rather than creations.
			if (usage != null)
			{
				EntityConn enConn = _design.CDocument.EntityConnMgr.Find<EntityConn>(usage.EntityConnectivityId);
				newEnConn = new EntityConn(enConn);
				newEnConn.EntityChar = EntityCharacter.InterConnWire;
				_eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(enConn, newEnConn));

				newUsage = new Usage(usage);
				_eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(usage, newUsage));
			}
			else
			{
				newEnConn = new EntityConn(_wireEntity.Id);
				newEnConn.EntityChar = EntityCharacter.InterConnWire;
				_eoi.CreateCvties.Add(newEnConn);

				newUsage = new Usage()
				{
					Id = _wireEntity.Id,
					EntityConnectivityId = newEnConn.Id
				};
				_eoi.CreateUsages.Add(newUsage);
			}



			// Parent schematic connection for the whole wire; each segment's schematic connection
			// becomes its child below.
			SchmConn schConn = new SchmConn(
				Generator.NewId(), newEnConn.Id) { Type = (int)CvitySchmRelationType.Wire };

			List<SchmConn> segSchms = new List<SchmConn>();
			List<IFigure> segments = new List<IFigure>();

			// AddSegments fills both lists in step, so the same index refers to the same segment
			// in each.
			AddSegments(segSchms, segments);
			SetSegmentLink(segSchms, segments);

			foreach (SchmConn cs in segSchms)
			{
				cs.ParentId = schConn.Id;
				schConn.ChildIds.Add(cs.Id, cs.Id);
			}

			// Reuses the usage item for this schematic connection if the usage already holds one,
			// so no duplicate item is added.
			SchemUsageItem schmUI = newUsage.FindSchemUsage(schConn.Id);
			if (schmUI == null)
			{
				schmUI = new SchemUsageItem(schConn.Id);
				newUsage.SchemUsageItems.Add(schmUI);
			}
            WireCreationInfo wcrInfo = new WireCreationInfo(_wireEntity, newEnConn, schConn, segSchms, segments, newUsage);
			Linker cl = new Linker(_design, _cpm, _spli, wcrInfo);
			// The linker runs after the parent and child links are set, because it receives the
			// finished wire creation info.
			_eoi.EtcActions.AddRange(cl.Do());
            _eoi.Merge(cl.SpliceCreationInfo);

			if (_multicoreEntity != null)
			{
                SharedMulticoreCreator smcCreator =
                    new SharedMulticoreCreator(_design, _multicoreEntity, _wireEntity, newEnConn, schConn, segments);
                _eoi.Merge(smcCreator.Create());
			}

			string nameFormat = _design.App.Project.Setting.WireNameCompositionOrderPattern;
			string wireName = NameCreationUtil.GetWireNameConsiderVisibleAttr(_wireEntity, nameFormat);
			WireTextCreator wtCreator = new WireTextCreator(_design, schConn, segments, null);
			_eoi.EtcActions.AddRange(wtCreator.CreateActions(wireName, "Name", null));


			// Segment figures are placed on the design shape layer; the segment schematic
			// connections are added before their parent.
			_eoi.CreateFigures.AddRange(Convert(segments, CircuitLayerCategory.DesignShapeLayer));

			_eoi.CreateSchemCvties.AddRange(segSchms);
			_eoi.CreateSchemCvties.Add(schConn);

			return _eoi;
		}

		/// <summary>
		/// Pairs each end pin with the segment at the opposite end of the wire; a pair stays unset
		/// when no pin sits on that end.
		/// </summary>
		private Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>>
			FromToWireSegmentSchm(List<SchmConn> segSchms, List<IFigure> segments)
		{
			Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>> ret =
				new Pair<Pair<SchmConn, IFigure>, Pair<SchmConn, IFigure>>();

			// Tolerance is a tenth of the horizontal grid step, so a grid step of 10 lets a pin
			// centre be up to 1.0 from a segment end.
			double tor = _design.Sheet.GridStepX * 0.1;
			int schmCount = segSchms.Count;

			
			// Assumes at least one segment, with as many figures as schematic connections.
			ILineSegment segFrom = segments[0] as ILineSegment;
			ILineSegment segTo = segments[schmCount - 1] as ILineSegment;
			ICircle peOppFrom = _spli.LinkPinPair.FirstItem as ICircle;
			ICircle peOppTo = _spli.LinkPinPair.SecondItem as ICircle;

			// 이 경우는, outf to g 이므로, 리코드 입장에서 보았을 때, 상대편 끝점이 from pin 일 경우이다.
			// 연결한 경우 시작이 outer 인 경우에는 from 에 pin 이 위치하지 않는다.
			if (_spli.OutPcrFrom != null)
				peOppFrom = _spli.OutPcrFrom.SelfFig as ICircle;

			if (_spli.OutPcrTo != null)
				peOppTo = _spli.OutPcrTo.SelfFig as ICircle;

			if (peOppFrom != null)
			{
				// A from pin at the first segment's start is paired with the last segment and its
				// schematic connection.
				if (Match(peOppFrom, segFrom.X1, segFrom.Y1, tor))
				{
					ret.FirstItem = new Pair<SchmConn,IFigure>();
					ret.FirstItem.FirstItem = segSchms[schmCount - 1];
					ret.FirstItem.SecondItem = segTo;
				}
			}

			if (peOppTo != null)
			{
				// A to pin at the last segment's end is paired with the first segment and its
				// schematic connection.
				if (Match(peOppTo, segTo.X2, segTo.Y2, tor))
				{
					ret.SecondItem = new Pair<SchmConn, IFigure>();
					ret.SecondItem.FirstItem = segSchms[0];
					ret.SecondItem.SecondItem = segFrom;
				}
			}

			return ret;
		}

        /// <summary>
        /// Both centre coordinates must lie within the tolerance of the point.
        /// </summary>
        private bool Match(ICircle c, double x, double y, double tor)
		{
			if (GeometryUtil.AreEqual(c.CenterX, x, tor) && GeometryUtil.AreEqual(c.CenterY, y, tor))
			{
				return true;
			}

			return false;
		}
	}
}
