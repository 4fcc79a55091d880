/*
 * Places a tube symbol from the parts cache on each selected segment and queues its data for
 * creation. The constructor does all the work. It resets the shared EntityOperationInfo, and
 * CreateTube builds one template from the cached symbol plus a size-length-tapping label.
 * CreateTube then copies the template per segment, positions each copy with TubeFigureMove, and
 * has CreatEoi append the entity, connectivity records, figure and tree update for it. After the
 * loop a single MfgComponentCreation applies everything, and the view is re-rendered and returned
 * to selection mode.
 */
using System.Linq;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity.MFG;
using CircuitDesignPresentor.Action;
using CircuitDesignPresentor.CompositeAction;
using CircuitDesignPresentor.Controller;
using CircuitDesignPresentor.Edit;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.CreationTool;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace CircuitDesignPresentor.Create.MFG
{

    //파이프 그리기
    public class TubeCreator
    {
        #region 필드
        CircuitDesignPackage.Document.IApp _app;
        CircuitDesignPackage.Document.ICircuitDesign _design;
        List<IFigure> _selectSegFs; // 선택된 지하주관 list 
        CreateTubeInfo _cti; //[(class)menu_Geoinfo 선택정보].CreateTubeInfo
        /// <summary>
        /// Gathers the creations and updates for every segment so that they are applied together by
        /// one MfgComponentCreation.
        /// </summary>
        EntityOperationInfo _eoi;
        #endregion


        #region 속성
        public bool CanShowGuideLine { get; set; }
        #endregion

        #region 생성자
        public TubeCreator(IApp app, List<IFigure> segFList, CreateTubeInfo cti)
        {
            this._app = app;
            this._design = app.ActiveDesign;
            this._selectSegFs = segFList;
            this._cti = cti;
            // Must run before CreateTube, because CreatEoi appends to _eoi.
            initData();
            CreateTube();
        }
        #endregion

        #region 함수
        /// <summary>
        /// Tube 그리기
        /// </summary>
        private void CreateTube()
        {
            //mir 에서 PartNumber 를 검색해서 symtube 를 찾아서 넣어준다.
            CompoundFigure instanceFigure = null;
            // When the part number has no cached symbol, no template is built and the method
            // returns without creating anything or redrawing.
            if (MFGMemCachedLib.SymTube.Keys.Contains(this._cti.PartNumber))
            {
                List<IFigure> symTubeSet = new List<IFigure>();
                IFigure symTubeFigure = MFGMemCachedLib.SymTube[this._cti.PartNumber];

                // Builds the label, e.g. Size "10", Length "200" and Tapping "M6" give
                // "10x200-M6".
                string text = this._cti.Size + "x" + this._cti.Length + "-" + this._cti.Tapping;
                TextFigure textf = new TextFigure(text, "Arial", new PointD(0, 0), 2.00) { FillColor = System.Drawing.Color.White };
                var rectD = ZenbeNex.Kernel.FigureItemUtil.GetTextBoundBox(textf, this._design.Presentor.View.ViewHandler);
                textf.SetBoundBoxes(rectD);
                // Centres the label horizontally on the symbol and moves the label's top to the
                // symbol's bottom minus one.
                var vec2d = new Vector2D(symTubeFigure.FitBox.CenterX - textf.FitBox.CenterX, symTubeFigure.FitBox.Bottom - textf.FitBox.Top - 1);
             
                textf.Move(vec2d);
                symTubeSet.Add(symTubeFigure);
                symTubeSet.Add(textf);

                instanceFigure = new CompoundFigure(symTubeSet);
                instanceFigure.SetBoundBoxes();
            }

            if (instanceFigure == null) return;

            foreach (IFigure segf in _selectSegFs)
            {
                // The template itself is never moved; each segment positions the figure returned
                // by Copy.
                IFigure figure = instanceFigure.Copy();
                figure.SetBoundBoxes();
                figure = TubeFigureMove(figure, segf as ILineSegment);
                //각각 tube figure 와 data 들을 넣어줌
                this.CreatEoi(figure, segf.UniqueName);
            }
            //재그리기
            MfgComponentCreation cca = new MfgComponentCreation(this._design, this._eoi);
            cca.Execute();
            this._design.Presentor.View.RenderAll(true);
            this._design.Presentor.View.RestoreSelectionMode();
        }

        /// <summary>
        /// 초기화
        /// </summary>
        private void initData()
        {
            this._eoi = new EntityOperationInfo();
        }
        /// <summary>
        /// tubeF(instance figure) Entity및 SchmData 생성 insert objectInstance DB
        /// UpdateTreeAction 추가
        /// </summary>
        private void CreatEoi(IFigure tubeF, string segid)
        {
            string layername = MfgLayerCategory.LineOfBackyard.ToString();
            //1. SchmConn 생성 (segmentFigure) 상위 
            SchmConn parentconn = FindQueries.Schm(this._design, segid);
            SchmConn conn = new SchmConn(parentconn);

            //2. Entity 생성(instance figure) 상위
            Whpa wshandle = new Whpa()
            {
                Name = this._cti.PartNumber,
                OptionExpression = this._cti.Option,
                Type = -9000
            };


            double size = this._cti.Size.StringToDouble();
            double length = this._cti.Length.StringToDouble();
            string Tapping = this._cti.Tapping;

            //value 에 값이 없으면 None 으로 넣어줌 (pip만)
            if (string.IsNullOrEmpty(Tapping)) Tapping = "None";

            // Stores the parsed numbers joined by '|', e.g. "10|200|None" when no tapping is
            // given.
            wshandle.Dummy = size + "|" + length + "|" + Tapping;

            _eoi.CreateModels.Add(wshandle); //worker space handle 리스트

            //3. SchmConn 생성 (instance figure) 하위
            SchmConn childconn = new SchmConn() { Id = wshandle.Id, Type = -9000 };
            // The child record reuses the entity's id and category value, and its parent is the
            // new segment record.
            childconn.ParentId = conn.Id;

            _eoi.CreateSchemCvties.Add(childconn); //생성 리스트
            // The figure gets the same id as the entity and child record, so all three refer to
            // one id.
            tubeF.UniqueName = wshandle.Id;
            tubeF.Category = -9000;
            conn.AddChildId(childconn.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parentconn, conn));

            //figure 생성
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(tubeF, layername));
            // Tree update action queued so the model tree node is added when the operation runs.
            UpdateTreeAction act = new UpdateTreeAction(this._design, true, false, false);

            //ModelTree Node추가
            _eoi.AddedObjectTreeNodeActions.Add(act);

        }

        /// <summary>
        /// segmentFigure(tubeFigure 이동)
        /// </summary>
        /// <param name="tubeF"></param>
        /// <param name="lsf"></param>
        /// <returns></returns>
        private IFigure TubeFigureMove(IFigure tubeF, ILineSegment lsf)
        {
            double angle = AppHelper.GetRotationAngleOnSegment(lsf);
            double sx = lsf.X1;
            double sy = lsf.Y1;

            double width = lsf.X2;
            double height = lsf.Y2;
            PointD p2 = ZenbeNex.Util.GeometryUtil.GetRotatePointByAngle(sx, sy, width, height, -angle);

            LineSegment ls = new LineSegment(sx, sy, p2.X, p2.Y);

            PointD pd = new PointD(ls.X1, ls.Y1);

            

            // Moves the figure so that its top-centre lands on the segment's midpoint. For
            // example, a midpoint of (50,20) and a top-centre of (5,0) give a move of (45,20).
            tubeF.Move(new Vector2D(lsf.CenterX - tubeF.FitBox.CenterX, lsf.CenterY - tubeF.FitBox.Top));

            tubeF = tubeF.RotateAt(angle, new PointD(tubeF.FitBox.CenterX,tubeF.FitBox.Top));
           
            tubeF = tubeF.RotateAt(-angle, new PointD(tubeF.FitBox.CenterX, tubeF.FitBox.CenterY));

            tubeF.Move(new Vector2D(tubeF.FitBox.CenterX - lsf.CenterX, tubeF.FitBox.CenterY - lsf.CenterY));

            return tubeF;
        }


        #endregion

    }
}
