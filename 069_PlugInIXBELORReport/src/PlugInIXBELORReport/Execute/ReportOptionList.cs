/*
 * Builds the option list report: the distinct option names that appear in wire option expressions,
 * grouped by harness name. Do runs on a background worker and stores the sorted groups in
 * OptionsMap; Create runs after it and hands OptionsMap to the result panel. An empty result
 * cancels the work and leaves OptionsMap null, so Create then returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using LocalizationPackage;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity;
using CircuitDesignPresentor.Util;
using ReportResult.Gui;
using DevExpress.XtraEditors;

namespace PlugInIXBELORReport.Execute
{
    public class ReportOptionList : AboveReport
    {
        /// <summary>
        /// Harness-name-keyed, sorted options from the last Do; null when no option was found.
        /// </summary>
        private Dictionary<string, List<OptionData>> OptionsMap;
        /// <summary>
        /// Used as a set of wire ids already handled, so a wire reached through several map entries
        /// is counted once; it is kept for the life of the instance.
        /// </summary>
        private Dictionary<string, string> _compWireMap;

        public ReportOptionList(ReportDocument doc) : base(doc) {
            _compWireMap = new Dictionary<string, string>();
        }

        /// <summary>
        /// On an empty result the work is cancelled and the option list title caption is returned;
        /// otherwise an empty string.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e) {
            BackgroundWorker bw = sender as BackgroundWorker;
            _bw = bw;
            OptionsMap = ExecuteOptionListByHarnessCode();

            if(OptionsMap == null) {
                e.Cancel = true;
                return _doc._lcz.GetCaption(MenuStrings.RI_TITLE_OPTION_LIST);
            }
            return string.Empty;
        }

        public override XtraUserControl Create() {
            if(OptionsMap == null) return null;
            return new PnlOptionList(OptionsMap) { Tag = _doc._lcz.GetCaption(MenuStrings.RI_TITLE_OPTION_LIST) };
        }

        /// <summary>
        /// Reports 0, builds and sorts the groups, reports 100; an empty map becomes null.
        /// </summary>
        private Dictionary<string, List<OptionData>> ExecuteOptionListByHarnessCode() {
            int percent = 0;
            if(_bw != null) _bw.ReportProgress(percent);

            Dictionary<string, List<OptionData>> optionMap = CreateOptionList();

            if(optionMap.Count != 0) {
                Dictionary<string, List<OptionData>> result = this.SortOptionsByHarnessCode(optionMap);

                if(_bw != null) _bw.ReportProgress(100);

                return result;
            }

            return null;
        }

        /// <summary>
        /// Filters wire map entries like the connector report, using type W_W, and skips wires
        /// without an option expression, since they add no option.
        /// </summary>
        private Dictionary<string, List<OptionData>> CreateOptionList() {
            Dictionary<string, List<OptionData>> optionMap = new Dictionary<string, List<OptionData>>();
            char[] delimiters = new char[] { ' ', ',', '/' };
            // Operators and parentheses split the expression into option names: "(A+B)*C" gives
            // "", "A", "B", "", "C", and the empty parts are skipped below. Spaces are not
            // delimiters, so "A + B" gives "A " and " B".
            char[] expDelimiters = new char[] { '+', '*', '^', '(', ')' };
            double percent = ((1.0 / _doc.WireSchmMap.Count) * 80);
            double prog = 0.0;
            foreach(KeyValuePair<string, ObjectDocument> wireObj in _doc.WireSchmMap) {
                if(wireObj.Value == null)
                    continue;

                if(!CheckDB(wireObj.Value))
                    continue;

                if(!CheckModel(wireObj.Value, CircuitDesignPackage.EntityType.W_W))
                    continue;

                WireEntity wire = wireObj.Value.enty as WireEntity;
                if(wire == null)
                    continue;

                if(_compWireMap.ContainsKey(wire.Id))
                    continue;
                else
                    _compWireMap.Add(wire.Id, wire.Id);

                string optionExp = wire.OptionExpression;

                if(string.IsNullOrEmpty(optionExp))
                    continue;

                // A wire can belong to several harness areas, such as "A,B/C". Empty names from a
                // run of delimiters are dropped; a code with no names still gives one blank area.
                string[] nameList = wire.HarnessCode.Split(delimiters, StringSplitOptions.RemoveEmptyEntries);
                if(nameList.Length == 0)
                    nameList = new[] { string.Empty };
                string[] optionList = wire.OptionExpression.Split(expDelimiters);

                foreach(string name in nameList) {
                    string kname = name;
                    // An empty HncMap value keeps the raw harness name as the group key.
                    if(this._doc.HncMap.ContainsKey(name)) {
                        if(!string.IsNullOrEmpty(_doc.HncMap[name]))
                            kname = this._doc.HncMap[name];
                    }

                    foreach(string opt in optionList) {
                        if(string.IsNullOrEmpty(opt)) continue;

                        // An option already in the group is not added again, so an option used by
                        // many wires in one harness appears once; matching is exact string
                        // equality.
                        if(optionMap.ContainsKey(kname)) {
                            List<OptionData> list = optionMap[kname];
                            if(list.Exists(o => (o.Option == opt)))
                                continue;

                            optionMap[kname].Add(new OptionData(kname, opt));
                        }
                        else
                            optionMap.Add(kname, new List<OptionData> { new OptionData(kname, opt) });
                    }
                }

                // Progress is summed per wire and sent once it passes 1, then reset; with 160
                // wires each adds 0.5, so every third wire sends 1.
                prog += percent;
                if(prog > 1.0) {
                    _bw.ReportProgress((int)prog);
                    prog = 0.0;
                }
            }

            return optionMap;
        }

        /// <summary>
        /// Sorts each group's options with StringLogicalComparer, then copies the groups into a new
        /// dictionary in key order; every list here was created non-null.
        /// </summary>
        private Dictionary<string, List<OptionData>> SortOptionsByHarnessCode(Dictionary<string, List<OptionData>> optionMap) {
            List<OptionData> optionList;
            // 하니스 명의 구역 단위마다 옵션 정렬 
            foreach(KeyValuePair<string, List<OptionData>> area in optionMap) {
                optionList = area.Value;
                optionList.Sort((od1, od2) => CompareOptions(od1, od2));
            }

            // 하니스 명의 구역 단위 정렬 
            var orderedValue = from opt in optionMap orderby opt.Key select opt;
            Dictionary<string, List<OptionData>> sortedOptionMap = orderedValue.ToDictionary(o => o.Key, o => o.Value);

            return sortedOptionMap;
        }

        /// <summary>
        /// Orders options by their Option text alone.
        /// </summary>
        private int CompareOptions(OptionData od1, OptionData od2) {
            return StringLogicalComparer.Compare(od1.Option, od2.Option);
        }
    }
}
