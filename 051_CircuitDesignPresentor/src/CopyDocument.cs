/*
 * Collects copies of the schematic, connectivity and entity records behind a set of figure ids
 * into three managers. The first constructor walks the ids, adding each figure's schematic record,
 * for body types after its parent chain, then its connectivity record and the entity that record
 * points to, and the design entity with the figure's own id. With onlyPrimitive set, the managers
 * stay empty and only a debug message is written. The second constructor copies another instance's
 * three managers entry by entry.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using System.Collections.Generic;

namespace CircuitDesignPresentor
{
    public class CopyDocument
    {
        /// <summary>
        /// Keys are the ids of the figures being copied; only the first constructor sets this.
        /// </summary>
        private readonly Dictionary<string, int> _cpyFigureIds;

        public CopyDocument(
            ICircuitDesign design,
            Dictionary<string, int> cpyFigureIds,
            bool onlyPrimitive)
        {
            _cpyFigureIds = cpyFigureIds;

            InitCopyAllEntities(design, cpyFigureIds, onlyPrimitive);
        }

        /// <summary>
        /// A null manager in the source instance leaves the matching property null here.
        /// </summary>
        public CopyDocument(CopyDocument d)
        {
            CopyEntities(d.EntyMgr);
            CopyCvties(d.CvtyMgr);
            CopySchms(d.SchmMgr);
        }

        public EntityManager EntyMgr { get; set; }
        public EntityManager CvtyMgr { get; set; }
        public EntityManager SchmMgr { get; set; }

        private void InitCopyAllEntities(
            ICircuitDesign design,
            Dictionary<string, int> cpyFigureIds,
            bool onlyPrimitive)
        {
            EntyMgr = new EntityManager();
            CvtyMgr = new EntityManager();
            SchmMgr = new EntityManager();
            if (onlyPrimitive)
            {
                design.App.AppendDbgTxt("Only primitive types are copied~~~");
            }
            else
            {
                // The project's shared entity manager is passed on as an extra source for entity
                // lookups; it stays null when the design has no project.
                EntityManager shareEntyMgr = null;
                if (design.Project != null)
                    shareEntyMgr = design.Project.ShareEntityMgrFromMemory;

                foreach (string figId in cpyFigureIds.Keys)
                {
                    SchmConn schm = FindQueries.Schm(design, figId);
                    // Figure ids with no schematic record add nothing.
                    if (schm == null) continue;
                    AddAll(design, shareEntyMgr, schm);
                }
            }
        }

        private void AddAll(
            ICircuitDesign design,
            EntityManager shareEntyMgr,
            SchmConn schm)
        {
            // Body and SecondaryBody entries pull in their parent first, recursively, so a parent
            // record is copied even when its own figure wasn't selected.
            if (CanCopyParent(schm))
            {
                SchmConn parentSchm = FindQueries.Schm(design, schm.ParentId);
                if (parentSchm != null)
                    AddAll(design, shareEntyMgr, parentSchm);
            }

            // Checked after the parent step, so a record reached both directly and as a parent,
            // such as one parent shared by two bodies, is added once.
            if (SchmMgr.Contains(schm.Id)) return;

            SchmMgr.Add(new SchmConn(schm));
            SetLogicMgr(design, shareEntyMgr, schm);
            SetMfgMgr(design, schm);
        }

        private void SetMfgMgr(ICircuitDesign design, SchmConn schm)
        {
            // Ondy entities is add but connectivity.
            string entyId = schm.Id;
            // Adds the design entity with the same id as the figure, if one exists. It is added
            // as a copy, like the entity found through connectivity.
            if (!design.CDocument.EntityMgr.Entities.ContainsKey(entyId)) return;
            EntityPack entyCopy = design.CDocument.EntityMgr.Entities[entyId] as EntityPack;
            if (entyCopy == null) return;

            EntyMgr.Add(EntityFactory.Copy(entyCopy));
        }

        private void SetLogicMgr(
            ICircuitDesign design,
            EntityManager shareEntyMgr,
            SchmConn schm)
        {
            if (!schm.ExistConnectivity) return; // Plain figure 

            EntityConn cvty = null;
            // When the connectivity record was already copied, cvty stays null and the method
            // returns, so the entity lookup runs only for the first schematic record that reaches
            // a given connectivity.
            if (!CvtyMgr.Contains(schm.EntityConnId))
            {
                cvty = FindQueries.Cvty(design, schm);
                if (cvty != null) CvtyMgr.Add(new EntityConn(cvty));
            }
            if (cvty == null) return; // Inline figure

            if (!cvty.ExistEntity) return; // Indicator

            if (!EntyMgr.Contains(cvty.EntityId))
            {
                // The entity is looked up through the design and the shared manager, then added as
                // a copy.
                EntityPack ety = FindQueries.EntityById<EntityPack>(
                    design,
                    shareEntyMgr,
                    cvty.EntityId);

                if (ety != null)
                {
                    EntityPack copedEnty = EntityFactory.Copy(ety);
                    EntyMgr.Add(copedEnty);
                }
            }
        }

        private bool CanCopyParent(SchmConn schm)
        {
            // Only Body and SecondaryBody entries that have a parent take part in the parent walk.
            if (schm.ExistParent && schm.Type == (int)EdiTableType.Body)
                return true;
            else if (schm.ExistParent && schm.Type == (int)EdiTableType.SecondaryBody)
                return true;

            return false;
        }

        private void CopyEntities(EntityManager oem)
        {
            if (oem == null) return;
            EntityManager cem = new EntityManager();
            foreach (ICircuitEntity ce in oem.Entities.Values)
            {
                // Each entity is cast to EntityPack and copied through the factory; the new
                // manager replaces EntyMgr.
                EntityPack copedEnty = EntityFactory.Copy(ce as EntityPack);
                cem.Add(copedEnty);
            }
            EntyMgr = cem;
        }

        private void CopyCvties(EntityManager oem)
        {
            if (oem == null) return;
            EntityManager cem = new EntityManager();
            foreach (ICircuitEntity ce in oem.Entities.Values)
            {
                // Each entry is rebuilt through the EntityConn constructor, so the new manager
                // holds new objects.
                EntityConn copedCvty = new EntityConn(ce);
                cem.Add(copedCvty);
            }
            CvtyMgr = cem;
        }

        private void CopySchms(EntityManager oem)
        {
            if (oem == null) return;
            EntityManager cem = new EntityManager();
            foreach (ICircuitEntity ce in oem.Entities.Values)
            {
                // Each entry is rebuilt through the SchmConn constructor, so the new manager holds
                // new objects.
                SchmConn copedSchm = new SchmConn(ce);
                cem.Add(copedSchm);
            }
            SchmMgr = cem;
        }
    }
}
