/*
 * Turns the option flags in a report document into an ordered list of report jobs to be run.
 * Filter checks each flag in a fixed order and adds a job tagged with its type. BOM and wiring
 * jobs also need the design selected in the project tree. Before those jobs are created,
 * SetPartNumberDrawing builds one output per checked part number in parallel and stores them in
 * the document's OutputDesigns. ParallelBody handles one part number and writes only its own array
 * slot, so the threads share no writable collection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

using Lemonade;
using CircuitDesignPackage.Report;

namespace PlugInIXBELORReport
{
    public class ReportFilter
    {
        #region Fields

        CircuitDesignPackage.Document.IApp _app = null;
        CircuitDesignPackage.Report.ReportDocument _doc = null;
        /// <summary>
        /// Set by Filter from the project tree selection and read by the parallel bodies, so it
        /// must be assigned before SetPartNumberDrawing runs.
        /// </summary>
        CircuitDesignPackage.Document.ICircuitDesign _design = null;

        #endregion

        #region Constructors

        public ReportFilter(CircuitDesignPackage.Document.IApp app
            , CircuitDesignPackage.Report.ReportDocument doc)
        {
            _app = app;
            _doc = doc;
        }
        #endregion

        #region Method

        /// <summary>
        /// Returns jobs in the order wire list, connector list, option list, symbol drawing, BOM,
        /// wiring table, each only when its flag is set. It returns null instead of a list when BOM
        /// or wiring output is requested but no design is set, and any jobs already built are
        /// dropped.
        /// </summary>
        public List<AboveReport> Filter()
        {
            List<AboveReport> av = new List<AboveReport>();
            AboveReport rel = null;

            if (_doc._ri._rci.executeWireList)
            {
                    rel = new PlugInIXBELORReport.Execute.ReportWireList(_doc);
                    rel.Type = ReportType.CabletReport;
                    av.Add(rel);
            }

            if (_doc._ri._rci.executeConnList)
            {
                    rel = new PlugInIXBELORReport.Execute.ReportConnectorList(_doc);
                    rel.Type = ReportType.ConnectorListReport;
                    av.Add(rel);
            }

            if (_doc._ri._rci.executeOptionList)
            {
                    rel = new PlugInIXBELORReport.Execute.ReportOptionList(_doc);
                    rel.Type = ReportType.OptionListReport;
                    av.Add(rel);
            }

            if (_doc._ri._rci.executeSymbolDraw)
            {
                    rel = new PlugInIXBELORReport.Execute.SymbolDrawing(_doc, _app);
                    rel.Type = ReportType.SymbolReport;
                    av.Add(rel);
            }

            if (_doc._ri._rci.executeBomReport || _doc._ri._rci.executeWireReport)
            {
                // Only a selected id that is present in LiveDesigns sets _design here.
                string strSelectedId = _app.ProjectTree.SelectedId;
                if (_app.LiveDesigns.ContainsKey(strSelectedId))
                    _design = _app.LiveDesigns[strSelectedId];

                if (_design == null)
                    return null;

                // Runs before the BOM and wiring jobs are constructed, so the document already
                // holds the part-number outputs when they are built.
                SetPartNumberDrawing(_doc);

                if (_doc._ri._rci.executeBomReport)
                {
                    rel = new PlugInIXBELOReport.Execute.MFG.BomTable(_doc, _design);
                    rel.Type = ReportType.XlsBOMReport;
                    av.Add(rel);
                }
                if (_doc._ri._rci.executeWireReport)
                {
                    rel = new PlugInIXBELORReport.Execute.WiringTable(_doc, _design);
                    rel.Type = ReportType.XlsGridExportReport;
                    av.Add(rel);
                }
            }

            return av;
        }

        private void SetPartNumberDrawing(CircuitDesignPackage.Report.ReportDocument doc)
        {
            // pnCheckCnt is both the array size and the loop bound, so _pns must hold at least
            // that many entries; with 0 nothing runs and nothing is added.
            int pnCount = doc._ri.pnCheckCnt;
            // One slot per part-number index; a slot stays null if its body failed or returned
            // early.
            var generatedOutputDesigns = new Pair<RemoveFigureContainer, PartNumberDesingOutput>[pnCount];

            // Caps the number of concurrent bodies at the processor count.
            var parallelOptions = new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = Environment.ProcessorCount };
            try
            {
                System.Threading.Tasks.Parallel.For(0, pnCount, parallelOptions, idx => ParallelBody(doc._ri._pns[idx], idx, generatedOutputDesigns));
            }
            catch (AggregateException ae)
            {
                // Failures inside the loop are written to debug output and to the application
                // output; slots left unfilled stay null and are skipped below.
                System.Diagnostics.Debug.Write(ae.Message);
                // Flatten unwraps nested AggregateExceptions, so each underlying failure message
                // is appended once.
                foreach (Exception inner in ae.Flatten().InnerExceptions)
                    _app.AppendOutputTxt(inner.Message);
            }
            // Adds the results in index order on the calling thread, after all bodies have
            // finished, keyed by part number.
            for (int idx = 0; idx < pnCount; idx++)
            {
                if (generatedOutputDesigns[idx] == null)
                    continue;
                doc.OutputDesigns.Add(doc._ri._pns[idx].PartNo, generatedOutputDesigns[idx]);
            }
        }

        /// <summary>
        /// Generates the drawing for one part number and records its removed part ids in a new
        /// output sized by pnCheckCnt; the pair of figure container and output goes into
        /// outputs[idx].
        /// </summary>
        private void ParallelBody(CircuitDesignPackage.Manager.List.PartNumber pn, int idx, Pair<RemoveFigureContainer, PartNumberDesingOutput>[] outputs)
        {
            // Logs the localized message and leaves the slot null when no design is set.
            if (_design == null)
            {
                _app.AppendOutputTxt(LocalizationPackage.MenuStrings.notSelectedDesignProject);
                return;
            }
            PartNumberDesingOutput output = new PartNumberDesingOutput(_design.Id, _doc._ri.pnCheckCnt);
            CircuitDesignPresentor.Gui.Report.Etc.PartDrawingGenerator generator = new CircuitDesignPresentor.Gui.Report.Etc.PartDrawingGenerator(null, _app, pn, _design.Id);

            // Create returns both containers together; the figure container is kept as it is and
            // the part-id container is handed to the output.
            Pair<RemoveFigureContainer, RemovePartIdContainer> removeContainers = generator.Create();
            RemoveFigureContainer remove = removeContainers.FirstItem;
            RemovePartIdContainer removeId = removeContainers.SecondItem;
            output.SetRemoveIds(removeId);

            outputs[idx] = new Pair<RemoveFigureContainer, PartNumberDesingOutput>(remove, output);
        }
        #endregion
    }
}
