/*
 * Builds and de-duplicates the per-action records that a LinkActionData instance keeps for wires,
 * pins and pin owners. Each lookup-or-create method checks a map first. It refreshes and returns
 * the record already stored under the key, or builds a new one and adds it, so repeated calls
 * within one action share a single record. Wire, pin-update and owner records are keyed by
 * connectivity Id, while pin-creation results are keyed by GenerateNewId over the pin location.
 * Creating a pin with parentUpdateType set also folds the parent's updated schematic and
 * connectivity into PinOwnerUpdateMap through ParentUpdatorByCreatedPin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CircuitDesignPackage;
// using CircuitDesignPackage.Attribute; (no file declares this namespace)
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Connectivity;
using Lemonade;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.ExtendFigure;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.View;
// using ZenbeNex.Presentor; (no file declares this namespace)

using CircuitDesignPresentor.Helper;

namespace CircuitDesignPresentor.Connection
{
    public class LinkDataGen
    {
        /// <summary>
        /// An empty point yields the fixed id "-1" instead of a coordinate id.
        /// </summary>
        public static string GenerateNewId(PointD p, double val = 1000)
        {
            if(p.IsEmpty)
            {
                return "-1";
            }
            else
            {
                return GenerateNewId(p.X, p.Y, val);
            }
        }

        public static string GenerateNewId(double x, double y, double val = 1000)
        {
            // Convert.ToInt32 rounds to the nearest integer with ties to even and throws
            // OverflowException when the scaled value is outside the int range. For example, with
            // val 1 the values 2.5 and 3.5 become 2 and 4.
            int sx = Convert.ToInt32(x * val);
            int sy = Convert.ToInt32(y * val);

            // With the default scale of 1000, x 1.5 and y -2.25 give "1500/-2250". Points that
            // round to the same thousandths share an id, which is what lets Pcr merge pins placed
            // at the same spot.
            string nid = sx.ToString() + "/" + sy.ToString();
            return nid;
        }

        /// <summary>
        /// Resolves the owning wire from the segment's ParentId and delegates to the four-argument
        /// overload. That overload returns null if the wire schematic or its connectivity comes
        /// back null.
        /// </summary>
        public static WireUpdateInfo Wui(ICircuitDesign design, LinkActionData lad, SchmConn segSchm)
        {
            if (segSchm == null) return null;
            SchmConn wireSchm = FindQueries.Schm(design, segSchm.ParentId);
            EntityConn wireCvty = FindQueries.Cvty(design, wireSchm);
            WireUpdateInfo wui = Wui(design, lad, wireSchm, wireCvty);
            return wui;
        }

        public static WireUpdateInfo Wui(ICircuitDesign design, LinkActionData lad, SchmConn wireSchm, EntityConn wireCvty)
        {
            if (wireSchm == null || wireCvty == null) return null;
            // End segments are recomputed on every call, so a record that already exists is
            // refreshed with the current set.
            List<SchmConn> endSegmentSchms = CircuitFindHelper.EndSegmentSchms(design, wireSchm);

            // One record per wire connectivity Id per action. A repeat call updates the stored
            // schematic and end segments instead of adding a duplicate entry, which would throw.
            if(lad.WireUpdateMap.ContainsKey(wireCvty.Id))
            {
                var exist = lad.WireUpdateMap[wireCvty.Id];
                exist.WireSchmUpdator(wireSchm);
                exist.SegmentSchmUpdator(endSegmentSchms);
                return exist;
            }
            else
            {
                var wui = new WireUpdateInfo(wireCvty, wireSchm, endSegmentSchms);
                lad.WireUpdateMap.Add(wireCvty.Id, wui);
                return wui;
            }
        }

        public static PinUpdateInfo Pui(
            ICircuitDesign design,
            LinkActionData lad,
            IFigure pinFig,
            bool notConnected = true
            )
        {
            if (pinFig == null) return null;

            // The pin's schematic is found through the figure's UniqueName, and its connectivity
            // through that schematic.
            SchmConn schm = FindQueries.Schm(design, pinFig.UniqueName);

            EntityConn cvty = FindQueries.Cvty(design, schm);

            // For an existing record, a schematic whose ExistGluier is set forces NotConnected to
            // false whatever the caller passed. Otherwise the caller's value replaces the stored
            // one.
            if(lad.PinUpdateMap.ContainsKey(cvty.Id))
            {
                PinUpdateInfo exist = lad.PinUpdateMap[cvty.Id];
                if (exist.UptSchm.ExistGluier) exist.NotConnected = false;
                else exist.NotConnected = notConnected;
                return exist;
            }
            else
            {
                var pui = new PinUpdateInfo(
                    pinFig,
                    schm,
                    cvty,
                    notConnected
                    );
                lad.PinUpdateMap.Add(cvty.Id, pui);
                return pui;
            }
        }

        /// <summary>
        /// Figure-less variant: a missing record is created with no figure and NotConnected true.
        /// An existing record is returned untouched, with its flags unchanged.
        /// </summary>
        public static PinUpdateInfo Pui(
            LinkActionData lad,
            SchmConn schm,
            EntityConn cvty
            )
        {   

            if(lad.PinUpdateMap.ContainsKey(cvty.Id) == false)
            {
                var pui = new PinUpdateInfo(
                    null,
                    schm,
                    cvty,
                    true
                    );
                lad.PinUpdateMap.Add(cvty.Id, pui);
            }
            return lad.PinUpdateMap[cvty.Id];
        }

        public static PinCreationInfo Pci(
            ICircuitDesign design, 
            CacheProjectManager cpm,
            Pair<string, PointD> pinInfo,
            Direction dir,
            bool notConnected = true
            )
        { 
            // FirstItem of the pair is the parent's schematic Id and SecondItem is the pin
            // location.
            string parentId = pinInfo.FirstItem;
            PointD p = pinInfo.SecondItem;

            SchmConn schm = FindQueries.Schm(design, parentId);
            EntityConn cvty = FindQueries.Cvty(design, schm);
            EntityPack enty = FindQueries.EntityByCvty<EntityPack>(design, cpm.EntityMgr, cvty);

            // Id uses the same scale of 1000 as the PinCreateMap key in Pcr, so a new pin's Id
            // equals the key it is stored under.
            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = LinkDataGen.GenerateNewId(p, 1000),
                ParentEnty = enty,
                ParentCvty = cvty,
                ParentSchm = schm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };
            return pci;
        }

        public static PinCreationInfo Pci(
            PinOwnerCreationInfo poci,
            PointD p,
            Direction dir,
            bool notConnected = true
            )
        {
            // Attaches the pin to the owner described by the creation info. PciToMatch below
            // differs only in taking the Match entity, connectivity and schematic.
            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = LinkDataGen.GenerateNewId(p, 1000),
                ParentEnty = poci.Entity,
                ParentCvty = poci.Cvty,
                ParentSchm = poci.Schm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };
            return pci;
        }

        public static PinCreationInfo PciToMatch(
            PinOwnerCreationInfo poci,
            PointD p,
            Direction dir,
            bool notConnected = true
            )
        {
            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = LinkDataGen.GenerateNewId(p, 1000),
                ParentEnty = poci.MatchEntity,
                ParentCvty = poci.MatchCvty,
                ParentSchm = poci.MatchSchm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };
            return pci;
        }

        public static PinCreationResult PcrToParentCreator(
            ICircuitDesign design,
            CacheProjectManager cpm,
            LinkActionData lad,
            PinOwnerCreationInfo poci,
            PointD p,
            Direction dir,
            string pinName = "",
            bool notConnected = true
            )
        {
            // parentUpdateType is false here, so the creation does not touch PinOwnerUpdateMap.
            // PcrToParentUpdator passes true instead.
            PinCreationInfo nPci = Pci(poci, p, dir, notConnected);

            return Pcr(
                design,
                cpm,
                lad,
                nPci, 
                false,
                pinName
                );
        }

        public static PinCreationResult PcrToParentUpdator(
            ICircuitDesign design,
            CacheProjectManager cpm,
            LinkActionData lad,
            string parentId,
            PointD p,
            Direction dir,
            string pinName="",
            bool notConnected = true
            )
        {
            PinCreationInfo nPci = Pci(
                design, 
                cpm,
                new Pair<string, PointD>(parentId, p),
                dir,
                notConnected
                );

            return Pcr(
                design,
                cpm,
                lad,
                nPci, 
                true,
                pinName
                );

            
        }

        public static PinCreationResult Pcr(
            ICircuitDesign design,
            CacheProjectManager cpm,
            LinkActionData lad,  
            PinCreationInfo nPci,
            bool parentUpdateType,
            string pinName = ""
            )
        {
            PointD nLocation = nPci.Location;
            // Key for de-duplication: a second request at a location that rounds to the same
            // thousandths reuses the earlier pin instead of creating another.
            string nKey = GenerateNewId(nLocation.X, nLocation.Y, 1000);
            if (lad.PinCreateMap.ContainsKey(nKey))
            {
                PinCreationResult existPcr = lad.PinCreateMap[nKey];
                // When the schematic has ExistGluier set, the reused pin is hidden. Otherwise its
                // visibility follows the new request's NotConnected.
                if (existPcr.Schm.ExistGluier) ResetPinVisible(existPcr, false);
                else ResetPinVisible(existPcr, nPci.NotConnected);

                // The rename runs only when a non-empty name differs from the annotation's current
                // text. The bound box is then recomputed through the view handler so the
                // annotation fits the new text.
                if (string.IsNullOrEmpty(pinName) == false)
                {
                    IText t = existPcr.AnnoFig as IText;
                    if (t.Text.Equals(pinName) == false)
                    {
                        t.Text = pinName;
                        IViewHandler handler = design.Presentor.View.ViewHandler;
                        var newTextRect = FigureItemUtil.GetTextBoundBox(t, handler);
                        existPcr.AnnoFig.SetBoundBoxes(newTextRect);

                        PinEntity pin = existPcr.Enty as PinEntity;
                        pin.Name = pinName;
                        int num;
                        // A numeric name such as "12" also sets Number to 12. A name such as "A1"
                        // leaves Number unchanged.
                        if (Int32.TryParse(pinName, out num)) pin.Number = num;
                    }
                }

                return existPcr;
            }
            else
            {
                PinCreationResult pcr = CircuitCreationHelper.CreatePin(
                    design,
                    cpm,
                    nPci,
                    parentUpdateType,
                    pinName
                    );

                // The parent update is recorded before the result is registered, using the
                // UptParentSchm and UptParentCvty set by CreatePin.
                if (parentUpdateType) ParentUpdatorByCreatedPin(lad, pcr);
                lad.PinCreateMap.Add(nKey, pcr);

                return pcr;
            }
        }

        /// <summary>
        /// Registers a result that was created elsewhere, without creating anything. If the
        /// location key is taken, the stored result wins, and the passed one is neither registered
        /// nor used for a parent update.
        /// </summary>
        public static PinCreationResult Pcr(
            LinkActionData lad,
            PinCreationResult nPcr,
            bool parentUpdateType
            )
        {
            PointD nLocation = nPcr.Pci.Location;
            string nKey = GenerateNewId(nLocation.X, nLocation.Y, 1000);
            if (lad.PinCreateMap.ContainsKey(nKey))
            {
                PinCreationResult existPcr = lad.PinCreateMap[nKey];
                if (existPcr.Schm.ExistGluier) ResetPinVisible(existPcr, false);
                else ResetPinVisible(existPcr, nPcr.Pci.NotConnected);
                return existPcr;
            }
            else
            {
                if (parentUpdateType) ParentUpdatorByCreatedPin(lad, nPcr);
                lad.PinCreateMap.Add(nKey, nPcr);
                
            }
            return nPcr;
        }

        public static PinOwnerUpdateInfo Poui(
            LinkActionData lad,
            SchmConn schm,
            EntityConn cvty
            )
        {
            // One owner record per connectivity Id. A repeat call hands the schematic to
            // PinOwnerSchmUpdator so the existing record also tracks it.
            if (lad.PinOwnerUpdateMap.ContainsKey(cvty.Id))
            {
                var exist = lad.PinOwnerUpdateMap[cvty.Id];
                exist.PinOwnerSchmUpdator(schm);
                return exist;
            }
            else
            {
                var poui = new PinOwnerUpdateInfo(cvty, schm);
                lad.PinOwnerUpdateMap.Add(cvty.Id, poui);
                return poui;
            }
        }

        public static void DeviceAndPlugRelationUpdator(
            ICircuitDesign design,
            LinkActionData lad,
            SchmConn devSchm,
            SchmConn plugSchm)
        {
            EntityConn devCvty = FindQueries.Cvty(design, devSchm);
            EntityConn plugCvty = FindQueries.Cvty(design, plugSchm);

            // The device record gains the plug as a child on both its connectivity and its
            // schematic entry, looked up by the device schematic Id.
            PinOwnerUpdateInfo devOwnerUpdator = Poui(lad, devSchm, devCvty);
            devOwnerUpdator.UptCvty.AddChildId(plugCvty.Id);
            devOwnerUpdator.UptSchmMap[devSchm.Id].AddChildId(plugSchm.Id);

            // The plug record is given the device as parent on both its connectivity and its
            // schematic entry, mirroring the child link above.
            PinOwnerUpdateInfo plugOwnerUpdator = Poui(lad, plugSchm, plugCvty);
            plugOwnerUpdator.UptCvty.ParentId = devCvty.Id;
            plugOwnerUpdator.UptSchmMap[plugSchm.Id].ParentId = devSchm.Id;
        }

        public static void ParentUpdatorByCreatedPin(
            LinkActionData lad,
            PinCreationResult nPcr)
        {
            SchmConn oldSchm = nPcr.Pci.ParentSchm;
            EntityConn oldCvty = nPcr.Pci.ParentCvty;
            SchmConn newSchm = nPcr.UptParentSchm;
            EntityConn newCvty = nPcr.UptParentCvty;

            // Nothing is recorded when pin creation produced no updated parent schematic or
            // connectivity.
            if (newSchm == null || newCvty == null) return;


            // Records are keyed by the parent's connectivity Id from before the creation. The new
            // state is merged into them, so several pins created on one parent accumulate in a
            // single record.
            if (lad.PinOwnerUpdateMap.ContainsKey(oldCvty.Id))
            {
                var exist = lad.PinOwnerUpdateMap[oldCvty.Id];
                exist.UptCvty.Merge(newCvty);
                // PinOwnerSchmUpdator returns the schematic entry for oldSchm, and the new parent
                // schematic is merged into that entry.
                SchmConn merged = exist.PinOwnerSchmUpdator(oldSchm);
                merged.Merge(newSchm);
                return;
            }
            else
            {
                var poui = new PinOwnerUpdateInfo(
                    oldCvty,
                    oldSchm
                    );
                poui.UptCvty.Merge(newCvty);
                poui.UptSchmMap[oldSchm.Id].Merge(newSchm);
                lad.PinOwnerUpdateMap.Add(oldCvty.Id, poui);
                return;
            }
        }

        /// <summary>
        /// For update records, visibility is expressed only through the NotConnected flag. No
        /// figure is touched.
        /// </summary>
        public static void ResetPinVisible(PinUpdateInfo pui, bool visible)
        {
            if (pui == null) return;
            pui.NotConnected = visible;
        }


        public static void ResetPinVisible(PinCreationResult pcr, bool visible)
        {
            if (pcr == null) return;
            // Results whose own figure is not a PinFigure are left unchanged, including their
            // NotConnected flag.
            PinFigure pf = pcr.SelfFig as PinFigure;
            if (pf == null) return;

            // CanSee and NotConnected always receive the same value, so a pin marked not connected
            // is also the one that is shown.
            pf.CanSee = visible;
            pcr.Pci.NotConnected = visible;
        }

        public static PinOwnerCreationInfo GetPinOnwerCreationInfo(LinkActionData lad)
        {
            // Only the first entry enumerated from the map is considered. The result is null when
            // the map is empty or that entry is not a creation.
            if (lad.PinOwnerCreateMap.Count == 0) return null;
            var poci = lad.PinOwnerCreateMap.First().Value;
            if (poci.IsCreation) return poci;
            return null;
        }

        public static WireCreationInfo GetWireCreationInfo(LinkActionData lad, string wirekey)
        {
            if (lad.WireCreateMap.Count == 0) return null;
            if (string.IsNullOrEmpty(wirekey)) return null;
            WireCreationInfo wci = null;
            // An unknown key falls back to the first stored entry rather than returning null. The
            // result is still null if the chosen entry is not a creation.
            if (lad.WireCreateMap.ContainsKey(wirekey))
                wci = lad.WireCreateMap[wirekey];
            else
                wci = lad.WireCreateMap.First().Value;
            if (wci.IsCreation) return wci;
            return null;
        }
    }
}
