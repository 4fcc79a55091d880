using System;
using System.Collections.Generic;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.Util;
using Lemonade.Mathmatics;

using GuiLabs.Undo;

using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Schematic;

using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Create;
using CircuitDesignPresentor.Action;

namespace CircuitDesignPresentor.Update
{
	// 오프페이지심볼크리에이터의 CrossReference Text 위치 설정 기능
	public class OffpageUpdator
	{
        private readonly ICircuitDesign _design = null;
        private readonly SchmConn _segSchm = null;
        private readonly IFigure _segment = null;
        private readonly IFigure _ghostSegment = null;
        private readonly PointType _pt = PointType.None;
        private readonly double _tor = 0;
        private readonly ILayer _symLyr = null;
        private readonly ILayer _txtLyr = null;

        /// <summary>
        /// 세그먼트 연결유지
        ///      
        /// 옵션-1 : RePositioning 함의 [o] And MoveOffset 함의 [o] And 연결점 [o], else Nothing
        ///      RePositioning 의 함의가 무조건적인 Return 문제
        ///      RePositioning 의 함의가 IndOfs 에서 Option-1 에 포함된 경우 무조건 RePositioning 필요
        ///      Option-1 이 Option-2 와 RePositioning 은 같다.
        ///      MoveOffset 이 변경된 경우 오프셋 문제
        ///      MoveOffset 도 Option-1 에 포함되도록 수정. [IndOfs = MoveOffset]
        /// </summary>
		public OffpageUpdator(ICircuitDesign design, SchmConn segSchm, IFigure segment, PointType pt)
		{
			_design = design;
            _segSchm = segSchm;
            _segment = segment;
            // The ghost is taken from the selection's figure controller. If the segment has no
            // controller the ghost is null, and Updatable makes Do return nothing.
            _ghostSegment = GetGhostFig(segment);
			_pt = pt;
            // The tolerance is a tenth of the sheet's X grid step. LineType uses it to decide
            // horizontal versus vertical.
            _tor = design.Sheet.GridStepX * 0.1;

            _symLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicSymbol.ToString()); //Set 된 Symbol Layer 얻기
            _txtLyr = AppHelper.GetLayer(_design, CircuitLayerCategory.SchematicText.ToString());   //Set 된 Text Layer 얻기
		}

        /// <summary>
        /// 세그먼트 연결유지
        /// </summary>
		public List<AbstractAction> Do()
		{
            List<AbstractAction> actions = new List<AbstractAction>();

            // Every field must be present and both figures must be line segments. Later casts
            // depend on this.
            if (!Updatable) return actions;

            ISelectionService selService = _design.Presentor.SelectionService;
            OffPageSymbolCreator offPageCreator = new OffPageSymbolCreator(_design);

            // If the ghost changes between horizontal and vertical, every off-page symbol on this
            // segment is rebuilt. Otherwise only the symbols at the dragged end are shifted by the
            // end's offset.
            bool reNeed = RePositioning();
            Vector2D indOfs = MoveOffset();

            List<string> OffTxts = new List<string>();
            // ### About symbol position and Follow texts
            foreach (KeyValuePair<string, string> item in _segSchm.FollowSchms)
            {
                SchmConn followSchm = FindQueries.Schm(_design, item.Value);
                if (followSchm == null)
                    continue;

                IFigure offsymFig = CircuitFindHelper.FindFigure(_design, followSchm.Id, _symLyr);  //오프페이지심블찾기
                if (offsymFig == null)
                    continue;

                foreach (GluePoint gPoint in followSchm.GluePoints)
                {
                    foreach (GlueElement gEle in gPoint.Glueiers)
                    {
                        // Only glue elements that point back to this segment are used. The same
                        // symbol may be glued to other segments too.
                        if (!gEle.SchemSegmentId.Equals(_segSchm.Id))
                            continue;

                        //오프페이지가 따라가는 심볼은 포인트이동문제에 의해 이동불가, 즉 포인트이동불가
                        if (reNeed)
                        {
                            //CrossReferece Text갱신기능 포함
                            Pair<Pair<PointD, Direction>, CompoundFigure> ofsmbP = offPageCreator.CreateOffPageSymbol(_ghostSegment, gEle.GluePointType);
                            CompoundFigure OfsymFg = ofsmbP.SecondItem;
                            // The direction from the creator is remapped for the glue end. It is
                            // written back to the pair and also stored in the symbol's Tag.
                            Direction repDir = FindQueries.ReDirection(ofsmbP.FirstItem.SecondItem, gEle.GluePointType);  //방향바꾸기
                            ofsmbP.FirstItem.SecondItem = repDir;
                            OfsymFg.Tag = repDir;
                            OfsymFg.Category = (int)CircuitLayerCategory.OffPageSymbol;
                            GraphicsUtil.SetStyles(_segment, OfsymFg); //Set Properties
                            actions.Add(new ChangeFigureAction(offsymFig, OfsymFg, _symLyr, selService, null));
                        }

                        //포인트이동시 방향성에 맞는 세그먼트포인트(핀)에 연결된 심볼은 이동.
                        if (gEle.GluePointType == _pt)
                        {
                            OffTxts.Add(item.Key);
                            // A rebuilt symbol is not shifted as well, because the new figure is
                            // already in place. Its cross-reference text is still queued above, so
                            // it gets the offset.
                            if (reNeed) continue;

                            actions.Add(new MoveAction(offsymFig, indOfs));
                        }
                    }
                }
            }

            // ### About CrossReference Texts
            foreach (string txtUId in OffTxts)
                MoveOffsetCrossRefTxt(actions, txtUId, indOfs);

            return actions;
		}

        // 선택 안된 CrossReference 이동
        private void MoveOffsetCrossRefTxt(List<AbstractAction> actions, string attrId, Vector2D offset)
        {
             // Texts that are selected already move with the selection, so they are skipped here
             // to avoid moving them twice.
             if (!_segSchm.FollowTexts.ContainsKey(attrId)) return;

             string txtUId = _segSchm.FollowTexts[attrId];
             if (AppHelper.NotSelected(_design, txtUId))
             {
                 IFigure f = CircuitFindHelper.FindFigure(_design, txtUId, CircuitLayerCategory.SchematicText);
                 actions.Add(new MoveAction(f, offset)); //cross Reference Text move
             }
        }

        /// <summary>
        /// 연결유지 재설정 함의
        ///      Line 변화가 없는 경우
        ///      옵션 1 : RePositioning 함의 [x] And MoveOffset 함의 [o], else Nothing
        ///      옵션 2 : RePositioning 함의 [x] And _pt 일치 [o] And 연결점 [o] 중 하나라도 일치 하지 않는 다면 Nothing, else 재설정 완료
        ///      
        ///      옵션 1 ~ 2 동일, 무조건 함의 [X]
        ///      
        /// 라인이 가로로 움직인 경우 세로로 바뀐 지 확인 Or 세로로 움직인 경우 가로로 변화된 지 확인   (Left, Top) == (X, Y)
        /// </summary>
        private bool RePositioning()
        {
            ILineSegment orgSg = _segment as ILineSegment;
            ILineSegment movSg = _ghostSegment as ILineSegment;
            if (orgSg == null || movSg == null) return false;

            // Both types must be a definite direction, 0 or 1. A ghost that is diagonal or too
            // short (-1) never triggers a rebuild.
            int orgType = LineType(orgSg);   //원 도형 라인 타입
            int movType = LineType(movSg);   //이동 도형 라인 타입
            if (movType == -1) return false; // 잘못된 라인 타입
            if (movType == orgType) return false; // 라인 타입 변화 없음

            return true; //방향성 문제 Or 라인타입 변화에 의한 바꿨음
        }

        /// <summary>
        /// 가로 Segment Type 0
        /// 세로 Segment Type 1
        /// </summary>
        private int LineType(ILineSegment ls)
        {
            if (ls == null) return -1;

            double ctx = Math.Abs(ls.X2 - ls.X1);
            double cty = Math.Abs(ls.Y2 - ls.Y1);

            // Example: with a tolerance of 1, a segment from (0, 0) to (10, 0.5) gives 0
            // (horizontal). A segment from (0, 0) to (3, 4) gives -1.
            if (cty < _tor && ctx > _tor) return 0;
            if (cty > _tor && ctx < _tor) return 1;
            return -1;
        }

        /// <summary>
        /// 옵션 1 : RePositioning 함의 [o] And MoveOffset 함의 [o] And 연결점 [o], else Nothing
        /// </summary>
        private Vector2D MoveOffset()
        {
            ILineSegment orgSg = _segment as ILineSegment;
            ILineSegment movSg = _ghostSegment as ILineSegment;
            // The offset is the displacement of the dragged end only. For PointType.None it is
            // zero.
            if (_pt == PointType.FirstPoint)
                return new Vector2D(movSg.X1 - orgSg.X1, movSg.Y1 - orgSg.Y1);
            else if (_pt == PointType.SecondPoint)
                return new Vector2D(movSg.X2 - orgSg.X2, movSg.Y2 - orgSg.Y2);
            return new Vector2D(0, 0);
        }

        /// <summary>
        /// GhostFigure 전달
        /// </summary>
        private IFigure GetGhostFig(IFigure fig)
        {
            if (fig == null) return null;

            ISelectionService selSvc = _design.Presentor.SelectionService;
            IFigure segGhost = (selSvc.FigureControllers.ContainsKey(fig.UniqueName)) 
                                ? selSvc.FigureControllers[fig.UniqueName].GhostFigure : null;
            return segGhost;
        }

        /// <summary>
        /// Checking All parameters
        /// </summary>
        private bool Updatable
        {
            get
            {
                if (_segSchm == null || _segment == null || _ghostSegment == null || _pt == PointType.None) return false;

                ILineSegment orgSg = _segment as ILineSegment;
                ILineSegment movSg = _ghostSegment as ILineSegment;
                if (orgSg == null || movSg == null) return false;

                return true;

            }
        }
	}
}
