/*
 * Converts a DXF block reference (insert) into one figure by converting each entity of its block
 * with a transform built from the parent's and the insert's scale, offset and rotation. Convert
 * first records a flag per insert handle, which GetAttribute later reads to pick the attribute
 * text colour. GetBlock then walks the block: attribute definitions go through GetAttribute and
 * the text convertor, and other entities go through the shared convertor collection. Non-insert
 * figures are moved to the insertion point in parent coordinates and rotated about it. The results
 * are merged into a compound figure unless there is only one.
 */
using System;
using System.Collections.Generic;
using WW.Cad.Model.Entities;
using Lemonade.Mathmatics;
using System.Linq;
using ZenbeNex.Util;
using WW.Cad.Model.Tables;
using Lemonade;

namespace ZenbeNex.IO
{
    public class InsertConvertor : EntityConvertor, ICadEntityConvertor
    {
        /// <summary>
        /// Maps an insert handle to whether every entity of its block is an invisible or empty
        /// attribute definition; the first value stored for a handle is kept on later calls.
        /// </summary>
        private readonly Dictionary<ulong, Boolean> m_insertedShowableAttributeTable;
        private readonly EntityConvertorCollection m_convertorCollection;
        private readonly TextConvertor m_txtConvertor;
        private readonly ObjectPool<String, IFigure> m_blockPool;
        /// <summary>
        /// Reused across entities and calls as the move vector of the current figure, so its value
        /// only holds right after GetBlock sets it.
        /// </summary>
        private Vector2D m_nmv = new Vector2D(0d, 0d);

        public InsertConvertor(ICadPresentor cp, EntityConvertorCollection ecc)
            : base(cp)
        {
            m_insertedShowableAttributeTable = new Dictionary<ulong, Boolean>();
            m_convertorCollection = ecc;
            m_txtConvertor = new TextConvertor(cp);
            m_blockPool = new ObjectPool<String, IFigure>();
        }

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            var insert = entity as DxfInsert;
            if (insert.Block == null) return null;
            var attCollection = insert.Attributes;
            var attrCount = 0;
            // Only the leading attribute definitions are counted: at the first other entity the
            // handle is marked false and the scan stops.
            foreach (var ent in insert.Block.Entities)
            {
                if (ent.EntityType.Equals("ATTDEF"))
                {
                    var attDef = ent as DxfAttributeDefinition;
                    if (attDef != null)
                    {
                        if (attDef.Invisible || string.IsNullOrEmpty(attDef.Text))
                            attrCount++;
                    }
                }
                else
                {
                    if (!m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                    {
                        m_insertedShowableAttributeTable.Add(insert.Handle, false);
                    }
                    break;
                }
            }
            // For a block of three attribute definitions, two invisible and one with empty text,
            // count is 3 - 3 = 0, so the handle is marked true; when a non-attribute entity was
            // met, false is already stored and the ContainsKey guard keeps it.
            int count = insert.Block.Entities.Count - attrCount;

            // 맞으면 true
            if (count == 0)
            {
                if (!m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                {
                    m_insertedShowableAttributeTable.Add(insert.Handle, true);
                }
            }

            var ifg = GetBlock(insert, insert.Block, iti, dbgFigures);
            // The figure carries the insert's attribute collection as its tag.
            if (ifg != null)
                ifg.Tag = attCollection;
            return ifg;
        }

        private IFigure GetBlock(DxfInsert insert, DxfBlock block, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // An empty block yields no figure, and Convert then returns null as well.
            if (block.Entities.Count == 0)
                return null;

            var pntInsert = insert.InsertionPoint;
            double scaleX = iti.SX;
            double scaleY = iti.SY;

            double insScaleX = insert.ScaleFactor.X * scaleX;
            double insScaleY = insert.ScaleFactor.Y * scaleY;
            int rowCount = insert.RowCount;
            int colCount = insert.ColumnCount;
            // Decremented to index the last row and column of the zero-based attribute
            // transformation array; a 1 by 1 array uses [0, 0].
            rowCount--;
            colCount--;

            double textScaleX = 1.0d;
            double textScaleY = 1.0d;
            // When either combined scale is below 0.0001, including negative (mirrored) scales,
            // the text scale comes from the diagonal of that transformation instead.
            if (insScaleX < 0.0001 || insScaleY < 0.0001)
            {
                textScaleX = insert.AttributeInsertionTransformations[rowCount, colCount].M00;
                textScaleY = insert.AttributeInsertionTransformations[rowCount, colCount].M11;
            }
            else
            {
                textScaleX = insScaleX;
                textScaleY = insScaleY;
            }

            var r = MathUtil.RadianToDegree(insert.Rotation);
            // The child transform adds the insertion point, scaled by the parent scale, to the parent
            // offset and replaces the parent scale with the combined scale. For example, parent scale 2 times insert scale
            // 3 gives 6.
            InsertTransformInfo cti = new InsertTransformInfo(iti);
            cti.Apply = true;
            cti.PX = cti.PX + pntInsert.X * scaleX;
            cti.PY = cti.PY + pntInsert.Y * scaleY;
            cti.R = r;
            cti.SX = insScaleX;
            cti.SY = insScaleY;

            // Attribute text keeps the child offset and rotation but uses its own scale.
            InsertTransformInfo attrIti = new InsertTransformInfo(cti);
            attrIti.SX = textScaleX;
            attrIti.SY = textScaleY;

            List<IFigure> ilfg = new List<IFigure>();
            Vector2D moveVector = new Vector2D(pntInsert.X, pntInsert.Y);

            PointD pd = new PointD(cti.PX, cti.PY);
            List<IFigure> shStrokeFigures = new List<IFigure>();

            m_nmv.X = moveVector.X;
            m_nmv.Y = moveVector.Y;

            foreach (DxfEntity ent in block.Entities)
            {
                IFigure ifg = ent.EntityType.Equals("ATTDEF") ? GetAttribute(insert, ent as DxfAttributeDefinition, attrIti, shStrokeFigures) : m_convertorCollection.ToFigure(ent, cti, shStrokeFigures);
                if (ifg == null)
                    continue;

                // Debug figures produced for this entity are shifted by the raw, unscaled
                // insertion point, handed to the caller's list and cleared so the next entity
                // starts empty.
                if (shStrokeFigures.Count > 0)
                {
                    foreach (var sh in shStrokeFigures)
                    {
                        sh.Move(moveVector);
                        dbgFigures.Add(sh);
                    }
                    shStrokeFigures.Clear();
                }
                // Nested inserts are added without this move or rotation; they were converted with
                // cti, which already holds this insert's offset.
                if (!ent.EntityType.Equals("INSERT") )
                {
                    // Maps the insertion point into parent coordinates: insertion (5, 0) with
                    // parent scale 2 and offset (10, 0) gives (20, 0).
                    m_nmv.X = moveVector.X * iti.SX + iti.PX;
                    m_nmv.Y = moveVector.Y * iti.SY + iti.PY;
                    ifg.Move(m_nmv);

                    SetFigureProperties(ifg, insert, ent);

                    // Rotation about the transformed insertion point pd is skipped when the angle
                    // is within tolerance of zero.
                    if (!GeometryUtil.CloseToTolerance(r))
                    {
                        var new_ifg = ifg.RotateAt(r, pd);
                        ilfg.Add(new_ifg);
                    }
                    else
                    {
                        ilfg.Add(ifg);
                    }
                }
                else
                    ilfg.Add(ifg);
            }

            IFigure fg = null;
            if (ilfg.Count == 1)
            {
                fg = ilfg[0];
            }
            else
            {
                fg = new CompoundFigure(ilfg);
            }

            // when figure is image, RotationAngle is Zero
            if (fg.Category != (int)FigureCategory.Text)
                fg.RotationAngle = r;

            return fg;
        }

        private BaseFigure GetAttribute(DxfInsert insert, DxfAttributeDefinition attr, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // Invisible definitions, and those whose resolved text is empty, produce no figure, so
            // the block loop skips them.
            if (attr.Invisible) return null;
            var txt = "";
            var offset = new Vector2D(0d, 0d);
            DxfAttribute finded = null;
            if (insert != null)
            {
                offset = new Vector2D(insert.InsertionPoint.X, insert.InsertionPoint.Y);
                var attrCollection = insert.Attributes;
                // The first insert attribute with the same tag supplies the text; without one, the
                // definition's own text is used.
                finded = attrCollection.Where(a => a.TagString.Equals(attr.TagString)).FirstOrDefault();
            }
            txt = finded != null ? finded.Text : attr.Text;
            if (string.IsNullOrEmpty(txt))
                return null;

            var strokeColor = GetStrokeColor(attr);
            // For inserts marked true in the table, the colour comes from the insert rather than
            // from the attribute definition.
            if (insert != null)
            {
                if (m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                {
                    var isTrue = m_insertedShowableAttributeTable[insert.Handle];
                    if (isTrue)
                    {
                        strokeColor = GetStrokeColor(insert);
                    }
                }
            }

            var textFigure = m_txtConvertor.GetText(attr, txt, strokeColor, iti, dbgFigures);
            textFigure.Tag = attr.TagString;
            // Text on a layer named PIN, in any letter case, is tagged "PIN" in place of its
            // attribute tag.
            if (attr.Layer.Name.ToUpper().Equals("PIN"))
                textFigure.Tag = "PIN";
            return textFigure;
        }
    }
}
