/*
 * Applies an edited drawing template as one composite command: the template figure and the
 * approval figure are filled with values from a TemplateAssignment. The returned actions write the
 * ECO number into the parent revision, create the assignment and add both figures. The text
 * filling happens inside the getter, while the list is built, before any returned action runs.
 * Revision rows show the last twelve revisions and material rows the last ten, with "-" in each
 * empty slot. The nested UpdateRevisionEcoAction keeps the old ECO number so undo can write it
 * back.
 */
using System.Collections.Generic;
using System.Linq;
using GuiLabs.Undo;
using ZenbeNex;
using ZenbeNex.Command;
using MongoRepository;
using WiringSystem.Model;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.CompositeAction
{
    public class EditTemplateAction:CompositeAction
    {
        /// <summary>
        /// The assignment that supplies all texts; its Id also becomes the template figure's unique
        /// name.
        /// </summary>
        private readonly TemplateAssignment mTa;
        private readonly IFigure mTempFigure;
        private readonly IFigure mAppFigure;
        /// <summary>
        /// Takes figures already built for the new template and approval table; they are edited and
        /// added by ExecutionItems, not here.
        /// </summary>
        public EditTemplateAction(IHarnessDesign mDesign, TemplateAssignment ta,IFigure newTmpFigure,IFigure newAppFigure)
        {
            m_design = mDesign;
            mTa = ta;
            mTempFigure = newTmpFigure;
            mAppFigure = newAppFigure;
        }

        public override IEnumerable<AbstractAction> ExecutionItems
        {
            get
            {
                List<AbstractAction> actions=new List<AbstractAction>();
                
                // The template figure takes the assignment's id and category, which links the
                // figure to the assignment by name.
                mTempFigure.UniqueName = mTa.Id;
                mTempFigure.Category = mTa.Category;
                // EditText casts to CompoundFigure, so both figures passed in must be compound
                // figures or reading their children fails.
                EditText(mTempFigure);
                
                // The approval table always gets the fixed name "_ApprovalTable", whatever the
                // assignment id is.
                mAppFigure.UniqueName = "_ApprovalTable";
                mAppFigure.Category = mTa.Category;
                EditText(mAppFigure);


                // The database update is one of the returned actions, so undo reverts it.
                actions.Add(new UpdateRevisionEcoAction(m_design, mTa.ECONo));

                // Both figures are created in the presenter's figure container with its current
                // selection service.
                IFigureContainer figureContainer = m_design.Presentor.FigureContainer;
                ZenbeNex.Controller.ISelectionService selectionService = m_design.Presentor.SelectionService;

                // Order of the returned actions: ECO update, assignment creation, template figure,
                // approval figure.
                actions.Add(new CreatePartAssignmentAction(m_design,mTa));
                actions.Add(new CreateFigureAction(mTempFigure, figureContainer, selectionService));
                actions.Add(new CreateFigureAction(mAppFigure, figureContainer, selectionService));
                return actions;
            }
        }

        /// <summary>
        /// Writes an ECO number into the parent revision record and restores the previous one on undo.
        /// </summary>
        private class UpdateRevisionEcoAction : AbstractAction
        {
            private readonly IHarnessDesign mDesign;
            private readonly string mNewEco;
            /// <summary>
            /// Filled by ExecuteCore and read by UnExecuteCore, so an undo needs a prior execute to
            /// have a value to restore.
            /// </summary>
            private string mOldEco;

            public UpdateRevisionEcoAction(IHarnessDesign design, string newEco)
            {
                mDesign = design;
                mNewEco = newEco;
            }

            protected override void ExecuteCore()
            {
                // Keeps what SetEco returns, which is the ECO number held before the write.
                mOldEco = SetEco(mNewEco);
            }

            protected override void UnExecuteCore()
            {
                // Writes the saved number back; the value returned this time is not needed.
                SetEco(mOldEco);
            }

            /// <summary>
            /// Loads the revision by the design's ParentRevisionId, replaces its ECONo with the
            /// given value, saves it and returns the value it replaced.
            /// </summary>
            private string SetEco(string eco)
            {
                // A new repository for the project address is opened on every call, for execute
                // and undo alike.
                var repo = new MongoRepository<Revision>(HarnessAppSettings.ProjectAddress);
                var revision = repo.GetById(mDesign.ParentRevisionId);
                var old = revision.ECONo;
                revision.ECONo = eco;
                repo.Update(revision);
                return old;
            }
        }

        /// <summary>
        /// Sets the text of each tagged TextFigure in the compound figure from the assignment.
        /// Revision rows start at revIndex so the twelve slots show the newest revisions: with 15
        /// revisions revIndex is 3, rev1 reads index 3 and rev12 reads index 14; with 12 or fewer
        /// it is 0.
        /// </summary>
        private void EditText(IFigure cf)
        {
            //跳过指定数量
            var revIndex = mTa.RevisionList.Count > 12 ? mTa.RevisionList.Count - 12 : 0;
            // Same window for the ten material rows: 13 materials give matIndex 3, so
            // InternalNumber1 reads index 3 and InternalNumber10 reads index 12.
            var matIndex = mTa.MaterialList.Count > 10 ? mTa.MaterialList.Count - 10 : 0;

            CompoundFigure f = cf as CompoundFigure;
            // Only direct children of type TextFigure are visited; other child figures keep their
            // content.
            foreach (TextFigure tf in f.Figures.OfType<TextFigure>())
            {
                // Text figures without a tag keep their text; a tag that matches no case below
                // ends up with an empty text.
                if (tf.Tag == null) continue;
                var tag = tf.Tag.ToString();
                string txt = "";

                #region 替换文本
                switch (tag)
                {
                    // OutDrawText keeps its current text.
                    case "OutDrawText":
                        txt = tf.Text;
                        break;

                    case "makerText":
                        // Only an empty string becomes "-"; a null field is passed through as
                        // null. The same rule holds for every plain field below.
                        txt = mTa.auther == "" ? "-" : mTa.auther;
                        break;

                    case "reviewer1":
                        txt = mTa.consider1 == "" ? "-" : mTa.consider1;
                        break;

                    case "reviewer2":
                        txt = mTa.consider2 == "" ? "-" : mTa.consider2;
                        break;

                    case "grantor":
                        txt = mTa.approval == "" ? "-" : mTa.approval;
                        break;

                    case "ModelText":
                        txt = mTa.Model == "" ? "-" : mTa.Model;
                        break;

                    case "P_NameText":
                        txt = mTa.PartName == "" ? "-" : mTa.PartName;
                        break;

                    case "P_NOText":
                        txt = mTa.typicalPartNumber == "" ? "-" : mTa.typicalPartNumber;
                        break;

                    case "Rev_Text":
                        txt = mTa.RevNo == "" ? "-" : mTa.RevNo;
                        break;

                    case "ECO_NoText":
                        txt = mTa.ECONo == "" ? "-" : mTa.ECONo;
                        break;

                    case "ECO_Date":
                        txt = mTa.ECODate == "" ? "-" : mTa.ECODate;
                        break;

                    case "rev1":
                        // revN, historyN and dateN all read the revision at index revIndex + N -
                        // 1; slots past the end of the list show "-" from GetTempRevList.
                        txt = GetTempRevList(mTa.RevisionList,revIndex).RevNo;
                        break;

                    case "rev2":
                        txt = GetTempRevList(mTa.RevisionList, 1 + revIndex).RevNo;
                        break;

                    case "rev3":
                        txt = GetTempRevList(mTa.RevisionList, 2 + revIndex).RevNo;
                        break;

                    case "rev4":
                        txt = GetTempRevList(mTa.RevisionList, 3 + revIndex).RevNo;
                        break;

                    case "rev5":
                        txt = GetTempRevList(mTa.RevisionList, 4 + revIndex).RevNo;
                        break;

                    case "rev6":
                        txt = GetTempRevList(mTa.RevisionList, 5 + revIndex).RevNo;
                        break;

                    case "rev7":
                        txt = GetTempRevList(mTa.RevisionList, 6 + revIndex).RevNo;
                        break;

                    case "rev8":
                        txt = GetTempRevList(mTa.RevisionList, 7 + revIndex).RevNo;
                        break;

                    case "rev9":
                        txt = GetTempRevList(mTa.RevisionList, 8 + revIndex).RevNo;
                        break;

                    case "rev10":
                        txt = GetTempRevList(mTa.RevisionList, 9 + revIndex).RevNo;
                        break;
                    case "rev11":
                        txt = GetTempRevList(mTa.RevisionList, 10 + revIndex).RevNo;
                        break;
                    case "rev12":
                        txt = GetTempRevList(mTa.RevisionList, 11 + revIndex).RevNo;
                        break;


                    case "history1":
                        txt = GetTempRevList(mTa.RevisionList, revIndex).Description;
                        break;

                    case "history2":
                        txt = GetTempRevList(mTa.RevisionList, 1 + revIndex).Description;
                        break;

                    case "history3":
                        txt = GetTempRevList(mTa.RevisionList, 2 + revIndex).Description;
                        break;

                    case "history4":
                        txt = GetTempRevList(mTa.RevisionList, 3 + revIndex).Description;
                        break;

                    case "history5":
                        txt = GetTempRevList(mTa.RevisionList, 4 + revIndex).Description;
                        break;

                    case "history6":
                        txt = GetTempRevList(mTa.RevisionList, 5 + revIndex).Description;
                        break;

                    case "history7":
                        txt = GetTempRevList(mTa.RevisionList, 6 + revIndex).Description;
                        break;

                    case "history8":
                        txt = GetTempRevList(mTa.RevisionList, 7 + revIndex).Description;
                        break;

                    case "history9":
                        txt = GetTempRevList(mTa.RevisionList, 8 + revIndex).Description;
                        break;

                    case "history10":
                        txt = GetTempRevList(mTa.RevisionList, 9 + revIndex).Description;
                        break;

                    case "history11":
                        txt = GetTempRevList(mTa.RevisionList, 10 + revIndex).Description;
                        break;

                    case "history12":
                        txt = GetTempRevList(mTa.RevisionList, 11 + revIndex).Description;
                        break;

                    case "date1":
                        txt = GetTempRevList(mTa.RevisionList, revIndex).Date;
                        break;

                    case "date2":
                        txt = GetTempRevList(mTa.RevisionList, 1 + revIndex).Date;
                        break;

                    case "date3":
                        txt = GetTempRevList(mTa.RevisionList, 2 + revIndex).Date;
                        break;

                    case "date4":
                        txt = GetTempRevList(mTa.RevisionList, 3 + revIndex).Date;
                        break;

                    case "date5":
                        txt = GetTempRevList(mTa.RevisionList, 4 + revIndex).Date;
                        break;

                    case "date6":
                        txt = GetTempRevList(mTa.RevisionList, 5 + revIndex).Date;
                        break;

                    case "date7":
                        txt = GetTempRevList(mTa.RevisionList, 6 + revIndex).Date;
                        break;

                    case "date8":
                        txt = GetTempRevList(mTa.RevisionList, 7 + revIndex).Date;
                        break;

                    case "date9":
                        txt = GetTempRevList(mTa.RevisionList, 8 + revIndex).Date;
                        break;

                    case "date10":
                        txt = GetTempRevList(mTa.RevisionList, 9 + revIndex).Date;
                        break;

                    case "date11":
                        txt = GetTempRevList(mTa.RevisionList, 10 + revIndex).Date;
                        break;

                    case "date12":
                        txt = GetTempRevList(mTa.RevisionList, 11 + revIndex).Date;
                        break;

                    // InternalNumberN and QtyN read the material at index matIndex + N - 1, with
                    // "-" for slots past the end of the list.
                    case "InternalNumber1":
                        txt = GetTemMatList(mTa.MaterialList, matIndex).InternalNumber;
                        break;

                    case "InternalNumber2":
                        txt = GetTemMatList(mTa.MaterialList, 1 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber3":
                        txt = GetTemMatList(mTa.MaterialList, 2 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber4":
                        txt = GetTemMatList(mTa.MaterialList, 3 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber5":
                        txt = GetTemMatList(mTa.MaterialList, 4 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber6":
                        txt = GetTemMatList(mTa.MaterialList, 5 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber7":
                        txt = GetTemMatList(mTa.MaterialList, 6 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber8":
                        txt = GetTemMatList(mTa.MaterialList, 7 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber9":
                        txt = GetTemMatList(mTa.MaterialList, 8 + matIndex).InternalNumber;
                        break;

                    case "InternalNumber10":
                        txt = GetTemMatList(mTa.MaterialList, 9 + matIndex).InternalNumber;
                        break;

                    case "Qty1":
                        txt = GetTemMatList(mTa.MaterialList, matIndex).QtyText;
                        break;

                    case "Qty2":
                        txt = GetTemMatList(mTa.MaterialList, 1 + matIndex).QtyText;
                        break;

                    case "Qty3":
                        txt = GetTemMatList(mTa.MaterialList, 2 + matIndex).QtyText;
                        break;

                    case "Qty4":
                        txt = GetTemMatList(mTa.MaterialList, 3 + matIndex).QtyText;
                        break;

                    case "Qty5":
                        txt = GetTemMatList(mTa.MaterialList, 4 + matIndex).QtyText;
                        break;

                    case "Qty6":
                        txt = GetTemMatList(mTa.MaterialList, 5 + matIndex).QtyText;
                        break;

                    case "Qty7":
                        txt = GetTemMatList(mTa.MaterialList, 6 + matIndex).QtyText;
                        break;

                    case "Qty8":
                        txt = GetTemMatList(mTa.MaterialList, 7 + matIndex).QtyText;
                        break;

                    case "Qty9":
                        txt = GetTemMatList(mTa.MaterialList, 8 + matIndex).QtyText;
                        break;

                    case "Qty10":
                        txt = GetTemMatList(mTa.MaterialList, 9 + matIndex).QtyText;
                        break;
                }
                #endregion
                // The text is assigned for every tagged figure, including the empty string left
                // for unknown tags.
                tf.Text = txt;
            }
        }

        /// <summary>
        /// Returns the revision at index i, or a new placeholder with "-" in RevNo, Description and
        /// Date when i is beyond the list; EditText only passes revIndex plus 0 to 11, so i is
        /// never negative.
        /// </summary>
        private static RevisionData GetTempRevList(IList<RevisionData> revisionList,int i)
        {
            RevisionData r = new RevisionData()
            {
                Description = "-",
                RevNo = "-",
                Date = "-"
            };
            // Count >= i + 1 is the bound check: a list of 5 serves i from 0 to 4.
            if (revisionList.Count > 0&&revisionList.Count>=i+1)
            {
                // The stored item itself is returned, not a copy.
                r = revisionList[i];
            }            
            return r;
        }

        /// <summary>
        /// Returns the material at index i with its QtyText filled in, or a placeholder with "-" in
        /// InternalNumber and QtyText when i is beyond the list.
        /// </summary>
        private static RevisionMaterial GetTemMatList(IList<RevisionMaterial> materialList, int i)
        {
            RevisionMaterial r = new RevisionMaterial()
            {
                InternalNumber = "-",
                QtyText = "-"
            };
            if (materialList.Count > 0 && materialList.Count >= i + 1)
            {
                // QtyText is written onto the item held in the list, so the formatted text stays
                // on the assignment's material.
                r = materialList[i];
                // Prints the quantity with two decimals and the unit, adding Work in brackets
                // unless it is "A": Qty 2.5 and Unit "m" give "2.50m" for Work "A" and "2.50m(B)"
                // for Work "B".
                r.QtyText = materialList[i].Work == "A"
                    ? materialList[i].Qty.ToString("0.00") + materialList[i].Unit
                    : materialList[i].Qty.ToString("0.00") + materialList[i].Unit + "(" + materialList[i].Work + ")";
            }
            return r;
        }
    }
}
