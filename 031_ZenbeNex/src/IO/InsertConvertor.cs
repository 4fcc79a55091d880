/*
 * Turns a block reference into one figure built from its block's entities, placed and scaled
 * through nested transforms. Convert first records, per insert handle, whether the block holds
 * only hidden or empty attribute definitions, and GetAttribute later reads that flag to choose the
 * text color. GetBlock converts attribute definitions through the text converter and every other
 * entity through the shared converter collection, then rotates, combines and mirrors the results.
 * The handle table is never cleared, so the first value recorded for a handle stays.
 */
using ZenbeNex.Util;
using Lemonade.Mathmatics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WW.Cad.IO;
using WW.Cad.Model;
using WW.Cad.Model.Concerns;
using WW.Cad.Model.Entities;
using WW.Cad.Model.Tables;
using WW.Cad.Util;
using WW.Collections;
using WW.Drawing;
using e = WW.Math.Geometry;
using re = System.Text.RegularExpressions;

namespace ZenbeNex.IO
{
    public class InsertConvertor : EntityConvertor,
                                   ICadEntityConvertor
    {
        /// <summary>
        /// Maps an insert handle to true when every block entity is a hidden or empty-text
        /// attribute definition. It maps to false when a non-attribute entity is reached, and has
        /// no entry when neither holds.
        /// </summary>
        private readonly Dictionary<ulong, bool> m_insertedShowableAttributeTable;

        private readonly EntityConvertorCollection m_convertorCollection;
        private readonly TextConvertor m_txtConvertor;
        private readonly ObjectPool<string, IFigure> m_blockPool;

        public InsertConvertor(ICadPresentor cp, EntityConvertorCollection ecc) : base(cp)
        {
            m_insertedShowableAttributeTable = new Dictionary<ulong, bool>();
            m_convertorCollection = ecc;
            m_txtConvertor = new TextConvertor(cp);
            m_blockPool = new ObjectPool<string, IFigure>();
        }

        #region ICadEntityConvertor 成员

        public IFigure Convert(DxfEntity entity, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            DxfInsert insert = entity as DxfInsert;
            if (insert.Block == null)
            {
                return null;
            }
            var attrs = insert.Attributes;

            int num = 0;
            int index;

            IFigure result;
            // Scans the leading attribute definitions, counting those that are hidden or have
            // empty text. The first other entity marks the handle false and stops the scan.
            foreach (var de in insert.Block.Entities)
            {
                if (de.EntityType.Equals("ATTDEF"))
                {
                    DxfAttributeDefinition attdef = de as DxfAttributeDefinition;
                    if (attdef != null && (attdef.Invisible || string.IsNullOrEmpty(attdef.Text)))
                    {
                        num++;
                    }
                }
                else
                {
                    if (!this.m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                    {
                        this.m_insertedShowableAttributeTable.Add(insert.Handle, false);
                    }

                    break;
                }
            }
            // index is zero only when the scan covered every entity and all were hidden or empty
            // definitions. An empty block also gives zero, and GetBlock then returns null.
            index = insert.Block.Entities.Count - num;
            if (index == 0)
            {
                if (!this.m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                {
                    this.m_insertedShowableAttributeTable.Add(insert.Handle, true);
                }
            }
            result = this.GetBlock(insert, insert.Block, iti, dbgFigures);
            if (result != null)
            {
                // The insert's attribute collection replaces any tag the returned figure already
                // carried.
                result.Tag = attrs;
            }
            return result;
        }

        #endregion

        private IFigure GetBlock(
            DxfInsert insert,
            DxfBlock block,
            InsertTransformInfo iti,
            List<IFigure> dbgFigures)
        {
            if (block.Entities.Count == 0)
            {
                return null;
            }

            WW.Math.Point3D insertionPoint = insert.InsertionPoint;
            var sx = iti.SX;
            var sy = iti.SY;
            double sx2;
            double sy2;
            // The block's scale compounds with the parent's: an insert scale of 2 inside a parent
            // scale of 0.5 gives 1.
            sx2 = insert.ScaleFactor.X * sx;
            sy2 = insert.ScaleFactor.Y * sy;
            int rowCount = insert.RowCount;
            int columnCount = insert.ColumnCount;
            rowCount--;
            columnCount--;
            double num3 = 1.0;
            double num4 = 1.0;
            // A compounded scale below 0.0001, including any negative one, takes the attribute
            // scale from the diagonal of the library's attribute transform for the last array
            // cell; otherwise attributes use the compounded scale. The decrements above index that
            // cell, so a 1 by 1 array reads [0,0].
            if (sx2 < 0.0001 || sy2 < 0.0001)
            {
                var a = insert.AttributeInsertionTransformations[rowCount, columnCount];
                num3 = a.M00;
                num4 = a.M11;
            }
            else
            {
                num3 = sx2;
                num4 = sy2;
            }

            var angle = MathUtil.RadianToDegree(insert.Rotation);
            // The child transform copies the parent with the compounded scale and this insert's
            // rotation in degrees; R replaces the parent's rotation rather than adding to it. The
            // insertion point is added unscaled to the parent's offset.
            InsertTransformInfo trans = new InsertTransformInfo(iti)
            {
                Apply = true,
                SX = sx2,
                SY = sy2,
                R = angle
            };
            trans.PX += insertionPoint.X;
            trans.PY += insertionPoint.Y;
            InsertTransformInfo attrIti = new InsertTransformInfo(trans)
            {
                SX = num3,
                SY = num4
            };
            var figList = new List<IFigure>();
            Vector2D insertionVec = new Vector2D(insertionPoint.X, insertionPoint.Y);
            // Rotation pivots on the accumulated offset.
            PointD rotatePoint = new PointD(trans.PX, trans.PY);

            List<IFigure> dbgDxfEntityFigList = new List<IFigure>();
            foreach (var e in block.Entities)
            {
                if (e.EntityType.Equals("ATTDEF"))
                {
                    // Convert first
                    var attrFig = this.GetAttribute(insert, e as DxfAttributeDefinition, attrIti, dbgDxfEntityFigList);
                    // A hidden definition or empty text yields null and the entity is skipped.
                    if (attrFig == null)
                    {
                        continue;
                    }
                    // Move if needed
                    if (dbgDxfEntityFigList.Count > 0)
                    {
                        // Debug figures are shifted by the insertion point before being handed to
                        // the caller's list.
                        foreach (var f in dbgDxfEntityFigList)
                        {
                            f.Move(insertionVec);

                            dbgFigures.Add(f);
                        }
                    }

                    // This branch only sees ATTDEF entities, so the test always passes and sInsert
                    // is null. The text gets properties and, for a non-zero angle, rotation about
                    // the pivot.
                    if (!e.EntityType.Equals("INSERT"))
                    {
                        var sInsert = e as DxfInsert;
                        // Apply properties first
                        this.SetFigureProperties(attrFig, sInsert, e);
                        if (!GeometryUtil.CloseToTolerance(angle))
                        {
                            var newFig = attrFig.RotateAt(angle, rotatePoint);
                            figList.Add(newFig);
                        }
                        else
                        {
                            figList.Add(attrFig);
                        }
                    }
                    else
                    {
                        figList.Add(attrFig);
                    }
                }
                else
                {
                    var eFig = this.m_convertorCollection.ToFigure(e, trans, dbgDxfEntityFigList);
                    if (eFig == null)
                    {
                        continue;
                    }
                    // Move if needed
                    if (dbgDxfEntityFigList.Count > 0)
                    {
                        foreach (var f in dbgDxfEntityFigList)
                        {
                            f.Move(insertionVec);
                            dbgFigures.Add(f);
                        }
                    }

                    // Nested inserts are added as returned, without properties or rotation at this
                    // level; other entities get both.
                    if (!e.EntityType.Equals("INSERT"))
                    {
                        var sInsert = e as DxfInsert;
                        // Apply properties first
                        this.SetFigureProperties(eFig, sInsert, e);
                        if (!GeometryUtil.CloseToTolerance(angle))
                        {
                            var newFig = eFig.RotateAt(angle, rotatePoint);
                            figList.Add(newFig);
                        }
                        else
                        {
                            figList.Add(eFig);
                        }
                    }
                    else
                    {
                        figList.Add(eFig);
                    }
                }
            }

            IFigure r = null;
            // A single figure is returned as is rather than wrapped. An empty list still gives an
            // empty CompoundFigure.
            if (figList.Count == 1)
            {
                r = figList[0];
            }
            else
            {
                r = new CompoundFigure(figList);
            }
            // The insert's rotation in degrees is recorded on the result unless its Category is
            // -86.
            if (r.Category != -86)
                r.RotationAngle = angle;

            // An insert whose Z axis points negative is returned mirrored: bound boxes are
            // refreshed first, then MirrorY(0.0) produces the figure.
            if (insert.ZAxis.Z < 0)
            {
                r.SetBoundBoxes();
                r = r.MirrorY(0.0);
            }
            return r;
        }

        private BaseFigure GetAttribute(DxfInsert insert, DxfAttributeDefinition attr, InsertTransformInfo iti, List<IFigure> dbgFigures)
        {
            // Text comes from the insert's attribute with the same tag, first match wins, and
            // otherwise from the definition's default. Hidden definitions and empty text give
            // null.
            if (attr.Invisible)
            {
                return null;
            }

            var targetStr = "";
            Vector2D insertVec = new Vector2D(0, 0);
            DxfAttribute existAttr = null;
            if (insert != null)
            {
                insertVec = new Vector2D(insert.InsertionPoint.X, insert.InsertionPoint.Y);
                existAttr = insert.Attributes.Where(a => a.TagString.Equals(attr.TagString)).FirstOrDefault();
            }
            targetStr = existAttr != null ? existAttr.Text : attr.Text;

            // Skip if empty attribute
            if (string.IsNullOrEmpty(targetStr))
            {
                return null;
            }

            Color strokeColor = this.GetStrokeColor(attr);
            // The insert's color replaces the definition's only when Convert marked this handle
            // true.
            if (insert != null)
            {
                if (this.m_insertedShowableAttributeTable.ContainsKey(insert.Handle))
                {
                    bool flag = this.m_insertedShowableAttributeTable[insert.Handle];
                    if (flag)
                    {
                        strokeColor = this.GetStrokeColor(insert);
                    }
                }
            }

            BaseFigure txt = this.m_txtConvertor.GetText(attr, targetStr, strokeColor, iti, dbgFigures);
            txt.Tag = attr.TagString;
            // Text on a layer named PIN, in any letter case, is tagged PIN instead of with its tag
            // string.
            if (attr.Layer.Name.ToUpper().Equals("PIN"))
                txt.Tag = "PIN";
            return txt;
        }
    }
}
