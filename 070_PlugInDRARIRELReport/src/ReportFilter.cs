#pragma warning disable 1591
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using LocalizationPackage;
using ZenbeNex;
// using Lemonade.CadSytemInterface; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Manager.List;
// using CircuitDesignPackage.Document.ReferenceDesignator; (no file declares this namespace)
using CircuitDesignPackage.Report;
using PlugInDRARIRELReport.Execute.MFG;
using PlugInDRARIRELReport.Execute;
using CircuitDesignPresentor.Gui.Report.Etc; //PartDrawingGenerator

namespace PlugInDRARIRELReport
{
    /// <summary>
    /// filtering 단계에서 report 만들수 있도록 필터링 한다. 
    /// </summary>
    public class ReportFilter
    {
        IApp _app;
        ReportDocument _doc;
        ICircuitDesign _design;

        
        /// <summary>
        /// ReportFilter 생성자
        /// </summary>
        /// <param name="app">app</param>
        /// <param name="doc">doc</param>
        public ReportFilter(IApp app, ReportDocument doc)
        {
            _app = app;
            _doc = doc;

            
        }
        
        /// <summary>
        /// 선택된 테이블 생성을 위해 리포트 타입에 맞게 필터링을 수행한다.
        /// </summary>
        /// <returns>생성된 보고서들</returns>
        public List<AboveReport> Filter()
        {
            List<AboveReport> ret = new List<AboveReport>();

            AboveReport bom = null;
            AboveReport wire = null;

           
#pragma warning disable
            if (_doc._ri._rci.executeBomReport ||
                _doc._ri._rci.executeWireReport)
            {

                string designID = _app.ProjectTree.SelectedId;
                _app.LiveDesigns.TryGetValue(designID, out _design);

                // When the selected id is not a live design, Filter returns null rather than an
                // empty list. _design is a field, so it is cleared when the selected id is not
                // live.
                if (_design == null)
                    return null;

                // PartNumber에 해당하는 도면과 부품 가공 테이블을 생성해 놓는다.
                SetPartNumberDrawing(_doc);


                if (_doc._ri._rci.executeBomReport)
                {
                    bom = new BomTable(_doc, _design);
                    bom.Type = ReportType.Bom;
                    ret.Add(bom);
                }


                if (_doc._ri._rci.executeWireReport)
                {
                    wire = new WiringTable(_doc, _design);
                    // Bom과 wire가 파츠 리스트를 공유하게 한다
                    if (bom != null)
                        wire.BomListMap = bom.BomListMap;

                    wire.Type = ReportType.Wire;
                    ret.Add(wire);

                    // This object initializer reads wire.SubListMap before wire is reassigned, so
                    // it takes the WiringTable's map. The CustomizedWiringTable below then copies
                    // it on from this table, so all three wire tables end up sharing one
                    // SubListMap.
                    wire = new SachoolWiringTable(_doc, _design)
                    {
                        // Wire table과 wire list table은 subtable을 공유하게 한다.
                        SubListMap = wire.SubListMap
                    };
                    
                    // Bom과 wire가 파츠 리스트를 공유하게 한다
                    if (bom != null)
                        wire.BomListMap = bom.BomListMap;

                    wire.Type = ReportType.WireList;
                    ret.Add(wire);


                    // pair wire table을 필터링 한다.
                    wire = new CustomizedWiringTable(_doc, _design)
                    {
                        // Wire table과 pair wire table은 subtable을 공유하게 한다.
                        SubListMap = wire.SubListMap
                    };

                    // Bom과 wire가 파츠 리스트를 공유하게 한다
                    if (bom != null)
                        wire.BomListMap = bom.BomListMap;

                    wire.Type = ReportType.CABInfor;
                    ret.Add(wire);
                }
            }
#pragma warning restore
            
            return ret;
        }//end of Filter()


        private void SetPartNumberDrawing(ReportDocument doc)
        {
            // pnCheckCnt sets how many entries of _pns are drawn. It is assumed not to exceed the
            // length of _pns.
            int len = doc._ri.pnCheckCnt;
            var generatedOutputDesigns = new Lemonade.Pair<RemoveFigureContainer, PartNumberDesingOutput>[len];


#region Parallel task version
            var pOption = new ParallelOptions() { MaxDegreeOfParallelism = Environment.ProcessorCount };

            try
            {
#pragma warning disable
                // Each task writes only its own index of generatedOutputDesigns, so the array
                // needs no lock. The order in which tasks finish does not matter.
                Parallel.For(0, len, pOption, i =>
#pragma warning restore
                {
                    ParallelBody(doc._ri._pns[i], i, generatedOutputDesigns);
                });
            }
            catch (AggregateException ae)
            {
                Debug.Write(ae.Message);
                foreach (Exception inner in ae.Flatten().InnerExceptions)
                    _app.AppendOutputTxt(inner.Message);
            }
#endregion

            for (int ii=0; ii<len; ii++)
            {
                // Slot ii is still null when ParallelBody returned early or its task threw; that
                // part number is skipped. The outputs are added in _pns order, one per index, after
                // every task has finished.
                if (generatedOutputDesigns[ii] == null) continue;
                doc.OutputDesigns.Add(doc._ri._pns[ii].PartNo, generatedOutputDesigns[ii]);
            }
        }//end of SetPartNumberDrawing


#pragma warning disable
        private void ParallelBody(PartNumber pn,
                                    int idx,
                                    Lemonade.Pair<RemoveFigureContainer,
                                    PartNumberDesingOutput>[] outputs
                                    )
#pragma warning restore
        {
            if (_design == null)
            {
                _app.AppendOutputTxt(MenuStrings.Err_ReportFilter_DesignNull);
                return;
            }


            // Each task builds its own PartNumberDesingOutput, so no output object is shared
            // between threads.
            PartNumberDesingOutput pndo = new PartNumberDesingOutput(_design.Id, _doc._ri.pnCheckCnt);
                            
            // 부품 도면을 그린다 - 가장 느린 코드
            PartDrawingGenerator generator =
                new PartDrawingGenerator(null, _app, pn, _design.Id);

            var pair = generator.Create();

            var drwOutput = pair.FirstItem;
            var idsOutput = pair.SecondItem;
           
            // 삭제할 도형과 구분자 아이디 저장
            pndo.SetRemoveIds(idsOutput);


            
            outputs[idx] = new Lemonade.Pair<RemoveFigureContainer,PartNumberDesingOutput>(drwOutput, pndo);

        }//end of Parallel body

    }//end of class Reportfilter
}
#pragma warning restore 1591
