/*
 * Builds new pins and the linker actions that attach pins to owner figures. CreatePin puts
 * together a pin's entity, connectivity, figure, schematic connection, usage and name text, then
 * joins them to the parent's schematic and connectivity records. CreatePinOnOwnerObject runs a
 * collision check at a point on an owner figure, collects the pin-creation requests, sets the
 * chosen pin name on them and turns them into Linker actions. GetPointLinkerInfo runs the same
 * collision step for an existing pin figure and only fills the caller's dictionary. Pin numbering
 * is shared state, kept either on the parent container or in a shared pin manager.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Collision;
using CircuitDesignPresentor.Connection;
using CircuitDesignPresentor.Create.Text;
using CircuitDesignPresentor.ExtendFigure;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using Lemonade.Mathmatics;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Linq;

namespace CircuitDesignPresentor.Helper
{
    public static class CircuitCreationHelper
    {
        /// <summary>
        /// Returns null when pci is null. The result carries every new object, plus the updated
        /// parent records when parentUpdateType is true.
        /// </summary>
        public static PinCreationResult CreatePin(ICircuitDesign design,
                                                  CacheProjectManager cpm,
                                                  PinCreationInfo pci,
                                                  bool parentUpdateType = true,
                                                  string pinName = "")
        {
            if (pci == null) return null;

            var res = new PinCreationResult();

            // The counter is advanced here even when pinName later replaces the generated name.
            var name = IncreasePinName(design, cpm, pci);
            var pinEnty = new PinEntity { Name = name };
            if (!string.IsNullOrEmpty(pinName))
            {
                pinEnty.Name = pinName;
                var number = 0;
                // A numeric name such as "12" also sets Number to 12; a name such as "A1" leaves
                // Number unchanged.
                if (int.TryParse(pinName, out number)) pinEnty.Number = number;
            }
            res.Enty = pinEnty;

            res.Cvty = new EntityConn(res.Enty.Id);
            // The pin's connectivity takes its EntityChar from the parent's connectivity.
            res.Cvty.EntityChar = pci.ParentCvty.EntityChar;

            // The pin circle is visible only when pci.NotConnected is true.
            res.SelfFig = PinFig(design, pci, pci.NotConnected);
            res.Schm = new SchmConn(res.SelfFig.UniqueName, res.Cvty.Id)
            {
                Type = (int)EntityType.PIN
            };

            res.Usage = new Usage(res.Enty, res.Cvty, new SchemUsageItem(res.Schm.Id));

            // The name text is placed from the pin's bounding box and attach direction and is
            // styled with the PIN font style.
            var creator = new PinTextCreator(design, res.Schm, res.SelfFig.FitBox, pci.AttachDir);
            var fs = creator.GetFontStyle((int)EntityType.PIN, null);
            res.AnnoFig = creator.Create(res.Enty.Name, "Name", fs);

            // The annotation's schematic record is a child of the pin's record with type NAME.
            // FollowTexts maps the "Name" key to the text figure so the pin can find its label.
            res.AnnoSchm = new SchmConn(res.AnnoFig.UniqueName)
            {
                ParentId = res.Schm.Id,
                Type = (int)EntityType.NAME
            };

            res.Schm.FollowTexts.Add("Name", res.AnnoFig.UniqueName);

            res.Pci = pci;

            // In this branch the factory updators return the parent records. Their ids become the
            // pin's ParentId, and the returned records are stored for the caller.
            if (parentUpdateType)
            {
                var parentSchm = EntityFactory.AddChildBySchmUpdator(pci.ParentSchm, res.Schm.Id);
                res.Schm.ParentId = parentSchm.Id;

                var parentCvty = EntityFactory.AddChildByCvtyUpdator(pci.ParentCvty, res.Cvty.Id);
                res.Cvty.ParentId = parentCvty.Id;

                res.UptParentSchm = parentSchm;
                res.UptParentCvty = parentCvty;
            }
            else
            {
                
                // In this branch the parent records in pci are changed in place instead.
                pci.ParentSchm.AddChildId(res.Schm.Id);
                pci.ParentCvty.AddChildId(res.Cvty.Id);
                res.Schm.ParentId = pci.ParentSchm.Id;
                res.Cvty.ParentId = pci.ParentCvty.Id;
            }

            return res;
        }

        /// <summary>
        /// If the parent is a pin container, its NumOfPinCreated is incremented and, for an
        /// unshared parent, the name is prefix plus the new count: prefix "P" and count 3 give
        /// "P4". A shared parent, or one that is not a container, takes its number from the shared
        /// pin manager instead, and the name is empty when no manager is found.
        /// </summary>
        private static string IncreasePinName(ICircuitDesign design, CacheProjectManager cpm, PinCreationInfo pci)
        {
            var info = cpm.ObjectCreationMgr.CreationInfo((int)EntityType.PIN);

            var pinEntity = pci.ParentEnty as IPinContainer;
            if (pinEntity != null)
            {
                var num = pinEntity.NumOfPinCreated;
                pinEntity.NumOfPinCreated = ++num;
                if (!pci.ParentCvty.Shared)
                {
                    return info.PrefixName + num.ToString();
                }
            }

            var pinMgr = ManagerFactory.FindUpdatedSharePinMgr(design, cpm, pci.ParentEnty.Id);
            if (pinMgr == null) return string.Empty;

            pinMgr.IncreasePin();
            return info.PrefixName + pinMgr.NumOfPinCreated.ToString();
        }

        /// <summary>
        /// Returns "PIN-999" when there is no owner or the owner is not a pin container. Otherwise
        /// it increments the project's pin manager for the owner, writes that manager back and
        /// names the pin from the new count.
        /// </summary>
        private static string PinName(ICircuitDesign design, CacheProjectManager cachePrjMgr, PinCreationInfo pci)
        {
            var owner = pci.ParentEnty;
            if (owner == null)return "PIN-999";

            var pinEntity = owner as IPinContainer;
            if (pinEntity == null)return "PIN-999";

            var mgr = design.Project.FindPinManager(owner.Id);
            mgr.IncreasePin();

            var list = new List<PinManager> { mgr };
            design.Project.UpdatePinManagers(list);

            var num = mgr.NumOfPinCreated;
            var info = cachePrjMgr.ObjectCreationMgr.CreationInfo((int)EntityType.PIN);
            return info.PrefixName + num.ToString();
        }

        /// <summary>
        /// Stroke color, thickness and dash pattern come from the project's line settings for the
        /// PIN system variable. The radius is in pixels, which the check helpers later convert to
        /// model units.
        /// </summary>
        private static IFigure PinFig(ICircuitDesign design, PinCreationInfo pci, bool pinVisible)
        {
            var projSetting = design.Project.Setting;
            var sv = FindSettings.SystemVariableConvertor((int)EntityType.PIN);
            var color = FindSettings.LineColor(projSetting, sv.ToString());
            var psInfo = FindSettings.LineStyle(projSetting, sv.ToString());
            var dashStyle = SettingUtility.GetDashStyle((short)psInfo.LinePattern);
            var fig = new PinFigure(pci.Location, CircuitAppSettings.PinPixelRadius)
            {
                Category = (int)EntityType.PIN,
                StrokeColor = color,
                StrokeThickness = psInfo.LineThickness,
                StrokeDashStyle = dashStyle,
                CanSee = pinVisible
            };
            
            return fig;
        }

        /// <summary>
        /// Returns null when the owner figure has no schematic connection; otherwise returns an
        /// EntityOperationInfo holding the Linker's actions.
        /// </summary>
        public static EntityOperationInfo CreatePinOnOwnerObject(ICircuitDesign design, CacheProjectManager cpm,
                                                                 IFigure parentFigure, PointD pt, string selPinName)
        {
            var owner = new PinOwnerCollisionChecker(design, false);
            owner.ExcutePinContactor(parentFigure, pt);

            var ownerFigDic = new Dictionary<string, IFigure>();
            ownerFigDic.Add(parentFigure.UniqueName, parentFigure);

            var outsideSchm = CircuitDesignPackage.FindQueries.Schm(design, parentFigure.UniqueName);
            if (outsideSchm == null) return null;

            // For an inline owner with matches, the first matched figure is added so that linking
            // also considers it.
            if (outsideSchm.Inline)
            {
                if (outsideSchm.ExistMatchs)
                {
                    var figId = outsideSchm.MatchIds.Keys.First();
                    var matchedFig = CircuitFindHelper.FindFigure(design, figId);
                    if (matchedFig != null) ownerFigDic.Add(matchedFig.UniqueName, matchedFig);
                }
            }

            var info = new Dictionary<string, SegmentPointLinkerInfo>();
            CircuitLinkHelper.AddPinAndWireLinkerActions(design, info, owner, ownerFigDic);

            var groupIdDupChecker = new Dictionary<string, int>();
            // Linker entries that create a pin on the parent figure, as either pin one or pin two,
            // get the selected name. The parent is recorded in the checker so it is not given
            // another entry below.
            foreach (var i in info.Values)
            {
                if (i.CreatePinOwnerPinOne != null)
                {
                    var fig = i.CreatePinOwnerPinOne.FirstItem;
                    if (parentFigure.UniqueName.Equals(fig.UniqueName))
                    {
                        i.PinNamePair.FirstItem = selPinName;
                        if (!groupIdDupChecker.ContainsKey(fig.UniqueName)) groupIdDupChecker.Add(fig.UniqueName, 0);
                    }
                }

                if (i.CreatePinOwnerPinTwo != null)
                {
                    var fig = i.CreatePinOwnerPinTwo.FirstItem;
                    if (parentFigure.UniqueName.Equals(fig.UniqueName))
                    {
                        i.PinNamePair.SecondItem = selPinName;
                        if (!groupIdDupChecker.ContainsKey(fig.UniqueName)) groupIdDupChecker.Add(fig.UniqueName, 0);
                    }
                }
            }

            // End points whose key was not recorded get a new entry that creates a pin on the
            // parent at pt. It is added under its SegmentId unless that key already exists.
            foreach (var ep in owner.PinOwnerEndPoints)
            {
                if (groupIdDupChecker.ContainsKey(ep.Key)) { }
                else
                {
                    var i = new SegmentPointLinkerInfo();
                    i.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(parentFigure, pt);
                    i.PinNamePair.FirstItem = selPinName;
                    if (!info.ContainsKey(i.SegmentId)) info.Add(i.SegmentId, i);
                }
            }

            var info2 = new EntityOperationInfo();
            var link = new Linker(design, cpm, info);
            info2.EtcActions.AddRange(link.Do());

            return info2;
        }

        /// <summary>
        /// Leaves splim unchanged when the parent has no schematic connection.
        /// </summary>
        public static void GetPointLinkerInfo(CircuitDesignPackage.Document.ICircuitDesign design,
                                              ZenbeNex.IFigure parentFigure,
                                              PinFigure pin,
                                              System.Collections.Generic.Dictionary<string, SegmentPointLinkerInfo> splim)
        {
            var pt = new Lemonade.Mathmatics.PointD(pin.CenterX, pin.CenterY);
            var owner = new PinOwnerCollisionChecker(design, false);
            owner.ExcutePinContactor(parentFigure, pt);

            var ownerFigDic = new Dictionary<string, IFigure>();
            ownerFigDic.Add(parentFigure.UniqueName, parentFigure);

            var outsideSchm = CircuitDesignPackage.FindQueries.Schm(design, parentFigure.UniqueName);
            if (outsideSchm == null) return;

            if (outsideSchm.Inline)
            {
                if (outsideSchm.ExistMatchs)
                {
                    var figId = outsideSchm.MatchIds.Keys.First();
                    var matchedFig = CircuitFindHelper.FindFigure(design, figId);
                    if (matchedFig != null) ownerFigDic.Add(matchedFig.UniqueName, matchedFig);
                }
            }

            // Every end point builds the same entry and all are keyed by the pin's unique name, so
            // splim gains at most one entry for each pin.
            foreach (var ep in owner.PinOwnerEndPoints)
            {
                var i = new SegmentPointLinkerInfo();
                i.CreatePinOwnerPinOne = new Pair<IFigure, PointD>(parentFigure, pt);
                if (!splim.ContainsKey(pin.UniqueName)) splim.Add(pin.UniqueName, i);
            }
        }
    }
}
