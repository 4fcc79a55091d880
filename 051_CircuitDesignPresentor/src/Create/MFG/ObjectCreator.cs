/*
 * Builds, without applying it, the creation of part entities that hang under one owner
 * connectivity record, and returns it as an EntityOperationInfo. Operate forwards to Do, which
 * reads the owner from the first map entry and copies the owner's record. For each part it then
 * moves the figure, names it after the part entity, creates a child connectivity record, and
 * queues the model, the figure and the Name/Option text actions. After the loop it queues the
 * owner's old and new records as one update, followed by a tree refresh. Owners of type -6999
 * attach parts along the leader line through ObjMoveVector; other owners center each part on the
 * owner figure.
 */
using CircuitDesignPackage;
// using CircuitDesignPackage.CircuitFunction.Connecting; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Create.Text.MFG;
using GuiLabs.Undo;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace CircuitDesignPresentor.Create.MFG
{
    /// <summary>
    /// Device client request 시 만들어 지는 Entity의 생성
    /// </summary>
    public class ObjectCreator : IOperation
    {
        #region field
        /// <summary>
        /// Parts to create, keyed by id; Do iterates the values and takes the first value's OwnerId
        /// as the owner for all of them.
        /// </summary>
        private Dictionary<string, PartAdditionInfo> _paiMap;
        private ICircuitDesign _design;
        private PartAdditionInfo _pai;
        private EntityType _type;
        /// <summary>
        /// Leader line figure; for owner type -6999 it becomes the move target and is linked to
        /// every part, while for other owners the vector it yields is replaced before use.
        /// </summary>
        private IFigure _leaderF;
        /// <summary>
        /// Layer searched for owner figures; it stays null unless apt is Clip, ClipHolder or Whpa,
        /// and in that case Do returns an empty result.
        /// </summary>
        private ILayer _topologyLyr;
        private ILayer _annoLyr;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="paiMap">파트 추가 정보</param>
        /// <param name="pai">Owner 파트 추가 정보</param>
        /// <param name="type">entity 생성 타입</param>
        /// <param name="apt">Entity topology, +anno</param>
        /// <param name="leaderF">장치의 leader line</param>
        public ObjectCreator(ICircuitDesign design, Dictionary<string, PartAdditionInfo> paiMap, PartAdditionInfo pai, EntityType type, AssignParentType apt, IFigure leaderF = null)
        {
            this._design = design;
            this._paiMap = paiMap;
            this._pai = pai;
            this._type = type;
            this._leaderF = leaderF;

            if (apt == AssignParentType.Clip || apt == AssignParentType.ClipHolder)
            {
                _topologyLyr = design.GetLayer(MfgLayerCategory.Clip.ToString());
            }
            else if (apt == AssignParentType.Whpa)
            {
                _topologyLyr = design.GetLayer(MfgLayerCategory.Whpa.ToString());
            }
            else
            {
                _annoLyr = design.GetLayer(MfgLayerCategory.Anno.ToString());
            }
        }
        /// <summary>
        /// 특정 장치들의 생성, 수정
        /// </summary>
        public EntityOperationInfo Operate()
        {
            EntityOperationInfo eoi = Do();
            return eoi;
        }
        #region private method
        /// <summary>
        /// 실제 생성 진행부
        /// </summary>
        private EntityOperationInfo Do()
        {
            var eoi = new EntityOperationInfo();
            // A missing or empty map, or an unset topology layer, yields an empty result with
            // nothing queued.
            if (_paiMap == null) return eoi;
            else if (_paiMap.Count == 0) return eoi;
            else if (_topologyLyr == null) return eoi;
            
            // The owner id comes from the first entry only and is used for every part in the map.
            string key = _paiMap.Keys.First();
            string schmId = _paiMap[key].OwnerId;

            
            SchmConn ownerSchm = FindQueries.Schm(this._design, schmId);

            if (ownerSchm == null) return eoi;
            // Copy of the owner record that collects the new child ids; the original is kept so
            // the old/new pair can be queued after the loop.
            SchmConn ownerNewSchm = new SchmConn(ownerSchm);

            
            MFGTextCreator tc = new MFGTextCreator(this._design);
            // Makes sure the leader figure and its connectivity record are queued once, even when
            // several parts link to the leader.
            bool leaderAdded = false;
            foreach (string paiKey in _paiMap.Keys)
            {
                PartAdditionInfo newPai = this._paiMap[paiKey];
                IFigure figure = newPai.AssignmentFigure;
                Vector2D vector = ObjMoveVector(figure, this._leaderF);
                string followSchmId = "";

                // For owner type -6999 the leader line is added as a figure and linked to each
                // part; _leaderF must then be non-null. The figure is added on the first part only,
                // not once per part.
                if(ownerSchm.Type == -6999)
                {
                    IFigure leaderF = this._leaderF;
                    followSchmId = leaderF.UniqueName;
                    if (!leaderAdded) eoi.CreateFigures.Add(new Pair<IFigure, string>(leaderF , MfgLayerCategory.Connection.ToString() ));
                }

                if (ownerSchm.Type != -6999)
                {
                    // The owner figure must exist on the topology layer under the part's OwnerId;
                    // otherwise a message goes to output and Do returns null rather than an empty
                    // result, dropping everything queued so far.
                    IFigure ownerF = this._topologyLyr.FindFigure(newPai.OwnerId);
                    if (ownerF == null)
                    {
                        string str = this._topologyLyr.Name + this._design.App.Localizer.GetCaption(MenuStrings.Does_not_have_wire);
                        this._design.App.AppendOutputTxt(str);
                        return null;
                    }

                    // The leader-based vector is replaced so the part's fit box center lands on
                    // the owner's: an owner center of (10, 4) and a part center of (2, 1) give a
                    // move of (8, 3).
                    vector.X = ownerF.FitBox.CenterX - figure.FitBox.CenterX;
                    vector.Y = ownerF.FitBox.CenterY - figure.FitBox.CenterY;
                }

                figure.Move(vector);
                figure.SetBoundBoxes();
                // The figure takes the part entity's id, and the new connectivity record built
                // below takes its id from the figure.
                figure.UniqueName = newPai.AssignmentItem.Id;

                EntityPack entity = newPai.AssignmentItem;
                SchmConn newSchmConn = new SchmConn(figure.UniqueName, "", entity);
                newSchmConn.Type = figure.Category;
                newSchmConn.ParentId = ownerSchm.Id;
                // Registers the new record as a child of the owner copy; the copy reaches the
                // design only through the update pair queued after the loop.
                ownerNewSchm.AddChildId(newSchmConn);

                if (!string.IsNullOrEmpty(followSchmId))
                {
                    // Keeps a single LeaderLine entry on the record and overwrites an existing
                    // value instead of adding a second one.
                    if(!newSchmConn.FollowSchms.ContainsKey("LeaderLine")) newSchmConn.FollowSchms.Add("LeaderLine", followSchmId);
                    else newSchmConn.FollowSchms["LeaderLine"] = followSchmId;
                   // This is the same list as CreateSchemCvties, so the leader record is queued
                   // next to the part records and is parented to the first part that links to the
                   // leader.
                   List<ICircuitEntity> leaderLines = eoi.CreateSchemCvties;
                    if (!leaderAdded)
                        leaderLines.Add(new SchmConn()
                        {
                            Id = followSchmId,
                            ParentId = newSchmConn.Id,
                        });
                    leaderAdded = true;
                }
                eoi.CreateModels.Add(entity);
                eoi.CreateSchemCvties.Add(newSchmConn);

                eoi.CreateFigures.Add(new Pair<IFigure, string>(figure, MfgLayerCategory.Connection.ToString()));

                //Add Txt
                {
                    // Text is anchored to the part figure's fit box after the move; _attr is set
                    // back to Name on each pass because the Option branch leaves it set to Option.
                    tc._schm = newSchmConn;
                    tc._bnd = figure.FitBox;
                    tc._attr = "Name";
                    eoi.TextActions.AddRange(tc.CreateActions(entity.Name));

                    if (!string.IsNullOrEmpty(entity.OptionExpression))
                    {
                        tc._attr = "Option";
                        eoi.TextActions.AddRange(tc.CreateActions(entity.OptionExpression));
                    }
                }
            
            }

            eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>
            {
                FirstItem = ownerSchm,
                SecondItem = ownerNewSchm,
            });
            var updateTreeAction = new Action.UpdateTreeAction(_design, true, false, false);
            eoi.AddedObjectTreeNodeActions.Add(updateTreeAction);

            return eoi;
        }

        /// <summary>
        /// Computes how far to move a part so that a point on its fit box reaches the free end of
        /// the leader line. Returns a zero vector when either figure is missing, when the leader is
        /// not a CompoundFigure, or when its first child is not a line segment.
        /// </summary>
        private Vector2D ObjMoveVector(IFigure objF, IFigure leaderF)
        {
            if (objF == null || leaderF == null) return new Vector2D(0, 0);
            IRectangle2D objFitBox = objF.FitBox;

            CompoundFigure cpLine = leaderF as CompoundFigure;
            if (cpLine == null) return new Vector2D(0, 0);
            ILineSegment lineSeg1 = cpLine.Figures[0] as ILineSegment;
            if (lineSeg1 == null) return new Vector2D(0, 0);
            // Optional second segment; when it is present, its end point is the target instead of
            // the first segment's end.
            ILineSegment lineSeg2 = cpLine.Figures.ElementAtOrDefault(1) as ILineSegment;

            double sx = 0, sy = 0;
            double angle = GeometryUtil.GetAngle(lineSeg1.X1, lineSeg1.Y1, lineSeg1.X2, lineSeg1.Y2);
            // The first segment counts as vertical when its angle is within 1 degree of 90 or
            // within 1.0E-4 of 270.
            bool isYUp = (GeometryUtil.AreEqual(angle, 90, 1.0) || GeometryUtil.AreEqual(angle, 270, 1.0E-4));
            double descenderHalfHeight = 0.10625000000000001;
            // With a single vertical segment whose Y1 is below Y2, the start point is the fit
            // box's bottom-left corner shifted down by 0.10625; every other case uses the top-left
            // corner shifted up by the same amount.
            if (lineSeg2 == null && isYUp && lineSeg1.Y1 < lineSeg1.Y2)
            {
                sx = objFitBox.Left;
                sy = objFitBox.Bottom;
                sy -= descenderHalfHeight; 
                
            }
            else
            {
                sx = objFitBox.Left;
                sy = objFitBox.Top;
                sy += descenderHalfHeight ;
            }

            double ex = 0, ey = 0;
            if (lineSeg2 == null)
            {
                ex = lineSeg1.X2;
                ey = lineSeg1.Y2;
            }
            else
            {
                ex = lineSeg2.X2;
                ey = lineSeg2.Y2;
            }
            // Example: a fit box with Left 2 and Top 5 and a single segment from (0, 0) to (4, 0)
            // is not vertical, so the start is (2, 5.10625), the end is (4, 0) and the move is (2,
            // -5.10625).
            return new Vector2D(ex - sx, ey - sy);
        }
        private CompoundFigure GetLeaderLine(string ownerId)
        {
            IFigure ownerF = this._topologyLyr.FindFigure(ownerId);
            SegmentFigure segFigure = ownerF as SegmentFigure;
            if (segFigure == null) return null;

            double angle = GeometryUtil.GetAngle(segFigure.X1, segFigure.Y1, segFigure.X2, segFigure.Y2);
            angle += 90;
            List<IFigure> figures = MakeFigure(segFigure, angle);

            var cpFigure = new CompoundFigure(figures);
            return cpFigure;
        }
        private List<IFigure> MakeFigure(SegmentFigure segFig, double angle)
        {
            PointD centerPt = GeometryUtil.GetCenterPoint(segFig);
            PointD gridPt = new PointD(CircuitAppSettings.Grid, CircuitAppSettings.Grid);
            double segAngle = GeometryUtil.GetAngle(segFig.X1, segFig.Y1, segFig.X2, segFig.Y2);

            SegmentFigure newBaseSeg = new SegmentFigure(0, 0, 5, 0);
            newBaseSeg = newBaseSeg.RotateAt(angle, new PointD(newBaseSeg.X1, newBaseSeg.Y1)) as SegmentFigure;
            newBaseSeg.Move(new Vector2D(centerPt.X - newBaseSeg.X1, centerPt.Y - newBaseSeg.Y1));
            newBaseSeg.SetBoundBoxes();
            newBaseSeg.StrokeColor = Color.Gold;

            PointD vec1 = new PointD(1, 1);
            PointD vec2 = new PointD(1, -1);
            PointD point1 = GeometryUtil.GetRotatePointByAngle(centerPt.X, centerPt.Y, centerPt.X + vec1.X, centerPt.Y + vec1.Y, angle - 30);
            PointD point2 = GeometryUtil.GetRotatePointByAngle(centerPt.X, centerPt.Y, centerPt.X + vec2.X, centerPt.Y + vec2.Y, angle + 30);

            SegmentFigure seg1 = new SegmentFigure(new PointD(centerPt.X, centerPt.Y), new PointD(point1.X, point1.Y));
            seg1.StrokeColor = Color.Gold;

            SegmentFigure seg2 = new SegmentFigure(new PointD(centerPt.X, centerPt.Y), new PointD(point2.X, point2.Y));
            seg2.StrokeColor = Color.Gold;

            List<IFigure> figures = new List<IFigure>();
            figures.Add(newBaseSeg);
            figures.Add(seg1);
            figures.Add(seg2);
            return figures;

        }
        #endregion
    }
}
