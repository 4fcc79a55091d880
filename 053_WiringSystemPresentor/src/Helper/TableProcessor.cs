/*
 * Builds a connector's sub-material table as drawing figures, places it under the connector, and
 * queues undoable actions that add or remove the table with its relations. CreateTable measures
 * column widths from the sub-material strings. It then builds one outer frame plus, for the header
 * and for each row, a compound of cell rectangles followed by that row's text figures.
 * ChangeTableLocation and GetContentRects work on the frame-and-children pair that CreateTable
 * returns. AddTableExecutionItems links the frame one-to-one to a parent and one-to-many to its
 * children, and the two delete methods follow those links back. CreateTable must run first, since
 * it sets the colour and the connector numbering that the helpers read.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Kernel;
using Lemonade.Core;
using Lemonade.Core.Action;
using Lemonade.Mathmatics;
// using Lemonade.Relation; (no file declares this namespace)
using WiringSystem.Model.Foundation;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.SingleAction;

namespace WiringSystem.Presentor.Helper
{
    public class TableProcessor : AboveProcessor
    {
        #region Fields
        /// <summary>
        /// Base unit for the fixed sizes: the sequence column is twice this (10), and the outer
        /// frame's margin is 0.22 of it (1.1).
        /// </summary>
        private const double StandardWidth = 5;
        /// <summary>
        /// Header and content rows are both 11 high, so the frame height comes to 11 × (rows + 1)
        /// plus the bottom margin.
        /// </summary>
        private const double SubjectRowHeight = 11;
        private const double ContentRowHeight = 11;

        private IHarnessDesign m_design;
        /// <summary>
        /// Stroke and text colour for every figure built here; it stays White until CreateTable
        /// replaces it.
        /// </summary>
        private Color m_color;
        /// <summary>
        /// Set from the connector assignment in CreateTable and drawn as the text of the first
        /// header cell.
        /// </summary>
        private int m_numbering;//단말의 Numbering with connector
        #endregion
        #region constructor
        /// <summary>
        /// The design is kept here as well as in the base, and it supplies the colour, the view
        /// handler for text bounds, the layers and the relation container.
        /// </summary>
        public TableProcessor(IHarnessDesign design)
            : base(design)
        {
            this.m_design = design;
            m_color = Color.White;
        }
        #endregion

        #region table creater  함수

        /// <summary>테이블 가저오기
        /// 
        /// 커넥터 도면인식(1-1)
        /// 1. 부자재가 있으면 결과 반환 null인 경우는 부자재가 없다는 것.
        /// </summary>
        /// <param name="connFigure"></param>
        /// <param name="connAss"></param>
        /// <param name="submaterials"></param>
        /// <returns></returns>
        public Pair<IFigure, List<IFigure>> CreateTable(
            IFigure connFigure, ConnectorAssignment connAss, List<SubMaterialInfo> submaterials)
        {
            // Null and empty lists both give null, meaning "no table", so Cols never calls Max on
            // an empty sequence.
            if (submaterials == null) return null;
            if (submaterials.Count == 0) return null;

            // The colour is re-read on every call, and every figure of this table, including
            // helper-built ones, uses the value set here.
            m_color = AnnoTextCreator.GetColor(m_design);

            //001. Initizag
            Pair<IFigure, List<IFigure>> result = new Pair<IFigure, List<IFigure>>();

            result.SecondItem = new List<IFigure>();
            //002. 단말 Numbering
            m_numbering = connAss.Numbering;

            //003. 부재표 가져오기
            //003-1. 연결관련 정보
            double x = connFigure.FitBox.Left;
            // The table is first laid out from the connector's top-left corner and hangs downward,
            // since each row's bottom is lower than its top. It covers the connector until
            // ChangeTableLocation moves it.
            double y = connFigure.FitBox.Top;

            //003-2. 표 정보들 가져오기 
            List<Pair<double, string>> cols = Cols(submaterials);
            int rows = submaterials.Count;
            // The total width is the sum of all four column widths; the outer frame needs it,
            // while the inner cells add up the same widths one at a time.
            double width = cols.Sum(c => c.FirstItem);

            //003-3. 바깥쪽 표 만들기
            IFigure tableRect = CreateOutsideTable(x, y, width, rows);
            // DeleteTable finds tables by this category, so a frame without it would not be
            // removed there.
            tableRect.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTable;
            tableRect.StrokeColor = m_color;
            tableRect.StrokeThickness = 2.0f;
            tableRect.Tag = HarnessTags.TableExpression;

            //003-4. 속 표가져오기
            List<IFigure> tableLines = CreateInsideTable(x, y, cols, submaterials);

            // FirstItem is the outer frame. SecondItem holds, in order, the header cell compound,
            // the header texts, and then for each row its cell compound followed by its texts.
            result.FirstItem = tableRect;
            result.SecondItem.AddRange(tableLines);

            return result;
        }



        /// <summary>
        /// 표 가로 한줄의 넓이들을 가져오기
        /// </summary>
        /// <param name="submaterials"></param>
        /// <returns></returns>
        private List<Pair<double, string>> Cols(List<SubMaterialInfo> submaterials)
        {
            //001. 초기화
            List<Pair<double, string>> result = new List<Pair<double, string>>();

            // These are starting widths, and each column only grows from its default, never
            // shrinks. The padding applies to the material column alone.
            int padding = 30;
            double colIdx = StandardWidth * 2;
            double colManufacturer = 10 * 4;
            double colDescription = 50;
            double colMaterial = 100;

            // Widths depend on the longest value in each field over all rows, so every row gets
            // the same column layout.
            int maxManufacturerLength = submaterials.Max(s => s.ManufacturerNumber.Length);
            int maxDescriptionLength = submaterials.Max(s => s.Description.Length);
            int maxMaterialLength = submaterials.Max(s => s.InternalNumber.Length);
            // The quantity is measured by the length of its digits plus 3. A Qty of 12 counts as
            // 5.
            int maxLengthQuantity = submaterials.Max(s => s.Qty.ToString().Length) + 3;
            int maxLengthOption = submaterials.Max(s => s.Option.Length);

            // Manufacturer and description columns allow 3 units per character. A 20-character
            // manufacturer number gives 60 in place of the default 40, while 10 characters (30)
            // keep the 40.
            if (colManufacturer < maxManufacturerLength * 3) colManufacturer = maxManufacturerLength * 3;
            if (colDescription < maxDescriptionLength * 3) colDescription = maxDescriptionLength * 3;
            // Example: internal number of length 10, quantity length 4 and option length 2 give 30
            // + 60 + 24 + 6 = 120. That exceeds 100, so the material column becomes 120.
            if (colMaterial < padding + maxMaterialLength * 6 + maxLengthQuantity * 6 + maxLengthOption * 3)
                colMaterial = padding + maxMaterialLength * 6 + maxLengthQuantity * 6 + +maxLengthOption * 3;

            // This column order (sequence, manufacturer, description, material) is what both
            // header and content builders index by position, and each Tag is what GetContentRects
            // matches.
            result.Add(new Pair<double, string>(colIdx, HarnessTags.Sequence));
            result.Add(new Pair<double, string>(colManufacturer, HarnessTags.ManufacturerNumber));
            result.Add(new Pair<double, string>(colDescription, HarnessTags.Description));
            result.Add(new Pair<double, string>(colMaterial, HarnessTags.SubMaterialExpression));

            return result;
        }


        /// <summary>바깥쪽 사각형
        /// 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="rows"></param>
        private IFigure CreateOutsideTable(double x, double y, double width, int rows)
        {
            // The frame extends 1.1 beyond the cell grid on every side, so its border does not sit
            // on the cell lines.
            double padding = StandardWidth * 0.22;
            double left = x - padding;
            double right = x + width + padding;
            // Example: 3 rows at y = 0 give bottom = -(33 + 11 + 1.1) = -45.1 and top = 1.1.
            double bottom = y - (rows * SubjectRowHeight + ContentRowHeight + padding);
            double top = y + padding;

            FillRectFigure result = new FillRectFigure(left, bottom, right, top, Color.Transparent);

            return result;
        }
        /// <summary>속에 표
        /// 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="cols"></param>
        /// <param name="submaterials"></param>
        /// <returns></returns>
        private List<IFigure> CreateInsideTable(
            double x, double y, List<Pair<double, string>> cols, List<SubMaterialInfo> submaterials)
        {
            //001. Initializing.
            List<IFigure> result = new List<IFigure>();

            //002. 상단숭
            Pair<IFigure, List<IFigure>> topSubject = CreateTopSubjectInTable(x, y, cols);
            IFigure wholeTop = topSubject.FirstItem;
            List<IFigure> topItems = topSubject.SecondItem;

            result.Add(wholeTop);
            result.AddRange(topItems);

            //003. 부재 표시
            int rows = submaterials.Count;
            // The header takes the first 11 below y, so the first content row starts at y - 11,
            // and each later row sits another 11 lower.
            double currY = y - SubjectRowHeight;
            for (int i = 0; i < rows; i++)
            {
                SubMaterialInfo currSubMaterial = submaterials[i];

                // i + 1 is passed as the row number, so the sequence column reads 1, 2, 3 and not
                // 0, 1, 2.
                Pair<IFigure, List<IFigure>> contents = CreateContentsInTable(i + 1, x, currY, cols, currSubMaterial);

                currY -= ContentRowHeight;

                IFigure wholeContents = contents.FirstItem;
                List<IFigure> contentsItems = contents.SecondItem;

                if (wholeContents != null) result.Add(wholeContents);
                if (contentsItems != null) result.AddRange(contentsItems);
            }
            return result;
        }
        /// <summary>상단 부재숭 표시
        /// 
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="cols"></param>
        /// <returns></returns>
        private Pair<IFigure, List<IFigure>> CreateTopSubjectInTable(double x, double y, List<Pair<double, string>> cols)
        {
            //001. initializing...
            List<IFigure> topOutSide = new List<IFigure>();
            List<IFigure> topInside = new List<IFigure>();

            double left = x;
            // right is recomputed inside the loop, so this initial value is overwritten before
            // use.
            double right = x + cols[0].FirstItem;
            double bottom = y - SubjectRowHeight;
            double top = y;

            int cntCol = cols.Count;

            // There is one header text per column, in the same order as Cols. The first is the
            // connector numbering, and the fourth reads SubMaterial even though that column's tag
            // is SubMaterialExpression.
            List<string> contents = new List<string>()
            {
                m_numbering.ToString(), HarnessTags.ManufacturerNumber, HarnessTags.Description, HarnessTags.SubMaterial
            };
            for (int i = 0; i < cntCol; i++)
            {
                if (i > 0)
                {
                    // Each cell's left edge is the previous left plus the previous column's width.
                    // With widths 10, 40, 50, 120 from x = 0, the cells start at 0, 10, 50 and
                    // 100.
                    left += cols[i - 1].FirstItem;
                }
                right = left + cols[i].FirstItem;
                RectangleFigure rectFigure = new RectangleFigure(left, bottom, right, top);
                rectFigure.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableSubjectCell;
                rectFigure.Tag = cols[i].SecondItem;
                rectFigure.StrokeColor = m_color;
                topOutSide.Add(rectFigure);


                string temp = contents[i];
                // The text is created at the table corner only to have something to measure. Its
                // bound box is then computed through the view and used to centre it in the cell.
                TextFigure txtFigure = new TextFigure(temp, new PointD(x, y), 4.0);
                txtFigure.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableSubjectCellTxt;
                txtFigure.Tag = @"";

                txtFigure.FillColor = m_color;
                // Any header text equal to the numbering string is drawn in magenta, which sets
                // the connector number apart from the column titles.
                if (m_numbering.ToString() == temp) txtFigure.FillColor = Color.Magenta;

                Rectangle2D textBound = FigureItemUtil.GetTextBoundBox(txtFigure, m_design.Presentor.View.ViewHandler);
                txtFigure.SetBoundBoxes(textBound);

                topInside.Add(txtFigure);

                IRectangle2D target = rectFigure.FitBox;
                // The move vector is the difference between the cell centre and the text centre,
                // so the text ends up centred in its cell regardless of its length.
                Vector2D v = new Vector2D(target.CenterX - textBound.CenterX, target.CenterY - textBound.CenterY);
                txtFigure.Move(v);
            }


            // The header compound gets the subject-cell category, which keeps GetContentRects from
            // returning header cells.
            CompoundFigure overall = new CompoundFigure(topOutSide);
            overall.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableSubjectCell;
            Pair<IFigure, List<IFigure>> result = new Pair<IFigure, List<IFigure>>(overall, topInside);

            return result;
        }
        /// <summary>내부 요소 만들기
        /// 
        /// </summary>
        /// <param name="rowIdx"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="cols"></param>
        /// <param name="subMaterial"></param>
        /// <returns></returns>
        private Pair<IFigure, List<IFigure>> CreateContentsInTable(
            int rowIdx, double x, double y, List<Pair<double, string>> cols, SubMaterialInfo subMaterial)
        {
            //001. initializing...
            List<IFigure> inside = new List<IFigure>();
            List<IFigure> texts = new List<IFigure>();

            double left = x;
            double right = x + cols[0].FirstItem;
            // A content row occupies the 11 units below the y it is given, which CreateInsideTable
            // lowers by 11 for each row.
            double bottom = y - ContentRowHeight;
            double top = y;

            int cntCol = cols.Count;

            for (int i = 0; i < cntCol; i++)
            {
                if (i > 0)
                {
                    left += cols[i - 1].FirstItem;
                }
                right = left + cols[i].FirstItem;
                RectangleFigure rectFigure = new RectangleFigure(left, bottom, right, top);
                rectFigure.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableContentCell;
                rectFigure.Tag = cols[i].SecondItem;
                rectFigure.StrokeColor = m_color;
                inside.Add(rectFigure);


                // The material column yields no text, so rows get text in the first three columns
                // only.
                IFigure txtFigure = GetSubmaterialText(rowIdx, i, subMaterial);

                // Skipping here still leaves the empty cell's rectangle in the row compound,
                // because it was added above.
                if (txtFigure == null) continue;
                // This overwrites the subject-cell-text category that GetSubmaterialText assigns,
                // so row texts end up with the content-text category.
                txtFigure.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableContentCellTxt;

                IRectangle2D target = rectFigure.FitBox;
                IRectangle2D txt = txtFigure.FitBox;
                // The text's FitBox comes from the bound box set in GetSubmaterialText, and the
                // move centres the text in the cell.
                Vector2D v = new Vector2D(target.CenterX - txt.CenterX, target.CenterY - txt.CenterY);
                txtFigure.Move(v);

                texts.Add(txtFigure);
            }


            // The content-cell category on each row compound is the one filter GetContentRects
            // uses to find row cells.
            CompoundFigure overall = new CompoundFigure(inside);
            overall.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableContentCell;
            Pair<IFigure, List<IFigure>> result = new Pair<IFigure, List<IFigure>>(overall, texts);

            return result;
        }
        /// <summary>부자재 텍스트 가져오기
        /// 
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <param name="colIndex"></param>
        /// <param name="subMaterial"></param>
        /// <returns></returns>
        private IFigure GetSubmaterialText(int rowIndex, int colIndex, SubMaterialInfo subMaterial)
        {
            string code = string.Empty;
            TextFigure result = null;
            // Column 0 shows the 1-based row number. Columns 1 and 2 show manufacturer number and
            // description, with "-" for a null or empty value. Column 3 and any higher index
            // return null.
            if (colIndex == 0)
            {
                result = new TextFigure(rowIndex.ToString(), new PointD(0, 0), 4.0);
            }
            else if (colIndex == 1)
            {
                result = new TextFigure(
                    string.IsNullOrEmpty(subMaterial.ManufacturerNumber) ? @"-" : subMaterial.ManufacturerNumber,
                    new PointD(0, 0), 4.0);
            }
            else if (colIndex == 2)
            {
                result = new TextFigure(
                    string.IsNullOrEmpty(subMaterial.Description) ? @"-" : subMaterial.Description,
                    new PointD(0, 0), 4.0);
            }
            else if (colIndex == 3)
            {
            }

            // The text is placed at the origin; its bound box is set here, and
            // CreateContentsInTable then moves it into its cell.
            if (result != null)
            {
                result.FillColor = m_color;
                result.Category = (int)WiringSystem.Model.ItemCategory.ConnectorTableSubjectCellTxt;
                result.Tag = @"";
                Rectangle2D textBound = FigureItemUtil.GetTextBoundBox(result, m_design.Presentor.View.ViewHandler);
                result.SetBoundBoxes(textBound);
            }

            return result;
        }
        /// <summary>
        /// 부재표 제자리로 옮기기
        /// </summary>
        /// <param name="connFigure"></param>
        /// <param name="tableFigures"></param>
        /// <param name="blankCount"></param>
        public void ChangeTableLocation(IFigure connFigure, Pair<IFigure, List<IFigure>> tableFigures, int blankCount)
        {
            // Each guard returns silently, so a missing or empty table is left as it is.
            if (tableFigures == null) return;
            if (tableFigures.FirstItem == null) return;
            if (tableFigures.SecondItem == null) return;
            if (tableFigures.SecondItem.Count == 0) return;

            IFigure firstFigure = tableFigures.FirstItem;
            List<IFigure> figures = tableFigures.SecondItem;

            // The gap below the connector is 0.8 grid steps times blankCount. A count of 0 is
            // treated like 1, so with GridStepX 10, counts 0 and 1 give 8 and a count of 3 gives
            // 24.
            double blankGap
                = blankCount == 0 ? m_design.SheetInformation.GridStepX * 0.8 :
                    m_design.SheetInformation.GridStepX * 0.8 * blankCount;
            // The vector lines the frame's left edge up with the connector's left edge and puts
            // the frame's top one gap below the connector's bottom. Every child is then moved by
            // the same vector so the layout stays intact.
            Vector2D distance = new Vector2D(connFigure.FitBox.Left - firstFigure.FitBox.Left,
                                            connFigure.FitBox.Bottom - firstFigure.FitBox.Top - blankGap);

            firstFigure.Move(distance);

            foreach (var item in figures)
            {
                TextFigure txtFigure = item as TextFigure;
                // Text figures have their bound box computed again through the view after the
                // move, as they did when they were created.
                item.Move(distance);

                if (txtFigure != null)
                {
                    Rectangle2D textBound = FigureItemUtil.GetTextBoundBox(txtFigure, m_design.Presentor.View.ViewHandler);
                    txtFigure.SetBoundBoxes(textBound);
                }
            }
        }
        /// <summary>
        /// 태그가 일치하는 내용 칸의 박스 가져오기
        /// </summary>
        /// <param name="tableFigures"></param>
        /// <param name="findTag"></param>
        /// <returns></returns>
        public List<IRectangle2D> GetContentRects(Pair<IFigure, List<IFigure>> tableFigures, string findTag)
        {
            // Invalid input gives null, not an empty list, so callers must handle both.
            if (tableFigures == null) return null;
            if (tableFigures.FirstItem == null) return null;
            if (tableFigures.SecondItem == null) return null;
            if (tableFigures.SecondItem.Count == 0) return null;

            List<IFigure> figures = tableFigures.SecondItem;

            List<IRectangle2D> result = new List<IRectangle2D>();
            foreach (IFigure item in figures)
            {
                CompoundFigure comFigure = item as CompoundFigure;
                if (comFigure == null) continue;
                // Only row compounds pass this filter. The header compound and the text figures
                // are skipped, so one rectangle per row comes back for a matching column tag.
                if (comFigure.Category != (int)WiringSystem.Model.ItemCategory.ConnectorTableContentCell) continue;

                foreach (IFigure temp in comFigure.Figures)
                {
                    if (temp.Tag == null) continue;

                    string tag = temp.Tag.ToString();
                    // Tags are compared as strings against the column tags set in Cols. Passing
                    // HarnessTags.Description, for example, returns each row's description cell,
                    // top to bottom.
                    if (tag == findTag)
                    {
                        IRectangle2D rect = temp.FitBox;
                        result.Add(rect);
                    }
                }
            }

            return result;
        }
        #endregion
        #region Execution Items

        /// <summary>
        /// 부재표 새로 만들기
        /// </summary>
        /// <param name="actions"></param>
        /// <param name="tableFigures"></param>
        /// <param name="parentId"></param>
        public void AddTableExecutionItems(List<AbstractAction> actions, Pair<IFigure, List<IFigure>> tableFigures, string parentId)
        {
            if (tableFigures == null) return;
            if (tableFigures.FirstItem == null) return;
            if (tableFigures.SecondItem == null) return;
            if (tableFigures.SecondItem.Count == 0) return;


            IFigure fig = tableFigures.FirstItem;
            List<IFigure> figures = tableFigures.SecondItem;



            //001. 부재표 새로 만들기
            IRelationContainer rContainer = m_design.RelationContainer;

            // The frame is keyed one-to-one by its unique name under parentId. The one-to-many
            // relation below reuses the same name as its Id, which the delete methods rely on.
            OneToOneRelation connOther = new OneToOneRelation(fig.UniqueName)
            {
                ParentRelationId = parentId
            };
            actions.Add(new CreateOneToOneRelation(rContainer, connOther));

            ILayer otherLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            ILayer annoLayer = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);

            CreateFigureOnLayerAction action;
            // Adding the figure is only queued as an action, while the next call makes it visible
            // in the view at once.
            action = new CreateFigureOnLayerAction(
                fig, otherLayer, m_design.Presentor.SelectionService);
            actions.Add(action);

            m_design.Presentor.View.AddVisibleFigure(fig, 3);

            // Every child, cell compound and text alike, is recorded as a connection of the frame.
            // DeleteGarbageTable and DeleteTable walk this list to remove the whole table.
            OneToManyRelation connChoices = new OneToManyRelation
            {
                Id = fig.UniqueName
            };
            //one-to-many
            foreach (var item in figures)
            {
                connChoices.AddConnection(item.UniqueName);

                // Text figures go to AddTxtExecutionItems and all other children to
                // AddBorderExecutionItems, and both are given the frame's name as parent id.
                if (item is TextFigure)
                {
                    //one to one
                    AddTxtExecutionItems(actions, fig.UniqueName, item);
                }
                else
                {
                    //one to one
                    AddBorderExecutionItems(actions, fig.UniqueName, item);
                }
            }

            // The one-to-many relation is queued after every child's actions, so it is created
            // last when the actions run in list order.
            actions.Add(
                new CreateOneToManyRelation(rContainer, connChoices));
        }

        /// <summary>
        /// 테이블의 그리드 생성
        /// </summary>
        /// <param name="actions"></param>
        /// <param name="parentId"></param>
        /// <param name="borderFigure"></param>
        public void AddBorderExecutionItems(List<AbstractAction> actions, string parentId, IFigure borderFigure)
        {
            //01. 연결 정보 만들기
            IRelationContainer container = m_design.RelationContainer;

            // Each grid figure gets its own one-to-one relation under the parent id, so the delete
            // methods can remove it by the same unique name.
            OneToOneRelation relation =
                new OneToOneRelation(borderFigure.UniqueName)
                {
                    ParentRelationId = parentId
                };

            actions.Add(new CreateOneToOneRelation(container, relation));

            //002. 도형 만들기
            ILayer layer = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            actions.Add(
                new CreateFigureOnLayerAction(borderFigure, layer, m_design.Presentor.SelectionService));

            // Like the frame, the grid figure is shown in the view right away, while its creation
            // on the layer waits in the action list.
            m_design.Presentor.View.AddVisibleFigure(borderFigure, 3);
        }

        /// <summary>
        /// 필요없는 부재표를 지우기
        /// </summary>
        public void DeleteGarbageTable(List<AbstractAction> executionItems, IFigure tableFigure)
        {
            ILayer lbOthers;
            ILayer lbAnno;

            lbOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            lbAnno = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            IRelationContainer mrRelContainer = m_design.RelationContainer;

            ISelectionService lsSel = m_design.Presentor.SelectionService;

            // The frame's removal is queued before anything else, and it is queued even when no
            // relation is found below.
            executionItems.Add(new DeleteFigureOnLayerAction(tableFigure, lbOthers, lsSel));

            // Without a one-to-many relation for the frame, only the frame's deletion is queued;
            // its children and its own one-to-one relation stay.
            if (!mrRelContainer.OneToManyRelations.ContainsKey(tableFigure.UniqueName)) return;

            IOneToManyRelation rel = mrRelContainer.OneToManyRelations[tableFigure.UniqueName];
            // A child may sit on the annotation or the others layer, so both are searched and a
            // delete is queued for whichever holds it.
            foreach (string item in rel.ConnectionIds)
            {
                IFigure annoFigure = lbAnno.FindFigure(item);

                if (annoFigure != null)
                {
                    executionItems.Add(
                        new DeleteFigureOnLayerAction(annoFigure, lbAnno, lsSel));
                }

                IFigure otherFigure = lbOthers.FindFigure(item);
                if (otherFigure != null)
                {
                    executionItems.Add(
                        new DeleteFigureOnLayerAction(otherFigure, lbOthers, lsSel));
                }

                // A child's one-to-one relation is deleted only when one exists under its id, so
                // ids without a relation are skipped.
                if (mrRelContainer.OneToOneRelations.ContainsKey(item))
                    executionItems.Add(new DeleteOneToOneRelation(mrRelContainer, item));
            }

            // The one-to-many relation is removed after all deletions for its children have been
            // queued.
            executionItems.Add(new DeleteOneToManyRelation(mrRelContainer, rel));
        }
        /// <summary>
        /// 부재표 지우기
        /// </summary>
        /// <param name="executionItems"></param>
        /// <param name="connAss"></param>
        public void DeleteTable(
            List<AbstractAction> executionItems, ConnectorAssignment connAss, bool isSingleDelete = false)
        {
            // An assignment with no referenced ids queues nothing, not even the
            // referenced-assignment action.
            if (connAss == null) return;
            if (connAss.ReferencedConnectorAssignments == null) return;
            if (connAss.ReferencedConnectorAssignments.Count == 0) return;

            ILayer lbOthers;
            ILayer lbAnno;

            lbOthers = AppHelper.GetLayer(m_design, HarnessLayerType.Others);
            lbAnno = AppHelper.GetLayer(m_design, HarnessLayerType.Annotation);
            IRelationContainer mrRelContainer = m_design.RelationContainer;

            ISelectionService lsSel = m_design.Presentor.SelectionService;

            string removeId = string.Empty;
            foreach (string item in connAss.ReferencedConnectorAssignments)
            {
                IFigure fig = lbOthers.FindFigure(item);

                if (fig == null) continue;
                // Only referenced figures on the others layer with the ConnectorTable category
                // count as tables; other referenced figures are left alone.
                if (fig.Category != (int)WiringSystem.Model.ItemCategory.ConnectorTable) continue;

                // If several tables match, only the last id is kept and handed to
                // DeleteReferencedAssignmentAction once, after the loop.
                removeId = item;
                executionItems.Add(new DeleteFigureOnLayerAction(fig, lbOthers, lsSel));
                executionItems.Add(new DeleteOneToOneRelation(mrRelContainer, item));

                // Here the frame and its one-to-one relation are already queued for deletion; a
                // missing one-to-many relation only skips the children.
                if (!mrRelContainer.OneToManyRelations.ContainsKey(fig.UniqueName)) continue;

                IOneToManyRelation rel = mrRelContainer.OneToManyRelations[fig.UniqueName];

                foreach (string rId in rel.ConnectionIds)
                {
                    IFigure annoFigure = lbAnno.FindFigure(rId);

                    if (annoFigure != null)
                    {
                        executionItems.Add(
                            new DeleteFigureOnLayerAction(annoFigure, lbAnno, lsSel));
                    }

                    IFigure otherFigure = lbOthers.FindFigure(rId);
                    //001. 도형 테이블에서 지우기
                    if (otherFigure != null)
                    {
                        executionItems.Add(
                            new DeleteFigureOnLayerAction(otherFigure, lbOthers, lsSel));
                    }
                    //002. 연결테이블에서 지우기
                    if (mrRelContainer.OneToOneRelations.ContainsKey(rId))
                        executionItems.Add(new DeleteOneToOneRelation(mrRelContainer, rId));
                }

                // As in DeleteGarbageTable, the frame's relation to its children is dropped after
                // all child deletions have been queued.
                executionItems.Add(new DeleteOneToManyRelation(mrRelContainer, rel));
            }

            //결합테이블에서 지우기
            executionItems.Add(new DeleteReferencedAssignmentAction(connAss, removeId));

            // With a single delete, the assignment's associated part figures are stacked beside
            // the connector. The moves are queued after all deletions.
            if (isSingleDelete)
            {
                IFigure connFigure = lbOthers.FindFigure(connAss.Id);
                IRectangle2D connBound = connFigure.FitBox;
                Vector2D v = null;
                double tableHeight = 0;
                foreach (var item in connAss.AssociatedPartAssignments)
                {
                    IFigure tableSubject = lbOthers.FindFigure(item.Key);

                    if (tableSubject == null) continue;
                    IRectangle2D currFitBox = tableSubject.FitBox;
                    // The vector puts each figure's horizontal centre 7 to the right of the
                    // connector's right edge and its top at the connector's top plus tableHeight.
                    // It uses the positions the figures have now.
                    v = new Vector2D(connBound.Right - (currFitBox.CenterX - 7), connBound.Top - (currFitBox.Top - tableHeight));

                    // Each figure pushes the next one down by 1.4 times its own height. With
                    // heights of 10, the tops land at the connector's top, then 14 below it, then
                    // 28 below it.
                    tableHeight -= currFitBox.Height * 1.4;

                    executionItems.Add(new MoveAction(tableSubject, v));

                    if (mrRelContainer.OneToOneRelations.ContainsKey(item.Key))
                    {
                        IOneToOneRelation annoRel = mrRelContainer.OneToOneRelations[item.Key];
                        // Annotation texts linked through the part's one-to-one relation are moved
                        // by the same vector, so they stay in place relative to their figure.
                        foreach (string textId in annoRel.AnnotationTextIds)
                        {
                            IFigure annoFigure = lbAnno.FindFigure(textId);

                            if (annoFigure == null) continue;

                            executionItems.Add(new MoveAction(annoFigure, v));
                        }
                    }
                }
            }
        }
        #endregion
    }
}
