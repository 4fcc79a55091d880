/*
 * Fills a title-block template figure from a TemplateAssignment and places it on the Others layer.
 * The assignment is created only when no TemplateAssignment is found under "TemplateFigure"; the
 * figure is placed either way. Each TextFigure in the compound whose Tag names a known slot takes
 * its text from one header field, one of twelve revision rows or one of ten material rows. Offsets
 * computed first make the slots show the last rows of each list. The two row helpers turn any
 * index past the end into a "-" placeholder, so short lists leave trailing slots showing "-".
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using WiringSystem.Presentor.SingleAction;
using WiringSystem.Presentor.Helper;
using ZenbeNex;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Foundation;
using ZenbeNex.Command;

namespace WiringSystem.Presentor.CompositeAction
{
    public class TemplateCreation : CompositeAction
    {
        /// <summary>
        /// Holds both the TemplateAssignment model and the compound figure whose text children are
        /// filled.
        /// </summary>
        private readonly PartAdditionInfo m_partaddtioninfo;

        public TemplateCreation(IHarnessDesign design, PartAdditionInfo pai) : base(design)
        {
            this.m_partaddtioninfo = pai;
        }

        public override IEnumerable<GuiLabs.Undo.AbstractAction> ExecutionItems
        {
            get
            {
                var actions = new List<AbstractAction>();

                // 파츠 할당식 생성
                if (m_design.Document.PartAssignments.FindItem<TemplateAssignment>("TemplateFigure") == null)
                {
                    // When a template assignment already exists under that name, no new one is
                    // created, but the text is still filled from this info's item and the figure
                    // still added.
                    var cpAction = new CreatePartAssignmentAction(m_design, m_partaddtioninfo.AssignmentItem);
                    actions.Add(cpAction);
                }

                var partAssignment = m_partaddtioninfo.AssignmentItem as TemplateAssignment;

                // Offsets skip the first rows when a list is longer than its slots: 12 revision
                // slots, 10 material slots. Example: 15 revisions give revCount 3, so rev1 to
                // rev12 show indices 3 to 14, the last twelve. With 8 revisions revCount is 0, so
                // rev1 to rev8 show indices 0 to 7 and rev9 to rev12 get "-".
                var revCount = partAssignment.RevisionList.Count > 12 ? partAssignment.RevisionList.Count - 12 : 0;
                // Likewise, 13 materials give matCount 3, and slots 1 to 10 show indices 3 to 12;
                // 10 or fewer materials give 0.
                var matCount = partAssignment.MaterialList.Count > 10 ? partAssignment.MaterialList.Count - 10 : 0;

                var prev_Figure = m_partaddtioninfo.AssignmentFigure as CompoundFigure;
                
                // Only direct TextFigure children of the compound are visited; text inside nested
                // figures is not reached.
                foreach (var text in prev_Figure.Figures.OfType<TextFigure>())
                {
                    // Text figures without a Tag are left untouched, as are those whose Tag
                    // matches none of the cases below.
                    if (text.Tag == null)
                        continue;

                    switch (text.Tag.ToString())
                    {
                        // Header slots: an empty field shows as "-"; any other value, null
                        // included, is copied as it stands.
                        case "makerText":
                            text.Text = partAssignment.auther == "" ? "-" : partAssignment.auther;
                            break;

                        case "reviewer1":
                            text.Text = partAssignment.consider1 == "" ? "-" : partAssignment.consider1;
                            break;

                        case "reviewer2":
                            text.Text = partAssignment.consider2 == "" ? "-" : partAssignment.consider2;
                            break;

                        case "grantor":
                            text.Text = partAssignment.approval == "" ? "-" : partAssignment.approval;
                            break;

                        case "ModelText":
                            text.Text = partAssignment.Model == "" ? "-" : partAssignment.Model;
                            break;

                        case "P_NameText":
                            text.Text = partAssignment.PartName == "" ? "-" : partAssignment.PartName;
                            break;

                        case "P_NOText":
                            text.Text = partAssignment.typicalPartNumber == "" ? "-" : partAssignment.typicalPartNumber;
                            break;

                        case "Rev_Text":
                            text.Text = partAssignment.RevNo == "" ? "-" : partAssignment.RevNo;
                            break;

                        case "ECO_NoText":
                            text.Text = partAssignment.ECONo == "" ? "-" : partAssignment.ECONo;
                            break;

                        case "ECO_Date":
                            text.Text = partAssignment.ECODate == "" ? "-" : partAssignment.ECODate;
                            break;

                        // Revision slot N reads index N-1 plus revCount. revN takes RevNo and
                        // historyN takes Description of that same row, so both describe one
                        // revision.
                        case "rev1":
                            text.Text = GetTempRevList(partAssignment.RevisionList, revCount).RevNo;
                            break;

                        case "rev2":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 1 + revCount).RevNo;
                            break;

                        case "rev3":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 2 + revCount).RevNo;
                            break;

                        case "rev4":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 3 + revCount).RevNo;
                            break;

                        case "rev5":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 4 + revCount).RevNo;
                            break;

                        case "rev6":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 5 + revCount).RevNo;
                            break;

                        case "rev7":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 6 + revCount).RevNo;
                            break;

                        case "rev8":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 7 + revCount).RevNo;
                            break;

                        case "rev9":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 8 + revCount).RevNo;
                            break;

                        case "rev10":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 9 + revCount).RevNo;
                            break;

                        case "rev11":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 10 + revCount).RevNo;
                            break;

                        case "rev12":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 11 + revCount).RevNo;
                            break;

                        // Example with revCount 3: history1 reads index 3, the same row as rev1,
                        // and history12 reads index 14.
                        case "history1":
                            text.Text = GetTempRevList(partAssignment.RevisionList, revCount).Description;
                            break;

                        case "history2":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 1 + revCount).Description;
                            break;

                        case "history3":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 2 + revCount).Description;
                            break;

                        case "history4":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 3 + revCount).Description;
                            break;

                        case "history5":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 4 + revCount).Description;
                            break;

                        case "history6":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 5 + revCount).Description;
                            break;

                        case "history7":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 6 + revCount).Description;
                            break;

                        case "history8":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 7 + revCount).Description;
                            break;

                        case "history9":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 8 + revCount).Description;
                            break;

                        case "history10":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 9 + revCount).Description;
                            break;

                        case "history11":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 10 + revCount).Description;
                            break;

                        case "history12":
                            text.Text = GetTempRevList(partAssignment.RevisionList, 11 + revCount).Description;
                            break;

                        // Material slots mirror the revision ones: InternalNumberN and QtyN read
                        // index N-1 plus matCount, so each pair shows one material row.
                        case "InternalNumber1":
                            text.Text = GetTemMatList(partAssignment.MaterialList, matCount).InternalNumber;
                            break;

                        case "InternalNumber2":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 1 + matCount).InternalNumber;
                            break;

                        case "InternalNumber3":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 2 + matCount).InternalNumber;
                            break;

                        case "InternalNumber4":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 3 + matCount).InternalNumber;
                            break;

                        case "InternalNumber5":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 4 + matCount).InternalNumber;
                            break;

                        case "InternalNumber6":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 5 + matCount).InternalNumber;
                            break;

                        case "InternalNumber7":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 6 + matCount).InternalNumber;
                            break;

                        case "InternalNumber8":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 7 + matCount).InternalNumber;
                            break;

                        case "InternalNumber9":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 8 + matCount).InternalNumber;
                            break;

                        case "InternalNumber10":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 9 + matCount).InternalNumber;
                            break;

                        // QtyN shows the QtyText that GetTemMatList builds from the row's
                        // quantity, unit and work code, or "-" past the end.
                        case "Qty1":
                            text.Text = GetTemMatList(partAssignment.MaterialList, matCount).QtyText;
                            break;

                        case "Qty2":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 1 + matCount).QtyText;
                            break;

                        case "Qty3":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 2 + matCount).QtyText;
                            break;

                        case "Qty4":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 3 + matCount).QtyText;
                            break;

                        case "Qty5":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 4 + matCount).QtyText;
                            break;

                        case "Qty6":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 5 + matCount).QtyText;
                            break;

                        case "Qty7":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 6 + matCount).QtyText;
                            break;

                        case "Qty8":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 7 + matCount).QtyText;
                            break;

                        case "Qty9":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 8 + matCount).QtyText;
                            break;

                        case "Qty10":
                            text.Text = GetTemMatList(partAssignment.MaterialList, 9 + matCount).QtyText;
                            break;

                    }
                }

                //Label to Figure(ObjRef) 생성
                var aaction = new CreateFigureOnLayerAction(m_partaddtioninfo.AssignmentFigure,
                    AppHelper.GetLayer(m_design, HarnessLayerType.Others), m_design.Presentor.SelectionService);
                // Added after all text has been set, whether or not the assignment was created
                // above.
                actions.Add(aaction);

                return actions;
            }
        }

        /// <summary>
        /// Returns the revision row at index i, or a placeholder with "-" as both RevNo and
        /// Description when i is not below Count. Example: with 5 rows, i 4 gives the fifth row and
        /// i 5 gives the placeholder. The offsets used by the caller are never below zero, so i
        /// starts at 0.
        /// </summary>
        private static RevisionData GetTempRevList(IList<RevisionData> revisionList, int i)
        {
            RevisionData temprev = new RevisionData() { Description = "-", RevNo = "-" };

            if (revisionList.Count > 0 && revisionList.Count >= (i + 1))
            {
                temprev = revisionList[i];
            }

            return temprev;
        }

        /// <summary>
        /// Returns the material row at index i with its QtyText rebuilt, or a placeholder with "-"
        /// as InternalNumber and QtyText when i is not below Count. Example: Qty 2.5, Unit "M" and
        /// Work "A" give "2.50M"; the same row with Work "B" gives "2.50M(B)".
        /// </summary>
        private static RevisionMaterial GetTemMatList(IList<RevisionMaterial> materialList, int i)
        {
            RevisionMaterial tempMat = new RevisionMaterial() { InternalNumber = "-", QtyText = "-" };
            if (materialList.Count > 0 && materialList.Count >= (i + 1))
            {
                tempMat = materialList[i];
                // The quantity always shows two decimals; the work code is appended in brackets
                // for every value except "A".
                tempMat.QtyText = materialList[i].Work == "A"
                    ? materialList[i].Qty.ToString("0.00") + materialList[i].Unit
                    : materialList[i].Qty.ToString("0.00") + materialList[i].Unit + "(" + materialList[i].Work + ")";
            }

            return tempMat;
        }

    }
}
