namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    using ReportResult.Gui;

    using CircuitDesignPackage;
    using CircuitDesignPackage.Connectivity;
    using CircuitDesignPackage.Document;
    using CircuitDesignPackage.Entity;
    using CircuitDesignPackage.Report;
    using CircuitDesignPackage.Data;
    using AboveReport = CircuitDesignPresentor.Gui.Report.AboveReport; // the presentor's report base, as its sibling reports use
    /// <summary>  O P T I O N </summary>
    public class ReportOptionList : AboveReport
    {
        private Dictionary<string, List<OptionData>> OptionsMap;
        /// <summary>
        /// Records wire entity ids already processed so that a wire reached from several schematic
        /// entries is counted once.
        /// </summary>
        private Dictionary<string, string> _compWireMap;//key:EntityId

        public ReportOptionList(ReportDocument doc) : base(doc)
        {
            _compWireMap = new Dictionary<string, string>();
        }

        /// <summary>  I N T E R F A C E S  &amp;  A B S T R A C T S  </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bw = sender as BackgroundWorker;
            Worker = bw;

            // A null map means no option was found; the work is then flagged cancelled and the
            // report caption is returned.
            OptionsMap = ExecuteOptionListByHarnessCode();

            if (OptionsMap == null)
            {
                e.Cancel = true;
                return _reportDocument._lcz.GetCaption(LocalizationPackage.MenuStrings.RptOptionList);//Report info null;
            }

            return string.Empty;
        }

        public override DevExpress.XtraEditors.XtraUserControl Create()
        {
            // Create always returns a panel, substituting an empty map when the work produced
            // nothing.
            if (OptionsMap == null)
            {
                OptionsMap = new Dictionary<string, List<OptionData>>();
            }

            PnlOptionList po = new PnlOptionList(OptionsMap);
            po.Tag = _reportDocument._lcz.GetCaption(LocalizationPackage.MenuStrings.RptOptionList);//"Option List"
            return po;
        }

        public override void CreateCustom(List<DevExpress.XtraEditors.XtraUserControl> ucs)
        {
        }





        private Dictionary<string, List<OptionData>> ExecuteOptionListByHarnessCode()
        {
            int report = 0;
            if (Worker != null)
                Worker.ReportProgress(report);

            Dictionary<string, List<OptionData>> optionMap = CreateOptionList();
            // An empty option map is turned into null so that Do can flag cancellation.
            if (optionMap.Count != 0)
            {
                Dictionary<string, List<OptionData>> result = SortOptionsByHarnessCode(optionMap);
                if (Worker != null)
                    Worker.ReportProgress(100);
                return result;
            }
            return null;
        }

        private Dictionary<string, List<OptionData>> CreateOptionList()
        {
            Dictionary<string, List<OptionData>> optionMap = new Dictionary<string, List<OptionData>>();
            char[] wireComma = new char[] { ',' };
            char[] opArithmetic = new char[] { '+', '*', '^', '(', ')' };
            // Each wire entry is worth 80/Count percent of the progress bar.
            double unit = 1.0 / _reportDocument.WireSchmMap.Count * 80;
            double report = 0;

            //1. get every options(divide by + and *
            //2. if form is "A+B", divide to A and B
            //3. if form is "(A)+B", divide to A and B
            //4. if form is "(A+B)*(C+D)"-> A+B and C+D-> A,B and C,D
            //5. if form is "(CD1_SAH^(CD3_5_SAH+CD4_7_SAH))", divide to CD1_SAH and CD3_5_SAH and CD4_7_SAH
            //6. if option + same name exist, ignore.
            //7. if option + diff name exist, put in map.
            //8. attach harness code.

            foreach (KeyValuePair<string, ObjectDocument> pair in _reportDocument.WireSchmMap)
            {
                if (pair.Value == null)
                    continue;

                if (!CheckDB(pair.Value))
                {
                    continue;
                }

                if (!CheckModel(pair.Value, EntityType.WIRING))
                {
                    continue;
                }

                WireEntity wEnty = pair.Value.enty as WireEntity;
                if (wEnty == null)
                    continue;

                #region already added
                if (_compWireMap.ContainsKey(wEnty.Id))
                    continue;
                // The id is recorded before the option expression is checked, so a wire with no
                // options is also never revisited.
                _compWireMap.Add(wEnty.Id, wEnty.Id);
                #endregion

                string op = wEnty.OptionExpression;
                if (string.IsNullOrEmpty(op))
                    continue;

                // A wire may carry several comma-separated harness codes; its options are listed
                // under each of them.
                string[] hnlist = (wEnty.HarnessCode.Split(wireComma));
                // Splitting on every operator and parenthesis leaves only option names, with empty
                // pieces between adjacent symbols. "(A+B)*C" gives "", "A", "B", "", "C".
                string[] oplist = (wEnty.OptionExpression.Split(opArithmetic));

                #region op save
                foreach (string hn in hnlist)
                {
                    string hncode = hn;

                    if (_reportDocument.HncMap.ContainsKey(hn))
                    {
                        if (!string.IsNullOrEmpty(_reportDocument.HncMap[hn]))
                            hncode = _reportDocument.HncMap[hn];
                    }

                    foreach (string opt in oplist)
                    {
                        // Skips the empty fragments produced by adjacent operators or parentheses.
                        if (string.IsNullOrEmpty(opt))
                        {
                            continue;
                        }
                        OptionData od = new OptionData(hncode, opt);

                        if (optionMap.ContainsKey(hncode))
                        {
                            // Duplicates are judged per harness code by exact, case-sensitive
                            // option name.
                            if (optionMap[hncode].Exists(o => o.Option == opt))
                            {//If one exists in hcodeMap, check if it has same options. Then continue.
                                continue;
                            }
                            else
                                optionMap[hncode].Add(od);
                        }
                        else
                            optionMap.Add(hncode, new List<OptionData>() { od });
                    }
                }
                #endregion

                // Unlike the net report, no fraction is carried and the value reset to 0 is passed
                // as is, so the bar shows the size of one step rather than a running total.
                report += unit;
                if (report > 1)
                {
                    Worker.ReportProgress((int)report);

                    report = 0;
                }
            }

            return optionMap;
        }

        private Dictionary<string, List<OptionData>> SortOptionsByHarnessCode(Dictionary<string, List<OptionData>> optionMap)
        {
            //sort same hcode
            foreach (KeyValuePair<string, List<OptionData>> op in optionMap)
            {
                List<OptionData> od = op.Value;
                od.Sort(CompareOptions);
            }

            //sort by hcode
            var sort = from opt in optionMap
                       orderby opt.Key
                       select opt;
            // Rebuilt in key order so enumeration gives harness codes sorted, with each option
            // list already sorted in place.
            return sort.ToDictionary(o => o.Key, o => o.Value);
        }

        private int CompareOptions(OptionData od1, OptionData od2)
        {
            return LogicalComparer.StringCompare(od1.Option, od2.Option);
        }


    }
}
