/*
 * Builds a wire sub-list for one harness design and part list. SubListWriter runs a fixed
 * pipeline. It reads the design's revision and derives valid part numbers plus per-circuit,
 * annotation and slot maps through BOMHelper. PartDesignGenerator then decides which figures to
 * remove, WireSubListBuilder builds from that result, and a WireSubListWriter writes the built
 * output at once. Usage narrows a part number's option-fair dictionary to the pairs valid for the
 * design's revision.
 */
using System;
using System.Linq;
using Lemonade;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Helper;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Bom
{
    public class BOMGenerator
    {
        private readonly IHarnessDesign m_design;

        private readonly PartList m_partNumber;

        public BOMGenerator(IHarnessDesign design,PartList pn)
        {
            m_design = design;
            m_partNumber = pn;
        }

        public WireSubListWriter SubListWriter(bool showConfirmUI)
        {
            var revision = WiringSystem.Presentor.Helper.FindHelper.GetDbRevisionModelByIHarnessDesign(m_design, null);

            var validPartNumber = BOMHelper.ExceptCircuitNamesOnPartNumber(revision, m_partNumber);//PartNumber 기준 됨. 유효한 CircuitName을 뽑아옴

            var integrateMap = BOMHelper.CircuitPerCircuitContactPointsMap(m_design);

            var output = new PartNumberDesingOutput(m_design.Id, "");

            var annotationMap = BOMHelper.ParentHangOnAnnotationsMap(m_design);

            var slotallocParts = BOMHelper.GetPerSlotAttachedParts(m_design);

            PartDesignGenerator partDesignGenerator = new PartDesignGenerator(null, m_design, m_partNumber, output.Id, integrateMap, annotationMap, validPartNumber, slotallocParts);

            // Create returns a pair: FirstItem is the RemoveFigureContainer and SecondItem the ids
            // to remove. The ids are stored on the output before it is paired with the container
            // and handed to the builder.
            var create = partDesignGenerator.Create();

            var removerMap = create.FirstItem;

            var removeIds = create.SecondItem;

            output.SetRemoveIds(removeIds);

            Pair<RemoveFigureContainer, PartNumberDesingOutput> outputDesign = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(removerMap, output);

            var twistFomula = BOMHelper.GetTwistFomula();

            WireSubListBuilder subListBuilder = new WireSubListBuilder(m_design, outputDesign, revision);

            WireSubListMidOutput midOutput = subListBuilder.Build();

            // A null build result ends the method before any sub-grouping lookup or writing, so
            // callers must handle a null writer.
            if (midOutput == null)
            {
                return null;
            }

            var subGroupingDb = HarnessAppSettings.SubGroupingDB.Items<SubGroupingDbModel>();

            SubGroupingDbModel subGrouping = null;

            // When several sub-grouping records share this design id the last one wins; with none,
            // the writer receives null.
            if (subGroupingDb.Any(gp => gp.DesignID.Equals(m_design.Id)))
            {
                subGrouping = subGroupingDb.Last(gp => gp.DesignID.Equals(m_design.Id));
            }

            var subListWriter = new WireSubListWriter(midOutput, revision.ConnectorAdj, revision.TwistTendril, m_design.Id, subGrouping, twistFomula){ Partnumber = m_partNumber.PartNumber, ShowConfirmUI = showConfirmUI };
            subListWriter.Write();

            return subListWriter;
        }

        public void Usage(PartList pnl)
        {
            PartLibHelper.ClearCaches();

            var partNumber = new PartNumber();
            var optionFairsDic = partNumber.GetOptionFairsDic();

            var validator = new PartNumberProcessor(optionFairsDic);

            var revision = HarnessProjectHelper.GetRevision(m_design);

            if (m_design == null)
                return;

            // A null result leaves the part number's option-fair dictionary unchanged.
            var validOptionFairs = validator.SearchOptionFairByRevision(revision);

            if (validOptionFairs == null)
                return;
            partNumber.SetOptionFairsDic(validOptionFairs);
        }

       
    }
}
