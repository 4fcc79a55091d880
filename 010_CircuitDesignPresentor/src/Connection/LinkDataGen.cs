/*
 * Builds and caches per-action update and creation records for wires, pins and pin owners in the
 * maps of a LinkActionData. Repeated requests within one link action therefore reuse one record.
 * Ids for new pins come from coordinates that are scaled and rounded to integers, so points that
 * round to the same values share one key. The update helpers (Wui, Pui, Poui) return an existing
 * map entry, sometimes after refreshing it, or create and register a new one. Pcr creates a pin
 * through CircuitCreationHelper only when none exists at that location key, and can fold the
 * parent's changes into the pin-owner record through ParentUpdatorByCreatedPin. ResetPinVisible
 * and the Get helpers read and adjust these records.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Helper;
using ZenbeNex.View;
using ZenbeNex.Kernel;
using CircuitDesignPresentor.ExtendFigure;
using CircuitDesignPackage;

namespace CircuitDesignPresentor.Connection
{
    public class LinkDataGen
    {
        #region 기본정보 생성

        /// <summary>
        /// An empty point yields the key "-1" instead of a coordinate key.
        /// </summary>
        public static string GenerateNewId(PointD p, double val = 1000)
        {
            if (p.IsEmpty) return "-1";
            return GenerateNewId(p.X, p.Y, val);
        }

        /// <summary>
        /// Each coordinate is multiplied by val and rounded by Convert.ToInt32, which rounds halves
        /// to even and throws OverflowException outside the int range. For example, x = 1.5 and y =
        /// -0.25 at the default val of 1000 give "1500/-250".
        /// </summary>
        public static string GenerateNewId(double x, double y, double val = 1000)
        {
            int intX = Convert.ToInt32(x * val);
            int intY = Convert.ToInt32(y * val);
            string key = intX.ToString() + '/' + intY.ToString();

            return key;
        }

        #endregion
        #region Update Info 생성

        #region Wire

        /// <summary>
        /// Resolves the owning wire through the segment's ParentId. If the wire or its connectivity
        /// is not found, the overload below returns null.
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

            // The end-segment list is computed before either branch, so a cached record is
            // refreshed with the current segments as well as the wire schematic.
            List<SchmConn> segSchmList = CircuitFindHelper.EndSegmentSchms(design, wireSchm);

            // Records are keyed by the wire's connectivity Id, so every segment of one wire maps
            // to the same record.
            if (lad.WireUpdateMap.ContainsKey(wireCvty.Id))
            {
                WireUpdateInfo wui = lad.WireUpdateMap[wireCvty.Id];
                wui.WireSchmUpdator(wireSchm);
                wui.SegmentSchmUpdator(segSchmList);

                return wui;
            }
            else
            {
                WireUpdateInfo wui = new WireUpdateInfo(wireCvty, wireSchm, segSchmList);
                lad.WireUpdateMap.Add(wireCvty.Id, wui);

                return wui;
            }
        }

        #endregion

        #region Pin

        public static PinUpdateInfo Pui(ICircuitDesign design, LinkActionData lad, IFigure pinFig, bool notConnected = true)
        {
            if (pinFig == null) return null;

            SchmConn schm = FindQueries.Schm(design, pinFig.UniqueName);
            EntityConn cvty = FindQueries.Cvty(design, schm);

            // On a cached record, NotConnected is forced to false whenever the staged schematic
            // has a gluier; otherwise it takes the passed flag.
            if (lad.PinUpdateMap.ContainsKey(cvty.Id))
            {
                PinUpdateInfo pui = lad.PinUpdateMap[cvty.Id];
                if (pui.UptSchm.ExistGluier) pui.NotConnected = false;
                else pui.NotConnected = notConnected;

                return pui;
            }
            else
            {
                PinUpdateInfo pui = new PinUpdateInfo(pinFig, schm, cvty, notConnected);
                lad.PinUpdateMap.Add(cvty.Id, pui);

                return pui;
            }
        }

        /// <summary>
        /// Figure-less variant: a record with a null figure and NotConnected true is created only
        /// when none exists. An existing record is returned unchanged, without adjusting its flag.
        /// </summary>
        public static PinUpdateInfo Pui(LinkActionData lad, SchmConn schm, EntityConn cvty)
        {
            if (!lad.PinUpdateMap.ContainsKey(cvty.Id))
            {
                 PinUpdateInfo pui = new PinUpdateInfo(null, schm, cvty, true);
                lad.PinUpdateMap.Add(cvty.Id, pui);
            }
            return lad.PinUpdateMap[cvty.Id];
        }

        #endregion

        #endregion
        #region Create Info 생성

        #region Pin

        public static PinCreationInfo Pci(ICircuitDesign design, CacheProjectManager cpm, Pair<string, PointD> pinInfo, Direction dir, bool notConnected = true)
        {
            // FirstItem is the parent schematic id and SecondItem the pin location. The parent is
            // resolved through schematic, then connectivity, then entity.
            string parentId = pinInfo.FirstItem;
            PointD p = pinInfo.SecondItem;
            SchmConn parentSchm = FindQueries.Schm(design, parentId);
            EntityConn parentCvty = FindQueries.Cvty(design, parentSchm);
            EntityPack parentEnty = FindQueries.EntityByCvty<EntityPack>(design, cpm.EntityMgr, parentCvty);

            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = GenerateNewId(p),
                ParentEnty = parentEnty,
                ParentCvty = parentCvty,
                ParentSchm = parentSchm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };

            return pci;
        }

        public static PinCreationInfo Pci(PinOwnerCreationInfo poci, PointD p, Direction dir, bool notConnected = true)
        {
            // Parent objects are taken directly from the owner-creation info rather than looked up
            // in the design.
            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = GenerateNewId(p),
                ParentEnty = poci.Entity,
                ParentCvty = poci.Cvty,
                ParentSchm = poci.Schm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };

            return pci;
        }

        public static PinCreationInfo PciToMatch(PinOwnerCreationInfo poci, PointD p, Direction dir, bool notConnected = true)
        {
            // Same as Pci, except the pin is attached to the owner's Match entity, connectivity
            // and schematic.
            PinCreationInfo pci = new PinCreationInfo()
            {
                Id = GenerateNewId(p),
                ParentEnty = poci.MatchEntity,
                ParentCvty = poci.MatchCvty,
                ParentSchm = poci.MatchSchm,
                AttachDir = dir,
                Location = p,
                NotConnected = notConnected
            };

            return pci;
        }

        public static PinCreationResult PcrToParentCreator(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinOwnerCreationInfo poci, PointD p, Direction dir, string pinName = "", bool notConnected = true)
        {
            // parentUpdateType false: the parent changes are not merged into PinOwnerUpdateMap.
            PinCreationInfo nPci = Pci(poci, p, dir, notConnected);
            return Pcr(design, cpm, lad, nPci, false, pinName);
        }

        public static PinCreationResult PcrToParentUpdator(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, string parentId, PointD p, Direction dir, string pinName = "", bool notConnected = true)
        {
            // parentUpdateType true: the created pin's parent changes are merged into the owner's
            // update record.
            PinCreationInfo nPci = Pci(design, cpm, new Pair<string, PointD>(parentId, p), dir, notConnected);
            return Pcr(design, cpm, lad, nPci, true, pinName);
        }

        public static PinCreationResult Pcr(ICircuitDesign design, CacheProjectManager cpm, LinkActionData lad, PinCreationInfo nPci, bool parentUpdateType, string pinName = "")
        {
            PointD p = nPci.Location;
            // The key uses the default scale, so it matches the Id that Pci generated from the
            // same location.
            string key = GenerateNewId(p.X,p.Y);

            //find
            if (lad.PinCreateMap.ContainsKey(key))
            {
                PinCreationResult pcr = lad.PinCreateMap[key];
                // A reused pin stays hidden once its schematic has a gluier; otherwise its
                // visibility follows the new request.
                if (pcr.Schm.ExistGluier) ResetPinVisible(pcr, false);
                else ResetPinVisible(pcr, nPci.NotConnected);
                if (!String.IsNullOrEmpty(pinName))
                {
                    IText annoFig = pcr.AnnoFig as IText;
                    // A changed name updates the annotation text, recomputes its bound box through
                    // the current view handler, and renames the pin entity.
                    if (!annoFig.Text.Equals(pinName))
                    {
                        annoFig.Text = pinName;
                        IViewHandler vh = design.Presentor.View.ViewHandler;
                        Rectangle2D textBoundbox = FigureItemUtil.GetTextBoundBox(annoFig, vh);
                        pcr.AnnoFig.SetBoundBoxes(textBoundbox);
                        PinEntity pin = pcr.Enty as PinEntity;
                        pin.Name = pinName;
                        int num = 0;
                        // Number is set only when the name parses as an integer: "12" sets 12,
                        // while "A1" leaves the existing number.
                        if (int.TryParse(pinName, out num)) pin.Number = num;
                    }
                }

                return pcr;
            }
            else
            {
                // A new pin is created only when no pin has been registered at this rounded
                // location during the action.
                PinCreationResult pcr = CircuitCreationHelper.CreatePin(design, cpm, nPci, parentUpdateType, pinName);

                if (parentUpdateType) ParentUpdatorByCreatedPin(lad, pcr);

                // Registered after the parent merge, so later calls at the same point return this
                // result.
                lad.PinCreateMap.Add(key, pcr);

                return pcr;
            }
        }

        //이미 기본 정보가 만들어진 경우.
        public static PinCreationResult Pcr(LinkActionData lad, PinCreationResult nPcr, bool parentUpdateType)
        {
            // For a result built elsewhere: if a pin is already registered at its location, that
            // cached one is returned with its visibility reset, and the passed result is not used.
            // No pin-name handling happens here.
            PointD p = nPcr.Pci.Location;
            string key = GenerateNewId(p.X, p.Y);
            //find
            if (lad.PinCreateMap.ContainsKey(key))
            {
                PinCreationResult pcr = lad.PinCreateMap[key];
                if (pcr.Schm.ExistGluier)
                    ResetPinVisible(pcr, false);
                else ResetPinVisible(pcr, nPcr.Pci.NotConnected);

                return pcr;
            }
            else
            {
                if (parentUpdateType) ParentUpdatorByCreatedPin(lad, nPcr);
                lad.PinCreateMap.Add(key, nPcr);
                return nPcr;
            }
        }

        #endregion

        #region PinOwner

        /// <summary>
        /// Keyed by connectivity Id. A cached record gets this schematic registered through
        /// PinOwnerSchmUpdator, so one owner can carry several schematics in UptSchmMap.
        /// </summary>
        public static PinOwnerUpdateInfo Poui(LinkActionData lad, SchmConn schm, EntityConn cvty)
        {
            if (lad.PinOwnerUpdateMap.ContainsKey(cvty.Id))
            {
                PinOwnerUpdateInfo poui = lad.PinOwnerUpdateMap[cvty.Id];
                poui.PinOwnerSchmUpdator(schm);
                return poui;
            }
            else
            {
                PinOwnerUpdateInfo poui = new PinOwnerUpdateInfo(cvty, schm);
                lad.PinOwnerUpdateMap.Add(cvty.Id, poui);
                return poui;
            }
        }

        public static void DeviceAndPlugRelationUpdator(ICircuitDesign design, LinkActionData lad, SchmConn devSchm, SchmConn plugSchm)
        {
            // Links a plug under a device on the staged copies: the device gains the plug as a
            // child in both layers, and the plug's parent ids point to the device.
            EntityConn devCvty = FindQueries.Cvty(design, devSchm);
            EntityConn plugCvty = FindQueries.Cvty(design, plugSchm);

            PinOwnerUpdateInfo devpoui = Poui(lad, devSchm, devCvty);
            devpoui.UptCvty.AddChildId(plugCvty.Id);
            devpoui.UptSchmMap[devSchm.Id].AddChildId(plugSchm.Id);

            PinOwnerUpdateInfo plugpoui = Poui(lad, plugSchm, plugCvty);
            plugpoui.UptCvty.ParentId = devCvty.Id;
            plugpoui.UptSchmMap[plugSchm.Id].ParentId = devSchm.Id;
        }

        public static void ParentUpdatorByCreatedPin(LinkActionData lad, PinCreationResult nPcr)
        {
            // The original parent objects locate or seed the owner record, while the Upt copies
            // carry the changes made by pin creation.
            SchmConn pSchm = nPcr.Pci.ParentSchm;
            EntityConn pCvty = nPcr.Pci.ParentCvty;

            SchmConn uptSchm = nPcr.UptParentSchm;
            EntityConn uptCvty = nPcr.UptParentCvty;

            // Nothing is merged when pin creation produced no updated parent copies.
            if (uptSchm == null || uptCvty == null) return;

            if (lad.PinOwnerUpdateMap.ContainsKey(pCvty.Id))
            {
                PinOwnerUpdateInfo ui = lad.PinOwnerUpdateMap[pCvty.Id];
                // Merging into an existing record keeps earlier changes staged in the same action.
                ui.UptCvty.Merge(uptCvty);
                SchmConn updator = ui.PinOwnerSchmUpdator(pSchm);
                updator.Merge(uptSchm);
            }
            else
            {
                PinOwnerUpdateInfo ui = new PinOwnerUpdateInfo(pCvty, pSchm);
                ui.UptCvty.Merge(uptCvty);
                ui.UptSchmMap[pSchm.Id].Merge(uptSchm);
                lad.PinOwnerUpdateMap.Add(pCvty.Id, ui);
            }
        }

        #endregion

        #region ResetPinVisible
        public static void ResetPinVisible(PinUpdateInfo pui, bool visible)
        {
            if (pui == null) return;

            // NotConnected simply mirrors the visible argument.
            pui.NotConnected = visible;
        }

        public static void ResetPinVisible(PinCreationResult pcr, bool visible)
        {
            if (pcr == null) return;

            // Only PinFigure results are handled; the figure's CanSee and the creation info's
            // NotConnected are kept equal.
            PinFigure pinFig = pcr.SelfFig as PinFigure;
            if (pinFig == null) return;

            pinFig.CanSee = visible;
            pcr.Pci.NotConnected = visible;
        }

        #endregion

        #region 유틸기능

        public static PinOwnerCreationInfo GetPinOnwerCreationInfo(LinkActionData lad)
        {
            // Only the first entry of the map is examined, and it is returned only when it is
            // flagged for creation.
            if (lad.PinOwnerCreateMap.Count == 0) return null;
            PinOwnerCreationInfo poci = lad.PinOwnerCreateMap.First().Value;
            if (poci.IsCreation) return poci;
            return null;
        }

        public static WireCreationInfo GetWireCreationInfo(LinkActionData lad, string wirekey)
        {
            if (lad.WireCreateMap.Count == 0) return null;
            if (String.IsNullOrEmpty(wirekey)) return null;

            WireCreationInfo wci = null;
            // A missing key falls back to the first entry. For example, with one entry keyed "W2",
            // asking for "W1" returns that entry if it is flagged for creation.
            if (lad.WireCreateMap.ContainsKey(wirekey)) wci = lad.WireCreateMap[wirekey];
            else wci = lad.WireCreateMap.First().Value;

            if (wci.IsCreation) return wci;
            return null;
        }
        #endregion

        #endregion
    }
}
