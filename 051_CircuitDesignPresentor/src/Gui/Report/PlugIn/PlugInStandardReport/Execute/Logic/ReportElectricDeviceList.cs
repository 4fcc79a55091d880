/*
 * Builds the electric-device list report. Do runs on a BackgroundWorker and fills _eDevMap from
 * the document's ElectricDevSchmMap, and Create wraps that map in a PnlElectricDeviceList panel.
 * SetMap turns each schematic entry that passes the checks into an ElectricDeviceData through
 * GetDevInfo, moving progress toward 80. MapCluster then groups the rows by harness code, remapped
 * through HncMap, sorts each group by type, parent and device name, and orders the groups by key.
 * When nothing is found, _eDevMap stays null without cancelling the worker, and Create returns
 * null.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Report;
using DevExpress.XtraEditors;
using LocalizationPackage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    internal class ReportElectricDeviceList : AboveReport
    {
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        /// <summary>
        /// Harness code to sorted device rows; null before Do runs or when no device passed the
        /// checks.
        /// </summary>
        private Dictionary<string, List<ElectricDeviceData>> _eDevMap;
        private int _totalProgress;

        public ReportElectricDeviceList(ReportDocument doc) : base(doc)
        {
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalProgress = 0;
        }

        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;
            Worker = worker;
            // The returned message is always empty; an empty result shows up only as a null map.
            _eDevMap = CreateMap();

            return string.Empty;
        }

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }

        public override XtraUserControl Create()
        {
            if (_eDevMap == null)
                return null;

            var result = new ReportResult.Gui.PnlElectricDeviceList(_eDevMap, _reportDocument.App, false);
            result.Tag = _reportDocument._lcz.GetCaption(MenuStrings.Precheck_Carry_Out_Electric_Device_List);

            return result;
        }

        private Dictionary<string, List<ElectricDeviceData>> CreateMap()
        {
            if (Worker != null)
                Worker.ReportProgress(0);

            var ddList = SetMap();

            // With no rows, the map is set to null instead of to an empty dictionary.
            if (ddList.Count != 0)
            {
                var result = MapCluster(ddList);

                if (Worker != null)
                    Worker.ReportProgress(100);
                return result;
            }
            else
                return null;
        }

        private List<ElectricDeviceData> SetMap()
        {
            var ddList = new List<ElectricDeviceData>();
            var dataList = new List<ElectricDevData>();

            //진행바
            double rate = 1.0 / _reportDocument.ElectricDevSchmMap.Count * 80;
            // Per-entry share of the 80 percent; with 160 devices it is 0.5, so the whole part is
            // reported after every few counted entries.
            double subtotalprogress = .0; //구해진 소숫점 단위 progress
            double remainder = .0; //나머지 값

            foreach (var kv in _reportDocument.ElectricDevSchmMap)
            {
                if (kv.Value == null)
                    continue;

                if (!CheckDB(kv.Value))
                    continue;

                if (!CheckModel(kv.Value, EntityType.ELECTRIC_DEV))
                    continue;

                if (kv.Value.enty == null)
                    continue;

                // Entries whose schematic, converted type or entity is missing, or whose entity is
                // not a DeviceEntity, give null and are skipped.
                var devInfo = GetDevInfo(kv.Value);

                if (devInfo == null)
                    continue;

                var dd = new ElectricDeviceData(devInfo);
                ddList.Add(dd);

                // Only entries that produce a device row advance progress.
                subtotalprogress += rate + remainder;

                if (subtotalprogress > 1.0)
                {
                    //소숫점만 따로저장, 나중에 더해줌.
                    remainder = subtotalprogress - (int)subtotalprogress;
                    _totalProgress += (int)subtotalprogress;
                    // Guarded for a null Worker, like the calls in CreateMap.
                    if (Worker != null)
                        Worker.ReportProgress(_totalProgress);
                    subtotalprogress = .0;
                }
                
            }
            return ddList;
        }

        /// <summary>
        /// Copies the design id and name, entity id and name, and harness code into a new info
        /// object; the design name is looked up in DesignMap by the entry's designId.
        /// </summary>
        private ElectricDeviceInfo GetDevInfo(ObjectDocument cod)
        {
            if (cod == null)
                return null;
            if (cod.schm == null)
                return null;
            if (cod.cvty == null)
                return null;
            if (cod.enty == null)
                return null;

            var res = new ElectricDeviceInfo();

            var schm = cod.schm;
            var cvty = cod.cvty;
            var enty = cod.enty as DeviceEntity;

            if (enty == null)
                return null;

            var design = _reportDocument.DesignMap[cod.designId];

            res.DesignId = cod.designId;
            res.Id = enty.Id;

            res.DEVICE = enty.Name;
            res.DESIGN = design.Name;
            res.HARN = enty.HarnessCode;
            // Casting SubType to EntityType and calling ToString gives the enum member name, or
            // the plain number when no member has that value.
            res.TYPE = ((EntityType)enty.SubType).ToString();

            return res;
        }

        private Dictionary<string, List<ElectricDeviceData>> MapCluster(List<ElectricDeviceData> ddList)
        {
            Dictionary<string, List<ElectricDeviceData>> temp = new Dictionary<string, List<ElectricDeviceData>>();
            foreach (var dd in ddList)
            {
                if (dd == null)
                    continue;
                // Rows are grouped by their harness code, remapped through HncMap when a mapping
                // exists.
                var key = dd.HARN;
                if (_reportDocument.HncMap.ContainsKey(key))
                {
                    // 값이 비어 있지 않으면 (null이거나 빈 문자열)
                    if (!string.IsNullOrEmpty(_reportDocument.HncMap[key]))
                        key = _reportDocument.HncMap[key];
                }
                if (temp.ContainsKey(key))
                    temp[key].Add(dd);
                else
                    temp.Add(key, new List<ElectricDeviceData> { dd });
            }

            // 타입, 부모, 디바이스명으로 소팅
            foreach (var kv in temp)
            {
                var sameHarList = kv.Value;
                // Sorts each harness group in place with the three-level comparison in
                // CompareNetName.
                sameHarList.Sort(new Comparison<ElectricDeviceData>(CompareNetName));
            }

            // Groups are ordered by harness key, then copied into the dictionary passed to the
            // panel.
            var sortedByHnm = from conn in temp
                              orderby conn.Key
                              select conn;

            var res = sortedByHnm.ToDictionary(c => c.Key, c => c.Value);

            return res;
        }

        /// <summary>
        /// Compares TYPE first, then PARENT, then DEVICE, each with LogicalComparer.StringCompare;
        /// a later field is used only when all earlier ones are equal.
        /// </summary>
        private int CompareNetName(ElectricDeviceData d1, ElectricDeviceData d2)
        {
            int res = LogicalComparer.StringCompare(d1.TYPE, d2.TYPE);
            if (res == 0)
            {
                int subRes = LogicalComparer.StringCompare(d1.PARENT, d2.PARENT);
                if (subRes == 0)
                {
           
                    int innerSubRes = LogicalComparer.StringCompare(d1.DEVICE, d2.DEVICE);
                    return innerSubRes;
                }
                else
                    return subRes;
            }
            else
                return res;
        }
    }
}
