/*
 * Holds BOM lookup data grouped by BomDataType. BOMDataInfo keeps one static map from every enum
 * value to a pair of figure and model dictionaries. InitData creates that map and must run before
 * GetPartNumberDrawingDataInfo. GetPartNumberDrawingDataInfo fills the map from one part number's
 * remaining figures on the Others layer and returns the same shared instance. Relative,
 * RelativeInfos, FigureInfos and ModelInfos are containers whose constructors leave their
 * collections non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using ZenbeNex;
using Lemonade.Core;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    public class Relative
    {

        public string StandardKey { get; set; }
        public List<string> relativeIds { get; set; }

        public Relative()
        {
            this.StandardKey = "";
            this.relativeIds = new List<string>();
        }
    }

    public class RelativeInfos
    {
        public Dictionary<string, Pair<Relative, PartAssignment>> TotalBomDatas { get; set; }

        public RelativeInfos()
        {
            TotalBomDatas = new Dictionary<string, Pair<Relative, PartAssignment>>();
        }
    }

    public class FigureInfos
    {
        public Dictionary<string, List<string>> Figures { get; set; }

        public FigureInfos()
        {
            Figures = new Dictionary<string, List<string>>();
        }
    }

    public class ModelInfos
    {
        public Dictionary<BaseItem, List<BaseItem>> Models { get; set; }

        public ModelInfos()
        {
            Models = new Dictionary<BaseItem, List<BaseItem>>();
        }
    }

    public static class BOMDataInfo
    {
        /// <summary>
        /// Null until InitData runs; each BomDataType value then maps to a FigureInfos (figure name
        /// to key list) and a ModelInfos (model to related models).
        /// </summary>
        static Dictionary<BomDataType, Pair<FigureInfos, ModelInfos>> m_BomDatas;
        /// <summary>
        /// Replaces the whole map, dropping anything a previous call to
        /// GetPartNumberDrawingDataInfo added.
        /// </summary>
        public static void InitData()
        {
            m_BomDatas = new Dictionary<BomDataType, Pair<FigureInfos, ModelInfos>>();

            foreach (var value in Enum.GetValues(typeof(BomDataType)))
                m_BomDatas.Add((BomDataType)value, new Pair<FigureInfos, ModelInfos>());

            foreach (var data in m_BomDatas.Values)
            {
                data.FirstItem = new FigureInfos();
                data.SecondItem = new ModelInfos();
                data.FirstItem.Figures = new Dictionary<string, List<string>>();
                data.SecondItem.Models = new Dictionary<BaseItem, List<BaseItem>>();
            }
        }

        public static Dictionary<BomDataType, Pair<FigureInfos, ModelInfos>> GetPartNumberDrawingDataInfo(IHarnessDesign design, Dictionary<string, Pair<RemoveFigureContainer, PartNumberDesingOutput>> outputDesigns, PartNumberList pnl)
        {
            // Keeps only Others-layer figures absent from the remover set of pnl.PartNumber; a
            // part number missing from outputDesigns throws. The filter runs in parallel, so list
            // order is not guaranteed, but the dictionaries are written afterwards in an ordinary
            // loop.
            var bomPartDatas = design.Presentor.FigureContainer.GetLayer(HarnessLayerType.Others.ToString()).Figures
                .AsParallel()
                .Where(Figure => outputDesigns[pnl.PartNumber].FirstItem.Removers[HarnessLayerType.Others].ContainsKey(Figure.UniqueName) == false)
                .Select(Figure => new TD(Figure.Category, Figure.UniqueName)).ToList();

            foreach (var d in bomPartDatas)
            {
                List<string> eKeys;

                List<BaseItem> models;

                IDictionary<string, BaseItem> infos = design.Document.PartAssignments.GetItemContainer(d.Category);

                // The category both picks the branch and, cast to BomDataType, picks the target
                // entry; a category with no matching enum value throws when indexing m_BomDatas.
                switch (d.Category)
                {
                    case -9988:
                    case -9985:
                    case -9979:
                        {
                            eKeys = new List<string>();

                            models = new List<BaseItem>();

                            // Items that are not a MultiSegmentLocationAssignment are skipped.
                            // Otherwise each reference segment id is recorded, in segment order,
                            // with its topology item from container 1030.
                            MultiSegmentLocationAssignment MLA = design.Document.PartAssignments.FindItem(d.UniqueName, d.Category) as MultiSegmentLocationAssignment;

                            if (MLA != null)
                            {
                                foreach (var seg in MLA.ReferenceSegments)
                                {
                                    eKeys.Add(seg);
                                    models.Add(design.Document.Topologies.GetItemContainer(1030)[seg]);
                                }

                                m_BomDatas[(BomDataType)d.Category].FirstItem.Figures.Add(d.UniqueName, eKeys);

                                m_BomDatas[(BomDataType)d.Category].SecondItem.Models.Add(infos[d.UniqueName], models);
                            }
                        }
                        break;

                    case -9974:
                        m_BomDatas[(BomDataType)d.Category].FirstItem.Figures.Add(d.UniqueName, null);

                        // Unlike the other cases this one tolerates a figure with no part
                        // assignment, recording a fresh EtcAssignment instead; both dictionaries
                        // get null lists.
                        if (infos.ContainsKey(d.UniqueName))
                            m_BomDatas[(BomDataType)d.Category].SecondItem.Models.Add((infos[d.UniqueName]), null);
                        else
                        {
                            var etcAssignment = design.Document.PartAssignments.FindItem<EtcAssignment>(d.UniqueName);
                            m_BomDatas[(BomDataType)d.Category].SecondItem.Models.Add((new EtcAssignment()), null);
                        }

                        break;

                    default:
                        {
                            // Default figures are keyed to the parent id of their one-to-one
                            // relation; both that lookup and infos[...] throw if the name is
                            // absent.
                            string eKey = ((IRelation)design.RelationContainer.OneToOneRelations[d.UniqueName]).ParentRelationId;

                            eKeys = new List<string>();

                            eKeys.Add(eKey);

                            m_BomDatas[(BomDataType)d.Category].FirstItem.Figures.Add(d.UniqueName, eKeys);

                            m_BomDatas[(BomDataType)d.Category].SecondItem.Models.Add(infos[d.UniqueName], null);
                        }
                        break;
                }
            }

            // Dictionary.Add throws on repeated keys, so calling again over the same figures needs
            // InitData in between.
            return m_BomDatas;
        }
    }
}
