/*
 * Holds one design's serializable record: the ids of the managers and sheet that make up the
 * design, plus code counters, each stored under a MessagePack member key. A new record starts with
 * empty strings for the ids it learns later and with freshly generated ids for the history and
 * list managers. The copy constructor keeps every id unchanged. SetLinkIds ties the record to a
 * live ICircuitDesign in both directions: it reads the ids of the design's entity, connection,
 * usage and unit-request managers and its sheet, and writes its own list-manager ids onto the
 * design's list managers.
 */
using MsgPack.Serialization;
using System;

namespace CircuitDesignPackage.Document
{
    public class DesignDB : CircuitDocument
    {
        public DesignDB()
        {
            ProjectId = String.Empty;

            // These six ids start empty because SetLinkIds reads them from the design's own
            // managers and sheet.
            EntityMgrId = String.Empty;
            EntityConnMgrId = String.Empty;
            SchematicConnMgrId = String.Empty;
            DesignUsageMgrId = String.Empty;
            UnitRequestMgrId = String.Empty;
            SheetInfoId = String.Empty;

            Code = String.Empty;
            StartCode = 1;
            NumOfWireCreated = 0;
            ItemCode = String.Empty;
            DrawingTemplateId = String.Empty;
            // These ids are generated here rather than read, because SetLinkIds pushes the
            // list-manager ids onto the design instead of taking them from it.
            HistoryMgrId = Generator.NewId();

            WireListMgrId = Generator.NewId();
            ConnectorListMgrId = Generator.NewId();
            OptionListMgrId = Generator.NewId();
            SymbolListMgrId = Generator.NewId();
            PartnumberListMgrId = Generator.NewId();
        }
        /// <summary>
        /// Copies every value, ids included, so the copy names the same managers as the source;
        /// nothing is regenerated, unlike the parameterless constructor.
        /// </summary>
        public DesignDB(DesignDB d)
            : base(d)
        {
            this.ProjectId = d.ProjectId;
            this.EntityMgrId = d.EntityMgrId;
            this.EntityConnMgrId = d.EntityConnMgrId;
            this.SchematicConnMgrId = d.SchematicConnMgrId;
            this.DesignUsageMgrId = d.DesignUsageMgrId;
            this.UnitRequestMgrId = d.UnitRequestMgrId;
            this.SheetInfoId = d.SheetInfoId;
            this.Code = d.Code;
            this.StartCode = d.StartCode;
            this.NumOfWireCreated = d.NumOfWireCreated;
            this.ItemCode = d.ItemCode;
            this.DrawingTemplateId = d.DrawingTemplateId;
            this.HistoryMgrId = d.HistoryMgrId;
            this.WireListMgrId = d.WireListMgrId;
            this.ConnectorListMgrId = d.ConnectorListMgrId;
            this.OptionListMgrId = d.OptionListMgrId;
            this.SymbolListMgrId = d.SymbolListMgrId;
            this.PartnumberListMgrId = d.PartnumberListMgrId;
        }

        //-----------------------------------------------
        [MessagePackMember(10)]
        public String ProjectId { get; set; }

        [MessagePackMember(11)]
        public String EntityMgrId { get; set; }
        [MessagePackMember(12)]
        public String EntityConnMgrId { get; set; }
        [MessagePackMember(13)]
        public String SchematicConnMgrId { get; set; }
        [MessagePackMember(14)]
        public String DesignUsageMgrId { get; set; }
        /// <summary>
        /// Key 27 sits out of order among keys 11 to 15. The number, not the declaration position,
        /// identifies the member in MessagePack data, so it must stay unique and unchanged.
        /// </summary>
        [MessagePackMember(27)]
        public String UnitRequestMgrId { get; set; }
        [MessagePackMember(15)]
        public String SheetInfoId { get; set; }

        [MessagePackMember(16)]
        public String Code { get; set; }
        [MessagePackMember(17)]
        public Int32 StartCode { get; set; }
        [MessagePackMember(18)]
        public Int32 NumOfWireCreated { get; set; }
        [MessagePackMember(19)]
        public String ItemCode { get; set; }
        [MessagePackMember(20)]
        public String DrawingTemplateId { get; set; }

        [MessagePackMember(21)]
        public String HistoryMgrId { get; set; }

        //---連結模式---
        [MessagePackMember(22)]
        public String WireListMgrId { get; set; }
        [MessagePackMember(23)]
        public String ConnectorListMgrId { get; set; }
        [MessagePackMember(24)]
        public String OptionListMgrId { get; set; }
        [MessagePackMember(25)]
        public String SymbolListMgrId { get; set; }
        [MessagePackMember(26)]
        public String PartnumberListMgrId { get; set; }

        /// <summary>
        /// Returns false only for a null design. A null CDocument, a null manager or a null Sheet
        /// throws a NullReferenceException instead.
        /// </summary>
        public Boolean SetLinkIds(ICircuitDesign icd)
        {
            if(icd==null) return false;

            EntityMgrId = icd.CDocument.EntityMgr.Id;
            EntityConnMgrId = icd.CDocument.EntityConnMgr.Id;
            SchematicConnMgrId = icd.CDocument.SchematicConnMgr.Id;
            DesignUsageMgrId = icd.CDocument.UsageMgr.Id;
            UnitRequestMgrId=icd.CDocument.UnitRequestMgr.Id;
            SheetInfoId = icd.Sheet.Id;

            // The direction reverses here: this record's ids overwrite the design's list-manager
            // ids, so those managers take the identities stored in the record.
            icd.CDocument.WireListMgr.Id = this.WireListMgrId;
            icd.CDocument.ConnectorListMgr.Id = this.ConnectorListMgrId;
            icd.CDocument.PartnumberListMgr.Id = this.PartnumberListMgrId;
            icd.CDocument.OptionListMgr.Id = this.OptionListMgrId;
            icd.CDocument.SymbolListMgr.Id = this.SymbolListMgrId;
            return true;
        }
    }
}
