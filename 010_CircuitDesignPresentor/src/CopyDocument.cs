/*
 * Builds three entity managers that hold copies of the entities, connectivities and schematic
 * connections behind a set of figure ids, or duplicates another CopyDocument. For each figure with
 * a schematic connection, the parent chain of symbols and blocks is added first. Then the
 * connection, its connectivity and linked entity, and any entity stored under the figure id are
 * added. The copy constructor rebuilds each manager from the source's contents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor
{
	public class CopyDocument
	{
		/// <summary>
		/// Only the dictionary's keys are read while copying.
		/// </summary>
		public CopyDocument(ICircuitDesign design, Dictionary<string,int> cpyFigureIds, bool onlyPrimitive)
		{
			_cpyFigureIds = cpyFigureIds;
			InitCopyAllEntities(design, cpyFigureIds, onlyPrimitive);
		}

		/// <summary>
		/// A null manager on the source leaves the matching manager here null, and _cpyFigureIds is
		/// not set.
		/// </summary>
		public CopyDocument(CopyDocument d)
		{
			CopyEntities(d.EntyMgr);
			CopyCvties(d.CvtyMgr);
			CopySchms(d.SchmMgr);
		}
		public EntityManager EntyMgr
		{
			get { return _entyMgr; }
			set { _entyMgr = value; }
		}
		public EntityManager CvtyMgr
		{
			get { return _cvtyMgr; }
			set { _cvtyMgr = value; }
		}
		public EntityManager SchmMgr
		{
			get { return _schmMgr; }
			set { _schmMgr = value; }
		}

		private readonly Dictionary<string, int> _cpyFigureIds;
		private EntityManager _entyMgr;
		private EntityManager _cvtyMgr;
		private EntityManager _schmMgr;

		private void InitCopyAllEntities(ICircuitDesign design, Dictionary<string, int> cpyFigureIds, bool onlyPrimitive)
		{
			// The managers are created before the primitive check, so a primitive-only copy gives
			// empty managers rather than null ones.
			EntyMgr = new EntityManager();
			CvtyMgr = new EntityManager( );
			SchmMgr = new EntityManager( );

			if (onlyPrimitive)
			{
				// textbox 등의 primitive type만은 symbol의 entity 대상이 될수 없으므로,
				// 외부로의 복사도 사용하지 않도록 유도한다.
				design.App.AppendDbgTxt("Only primitive types are copied~~~");
				return;
			}
			
			EntityManager shareEntyMgr = null;
			// Without a project the shared manager stays null and is passed on as null to the
			// entity lookups.
			if (design.Project != null)
				shareEntyMgr = design.Project.ShareEntityMgrFromMemory;

			foreach (string figureId in cpyFigureIds.Keys)
			{
				// symbol인 경우, connectivity가 존재하지 않음, 이 경우엔 entity만 찾아서 복사
				SchmConn schm = FindQueries.Schm(design, figureId);
				// Figures without a schematic connection contribute nothing.
				if (schm != null)
					AddAll(design, shareEntyMgr, schm);
			}
		}

		/// <summary>
		/// Recurses into the parent first, so parents enter SchmMgr before their children. The
		/// Contains check stops a shared parent, or a figure listed twice, from being added again.
		/// </summary>
		private void AddAll(ICircuitDesign design, EntityManager shareEntyMgr, SchmConn schm)
		{
			if (CanCopyParent(schm))
			{
				 SchmConn parent = FindQueries.Schm(design, schm.ParentId);
				 AddAll(design, shareEntyMgr, parent);
			}

			if (SchmMgr.Contains(schm.Id)) return;

			// The manager receives a new SchmConn built from schm, not the design's own object.
			SchmMgr.Add(new SchmConn(schm));
			SetLogicMgr(design, shareEntyMgr, schm);
			SetMfgMgr(design, schm);
		}

		/// <summary>
		/// Looks up an entity stored under the figure's own id in the design's entity manager, and
		/// adds a factory copy when it is an EntityPack.
		/// </summary>
		private void SetMfgMgr(ICircuitDesign design, SchmConn schm)
		{
			string figureId = schm.Id;
			if(! design.CDocument.EntityMgr.Entities.ContainsKey(figureId)) return;

			EntityPack entity = design.CDocument.EntityMgr.Entities[ figureId] as EntityPack;
			if(entity == null) return;

			EntyMgr.Add(EntityFactory.Copy(entity));
		}

		/// <summary>
		/// When the connectivity is already in CvtyMgr, cvty stays null and the method returns, so
		/// its entity is not looked up again. Entities are resolved through the shared manager when
		/// one was found.
		/// </summary>
		private void SetLogicMgr(ICircuitDesign design, EntityManager shareEntyMgr, SchmConn schm)
		{
			if (!schm.ExistConnectivity) return;

			EntityConn cvty = null;
			if (!CvtyMgr.Contains(schm.EntityConnId)) 
			{
				cvty = FindQueries.Cvty(design, schm);
				if(cvty!=null) CvtyMgr.Add(new EntityConn(cvty));
			}
			if(cvty == null) return;
			if (!cvty.ExistEntity) return;
			if (!EntyMgr.Contains(cvty.EntityId))
			{
				EntityPack entt = FindQueries.EntityById<EntityPack>(design, shareEntyMgr, cvty.EntityId);
				if (entt != null)
				{
					EntityPack copyEnttity = EntityFactory.Copy(entt);
					EntyMgr.Add(copyEnttity);
				}
			}
		}

		/// <summary>
		/// Only symbols and blocks that have a parent pull that parent into the copy.
		/// </summary>
		private bool CanCopyParent(SchmConn schm)
		{
			// figure에 parent가 반드시 존재해야 한다.
			if (schm.ExistParent &&
				schm.Type == (int) EntityType.Symbol) return true;
			else if (schm.ExistParent &&
				schm.Type == (int) EntityType.Block) return true;
			return false;
		}

		/// <summary>
		/// Each entity is copied through EntityFactory as an EntityPack into a new manager, which
		/// then replaces EntyMgr.
		/// </summary>
		private void CopyEntities(EntityManager oem)
		{
			if (oem == null) return;

			var m = new EntityManager();
			foreach (ICircuitEntity ci in oem.Entities.Values)
			{
				EntityPack copyEnttity = EntityFactory.Copy(ci as EntityPack);
				m.Add(copyEnttity);
			}

			EntyMgr = m;
		}

		private void CopyCvties(EntityManager oem)
		{
			if (oem == null) return;

			var m = new EntityManager();
			foreach (ICircuitEntity ci in oem.Entities.Values)
			{
				EntityConn copyCvty = new EntityConn(ci);
				m.Add(copyCvty);
			}

			CvtyMgr = m;
		}

		private void CopySchms(EntityManager oem)
		{
			if (oem == null) return;

			var m = new EntityManager();
			foreach (ICircuitEntity ci in oem.Entities.Values)
			{
				SchmConn copySchm = new SchmConn(ci);
				m.Add(copySchm);
			}

			SchmMgr = m;
		}
	}
}
