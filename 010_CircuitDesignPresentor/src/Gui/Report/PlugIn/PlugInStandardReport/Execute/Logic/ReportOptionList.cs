/*
 * Collects, on a background worker, the option terms used by wires and groups them by harness code
 * for a report panel. Do calls the builder, which walks every wire entry in the document's wire
 * map. It splits harness codes and option expressions into tokens and fills a map of harness code
 * to distinct options, which is then sorted and kept in OptionsMap. Create must follow Do: it
 * wraps OptionsMap in a PnlOptionList, or returns null when Do found nothing.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ReportResult.Gui;
using CircuitDesignPackage.Report;
using Localization;
using CircuitDesignPackage.Entity;
using System.Linq;
using CircuitDesignPackage.Data;
using DevExpress.XtraEditors;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    public class ReportOptionList : AboveReport
    {
        /// <summary>
        /// Set by Do and read by Create; null means no wire had any option.
        /// </summary>
        private Dictionary<string, List<OptionData>> OptionsMap;
        /// <summary>
        /// Wire ids already handled; it lives as long as the instance, so a wire is taken once even
        /// if several entries point to it or Do runs again.
        /// </summary>
        private Dictionary<string, string> _compWireMap;

        public ReportOptionList(ReportDocument doc)
            : base(doc)
        {
            _compWireMap = new Dictionary<string, string>();
        }

        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            Worker = worker;

            OptionsMap = ExecuteOptionListByHarnessCode();

            // An empty result cancels the worker and returns the localized report caption as the
            // message; success returns an empty string.
            if (OptionsMap == null)
            {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.REPOERT_OPTION);
            }
            else
                return string.Empty;
        }

        public override XtraUserControl Create()
        {
            if (OptionsMap == null)
                return null;

            return new PnlOptionList(OptionsMap) { Tag = _doc._lcz.GetCaption(MenuStrings.REPOERT_OPTION) };
        }

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }

        #region

        /// <summary>
        /// Reports 0 at the start and 100 after sorting; the builder's own reports fill the range
        /// up to about 80. An empty map yields null rather than an empty dictionary.
        /// </summary>
        private Dictionary<string, List<OptionData>> ExecuteOptionListByHarnessCode()
        {
            int progress = 0;

            if (Worker != null)
                Worker.ReportProgress(progress);

            Dictionary<string, List<OptionData>> optionMap = CreateOptionList();

            if (optionMap.Count != 0)
            {
                Dictionary<string, List<OptionData>> sortedMap = SortOptionsByHarnessCode(optionMap);

                if (Worker != null)
                    Worker.ReportProgress(100);

                return sortedMap;
            }

            return null;
        }
        /// <summary>
        /// 获取htm的Option
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, List<OptionData>> CreateOptionList()
        {
            Dictionary<string, List<OptionData>> optionMap = new Dictionary<string, List<OptionData>>();

            char[] tocharSeperator = new char[] {' ', ',', '/'};
            char[] splitLtecharSeperator = new char[] {'+', '*', '^', '(', ')'};

            // Each wire entry adds 80 divided by the entry count; 40 entries give 2.0 each.
            double _progressPerValue = 1.0/_doc.WireSchmMap.Count*80.0;
            double _progressValue = 0;

            foreach (var pair in _doc.WireSchmMap)
            {
                string id = pair.Key; // design ID
                ObjectDocument doc = pair.Value;

                if (doc == null)
                    continue;

                if (!CheckDB(doc))
                    continue;

                if (!CheckModel(doc, CircuitDesignPackage.EntityType.WIRE))
                    continue;

                WireEntity w = doc.enty as WireEntity;

                if (w == null)
                    continue;

                if (_compWireMap.ContainsKey(w.Id))
                    continue;

                _compWireMap.Add(w.Id, w.Id);

                string optionExpression = w.OptionExpression; // Option data

                if (string.IsNullOrEmpty(optionExpression))
                    continue;

                // Splitting keeps empty pieces, so "A, B" gives "A", "" and "B", and the empty
                // piece is handled as a harness code like any other.
                string[] hncs = w.HarnessCode.Split(tocharSeperator); // Multi harness. SEPERATORS: " ", ",", "/"
                // Operators and brackets act as separators, so "(A+B)*C" gives "", "A", "B", "",
                // "C"; the empty tokens are skipped below. Spaces stay inside tokens.
                string[] options = w.OptionExpression.Split(splitLtecharSeperator);

                foreach (string hnc in hncs)
                {
                    string harness = hnc;

                    // A harness code is replaced by its HncMap value only when that value is
                    // non-empty.
                    if (_doc.HncMap.ContainsKey(hnc))
                    {
                        if (!string.IsNullOrEmpty(_doc.HncMap[hnc]))
                            harness = _doc.HncMap[hnc];
                    }

                    foreach (var opt in options)
                    {
                        if (string.IsNullOrEmpty(opt))
                            continue;

                        OptionData opd = new OptionData(harness, opt);

                        // Each option text appears once per harness, compared exactly; a new
                        // harness starts with a one-item list.
                        if (optionMap.ContainsKey(harness))
                        {
                            if (optionMap[harness].Exists(o => o.Option == opt))
                                continue;
                            else
                                optionMap[harness].Add(opd);
                        }
                        else
                            optionMap.Add(harness, new List<OptionData> {opd});
                    }
                }

                // Progress builds up and is reported once it passes 1, using the built-up amount
                // (2 when each entry adds 2.0), then starts again from 0.
                _progressValue += _progressPerValue;
                if (_progressValue > 1)
                {
                    Worker.ReportProgress((int) _progressValue);
                    _progressValue = 0;
                }
            }

            return optionMap;
        }

        /// <summary>
        /// Sorts each option list in place, then rebuilds the dictionary with keys in default
        /// string order, so both harnesses and their options come out ordered.
        /// </summary>
        private Dictionary<string, List<OptionData>> SortOptionsByHarnessCode(
            Dictionary<string, List<OptionData>> optionMap)
        {
            foreach (var pair in optionMap)
            {
                List<OptionData> opdList = pair.Value;

                opdList.Sort(CompareOptions);
            }

            var sortedMap = optionMap.OrderBy(opt => opt.Key).ToDictionary(o => o.Key, o => o.Value);

            return sortedMap;
        }

        /// <summary>
        /// The order of options within a harness is whatever LogicalComparer.StringCompare gives
        /// for the option text.
        /// </summary>
        private int CompareOptions(OptionData od1, OptionData od2)
        {
            return LogicalComparer.StringCompare(od1.Option, od2.Option);
        }

        #endregion
    }

   
}
