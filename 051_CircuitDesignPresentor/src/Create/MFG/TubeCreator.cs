/*
 * Builds tube marker figures on the selected wire segments and records them, with the matching
 * model and connectivity changes, as one creation action. The constructor does all of the work. It
 * resets the operation info, then finds the library tube part whose part number matches the
 * request. It combines that part's symbol with a size/length/tapping label and places one copy on
 * each segment. Each copy adds a model, a child connectivity record under the segment's record,
 * and a figure to the shared operation info, which a single MfgComponentCreation executes before
 * the view is redrawn.
 */
using ZenbeNex;
using NetDataPkg.NewLibData;
using System.Collections.Generic;
using CircuitDesignPresentor.Helper.MFG;
using Lemonade.Mathmatics;
using CircuitDesignPresentor.Network;
using CircuitDesignPackage;
using CircuitDesignPresentor.Action;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using Lemonade;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;
using GuiLabs.Undo;
using CircuitDesignPresentor.CompositeAction;
using System.Drawing;
using Rectangle2D = ZenbeNex.Kernel.Rectangle2D;

namespace CircuitDesignPresentor.Create.MFG
{
    public class TubeCreator
    {
        IApp _app;
        ICircuitDesign _design;
        List<IFigure> _selectSegFs;
        CreateTubeInfo _cti;
        /// <summary>
        /// Collects every model, connectivity and figure change for all segments so they run
        /// together as one action.
        /// </summary>
        EntityOperationInfo _eoi;

        public bool CanShowGuideLine { get; set; }

        public TubeCreator(IApp app, List<IFigure> segFList,CreateTubeInfo cti)
        {
            _app = app;
            _design = app.ActiveDesign;
            _selectSegFs = segFList;
            _cti = cti;
            // initData must run before CreateTube, because CreateTube adds entries to _eoi.
            initData();
            CreateTube();
        }
        bool IsZeroOrEmpty(string str)
        {
            // Only "0" after trimming counts as zero, so " 0 " is treated as zero but "0.0" is
            // not.
            if (string.IsNullOrEmpty(str)||str.Trim()=="0") return true;
            return false;
        }
        private void CreateTube()
        {            
            CompoundFigure cpf = null;
            // Only the first tube entry whose part number matches is used; with no match cpf stays
            // null and nothing is created or executed.
            Dictionary<string, ETC> dict = MFGHelper.GetLibByType(MFGMemCachedLib.LibEtc, "TUBE");
            foreach(var v in dict)
            {
                if (v.Value.PartNumber.Equals(_cti.PartNumber))
                {                    
                    var bf = NetObjGetter.GetMainSymbolFcByLibraryId(v.Value.Id, 0);
                    CompoundFigure compF = new CompoundFigure(bf.DefaultFigures);
                    compF.SetBoundBoxes();

                    List<IFigure> fs = new List<IFigure>();
                    string sizelentap = "";
                    // Examples: Size "10", Length "50", Tapping "3" gives "Ø10x50-3"; empty Size
                    // and Length with Tapping "3" gives "3"; empty Tapping gives "Ø10x50"; any
                    // other mix leaves the label empty.
                    if (!IsZeroOrEmpty(_cti.Size) && !IsZeroOrEmpty(_cti.Length) && !IsZeroOrEmpty(_cti.Tapping))
                        sizelentap = "Ø" + _cti.Size + "x" + _cti.Length + "-" + _cti.Tapping;
                    else if (IsZeroOrEmpty(_cti.Size) && IsZeroOrEmpty(_cti.Length) && !string.IsNullOrEmpty(_cti.Tapping))
                        sizelentap = _cti.Tapping;
                    else if (!IsZeroOrEmpty(_cti.Size) && !IsZeroOrEmpty(_cti.Length) && IsZeroOrEmpty(_cti.Tapping))
                        sizelentap = "Ø" + _cti.Size + "x" + _cti.Length;                    

                    TextFigure textf = new TextFigure(sizelentap, "Arial", new PointD(0, 0), 2) { FillColor = Color.White };
                    Rectangle2D textBBox = FigureItemUtil.GetTextBoundBox(textf, _design.Presentor.View.ViewHandler);
                    textf.SetBoundBoxes(textBBox);

                    // Centres the label horizontally on the symbol and moves its Top to one unit
                    // short of the symbol's Bottom.
                    Vector2D moveV = new Vector2D(compF.FitBox.CenterX - textf.FitBox.CenterX, compF.FitBox.Bottom - textf.FitBox.Top - 1);
                    textf.Move(moveV);

                    fs.Add(compF);
                    fs.Add(textf);

                    cpf = new CompoundFigure(fs);
                    cpf.SetBoundBoxes();
                    break;
                }
            }
            if (cpf == null) return;
            foreach (var v in _selectSegFs)
            {
                // Each segment gets its own copy, so moving one copy leaves the template
                // unchanged.
                var fig = cpf.Copy();
                fig.SetBoundBoxes();
                fig = this.TubeFigureMove(fig, v as ILineSegment);
                CreatEoi(fig,v.UniqueName);
            }
            // The action runs once for all segments, after every copy has been added.
            var action = new MfgComponentCreation(_design, _eoi);
            action.Execute();
            _design.Presentor.View.RenderAll(true);                          
        }
        private void initData()
        {
            _eoi = new EntityOperationInfo();
        }

        private void CreatEoi(IFigure tubeF,string segid)
        {
            var cat = MfgLayerCategory.WIRE_MARK.ToString();
            SchmConn sM = FindQueries.Schm(_design, segid);
            // The copy receives the new child id and replaces the original through
            // UpdateSchemCvties, which pairs the old record with the new one.
            SchmConn newSM = new SchmConn(sM);

            Whpa wha = new Whpa();
            wha.Name=_cti.PartNumber;
            wha.OptionExpression = _cti.Option;
            wha.Type = (int)CircuitDesignPackage.CADtype.TUBE;
            double d1 = MFGHelper.StringToDouble(_cti.Size);
            double d2 = MFGHelper.StringToDouble(_cti.Length);            
            // Stores the parsed size and length with the raw tapping text, separated by "|".
            wha.Dummy = d1 + "|"+ d2 + "|"+ _cti.Tapping;
            _eoi.CreateModels.Add(wha);

            SchmConn creSM = new SchmConn() { Id = wha.Id,Type = (int)CircuitDesignPackage.CADtype.TUBE };
            creSM.ParentId = newSM.Id;
            _eoi.CreateSchemCvties.Add(creSM);

            // Naming the figure with the model id ties the drawn tube to its model.
            tubeF.UniqueName = wha.Id;
            tubeF.Category = (int)CircuitDesignPackage.CADtype.TUBE;
            newSM.AddChildId(creSM.Id);
            _eoi.UpdateSchemCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(sM, newSM));
            _eoi.CreateFigures.Add(new Pair<IFigure, string>(tubeF, cat));
            UpdateTreeAction upTA = new UpdateTreeAction(_design, true, false, false);
            _eoi.AddedObjectTreeNodeActions.Add(upTA);
        }

        private IFigure TubeFigureMove(IFigure tubeF,ILineSegment lsf)
        {
            double rotateAngle = AppHelper.GetRotationAngleOnSegment(lsf);

            // Moves the figure so its top centre sits on the segment centre, then rotates it about
            // that point by the segment's angle.
            tubeF.Move(new Vector2D(lsf.CenterX - tubeF.FitBox.CenterX,lsf.CenterY - tubeF.FitBox.Top));
            tubeF = tubeF.RotateAt(rotateAngle, new PointD(tubeF.FitBox.CenterX, tubeF.FitBox.Top));

            // The second rotation reverses the first about the box centre, and the following move
            // shifts the figure by its box centre minus the segment centre.
            tubeF = tubeF.RotateAt(-rotateAngle, new PointD(tubeF.FitBox.CenterX, tubeF.FitBox.CenterY));

            tubeF.Move(new Vector2D(tubeF.FitBox.CenterX - lsf.CenterX, tubeF.FitBox.CenterY - lsf.CenterY));
            return tubeF;
        }
    }
}
