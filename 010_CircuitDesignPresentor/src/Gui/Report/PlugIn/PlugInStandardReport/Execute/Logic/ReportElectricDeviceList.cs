/*
 * Builds the electric device list report. Do takes the sending BackgroundWorker, if any, and turns
 * the document's ElectricDevSchmMap entries into device rows grouped by harness; Create later
 * wraps that grouping in a panel. SetMap filters and converts the entries while reporting up to 80
 * percent progress, MapCluster groups and sorts them, and CreateMap reports 0 and 100 around both
 * steps. Create returns null when Do found no devices or has not run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ReportResult.Gui;
using CircuitDesignPackage.Report;
using CircuitDesignPackage.Entity;
using DevExpress.XtraEditors;
using LocalizationPackage;

namespace CircuitDesignPresentor.Gui.Report.PlugIn.PlugInStandardReport.Execute.Logic
{
    internal class ReportElectricDeviceList : AboveReport
    {
        Dictionary<string, List<ErrorWireInfo>> _errorMap;
        Dictionary<string, List<ElectricDeviceData>> _eDevMap;
        int _totalProgress;


        public ReportElectricDeviceList(ReportDocument doc)
            :base(doc)
        {
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalProgress = 0;
        }
        /// <summary>
        /// The worker is stored first so that the progress reports in CreateMap and SetMap can
        /// reach it; the returned string is always empty.
        /// </summary>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker sWorker = sender as BackgroundWorker;
            Worker = sWorker;

            _eDevMap = this.CreateMap();
            return String.Empty;
        }

        public override void CreateCustom(List<XtraUserControl> ucs)
        {
        }

        public override XtraUserControl Create()
        {
            if (_eDevMap == null) return null;

            return new PnlElectricDeviceList(_eDevMap, _doc.App,false) 
            { Tag = _doc._lcz.GetCaption(MenuStrings.Electric_Device) };
        }

        private Dictionary<string,List<ElectricDeviceData>> CreateMap()
        {
            if (this.Worker != null) this.Worker.ReportProgress(0);

            // An empty device list yields null rather than an empty map, and in that case 100 is
            // never reported.
            List<ElectricDeviceData> ddList = this.SetMap();
            if (ddList.Count != 0)
            {
                var schematicMap = this.MapCluster(ddList);
                if (this.Worker != null) this.Worker.ReportProgress(100);

                return schematicMap;
            }
            return null;
        }

        private List<ElectricDeviceData> SetMap()
        {
            var ddList = new List<ElectricDeviceData>();
            var kdList = new List<ElectricDevData>();
            char[] delimiterChars = { ' ', ',', '/' };

            // Each kept device advances progress by 80 divided by the entry count, computed as a
            // double. With no entries the division gives infinity, but the loop never runs.
            // Example: 200 entries give a tick of 0.4.
            double progressTick = 1.0 / this._doc.ElectricDevSchmMap.Count * 80;

            double tempProgress = 0;
            double progress = 0;

            foreach (var entity in this._doc.ElectricDevSchmMap )
            {
                // Entries with a null value, a failing CheckDB or CheckModel, or no entity are
                // skipped and do not advance progress.
                if (entity.Value == null)
                    continue;

                if (this.CheckDB(entity.Value) == false)
                    continue;

                if (this.CheckModel(entity.Value, CircuitDesignPackage.EntityType.ELECTRIC_DEVICE_YMBL_SYMBOL) == false)
                    continue;

                if (entity.Value.enty == null) continue;

                var dfi = this.GetDevInfo(entity.Value);
                if (dfi == null) continue;

                var dd = new ElectricDeviceData(dfi);

                ddList.Add(dd);

                // The tick and the carried fraction add up until the sum passes 1; the whole part
                // then goes to the total and is reported. Example with a tick of 0.4: the sum runs
                // 0.4, 0.8, 1.2, so the third device reports 1 and carries 0.2.
                tempProgress += progressTick + progress;
                if (tempProgress > 1.0)
                {
                    progress = tempProgress - (int)tempProgress;
                    this._totalProgress += (int)tempProgress;
                    // Like the calls in CreateMap, this one is guarded for a null Worker.
                    if (this.Worker != null) this.Worker.ReportProgress(_totalProgress);
                    tempProgress = 0;
                }

            }

            return ddList;
        }

        /// <summary>
        /// Returns null unless the entry has schematic, type and entity data and the entity is a
        /// DeviceEntity. The design name comes from DesignMap by the entry's design id, and TYPE is
        /// the name of the device's sub type as an EntityType.
        /// </summary>
        private ElectricDeviceInfo GetDevInfo(ObjectDocument cod)
        {
            if (cod == null) return null;
            if (cod.schm == null) return null;
            if (cod.cvty == null) return null;
            if (cod.enty == null) return null;

            var edInfo = new ElectricDeviceInfo();
            var sc = cod.schm;
            var cvty = cod.cvty;

            var device = cod.enty as CircuitDesignPackage.Entity.DeviceEntity;
            if (device == null) return null;

            var design = this._doc.DesignMap[cod.designId];

            edInfo.DesignId = cod.designId;
            edInfo.Id = device.Id;
            edInfo.DEVICE = device.Name;
            edInfo.DESIGN = design.Name;
            edInfo.HARN = device.HarnessCode;

            edInfo.TYPE = ((CircuitDesignPackage.EntityType)device.SubType).ToString();

            return edInfo;
        }

        /// <summary>
        /// Groups rows by harness code, using the HncMap value for that code when it is present and
        /// non-empty. For example, HncMap["H1"] = "MAIN" files an H1 device under MAIN, while an
        /// empty mapping leaves it under H1. Each group is then sorted with CompareNetName, and the
        /// groups are put in key order.
        /// </summary>
        private Dictionary<string, List<ElectricDeviceData>> MapCluster(List<ElectricDeviceData> ddList)
        {
            var m = new Dictionary<string, List<ElectricDeviceData>>();

            foreach (var g in ddList)
            {
                if (g == null) continue;
                string harn = g.HARN;
                if (this._doc.HncMap.ContainsKey(harn))
                {
                    if (!String.IsNullOrEmpty(this._doc.HncMap[harn]))
                        harn = this._doc.HncMap[harn];
                }

                if (m.ContainsKey(harn))
                    m[harn].Add(g);
                else
                    m.Add(harn, new List<ElectricDeviceData>() { g });
            }

            foreach (var data in m.Values)
            {
                data.Sort(CompareNetName);
            }

            var sl = m.OrderBy(d => d.Key);
            var result = sl.ToDictionary(c => c.Key, c => c.Value);
            return result;
        }

        /// <summary>
        /// Orders by TYPE, then PARENT, then DEVICE, each with LogicalComparer.StringCompare,
        /// moving to the next field only on a tie.
        /// </summary>
        private int CompareNetName(ElectricDeviceData d1, ElectricDeviceData d2)
        {
            int idx1 = CircuitDesignPackage.Data.LogicalComparer.StringCompare(d1.TYPE, d2.TYPE);
            if (idx1 == 0)
            {
                int idx2 = CircuitDesignPackage.Data.LogicalComparer.StringCompare(d1.PARENT, d2.PARENT);
                if (idx2 == 0)
                {
                    int idx3 = CircuitDesignPackage.Data.LogicalComparer.StringCompare(d1.DEVICE, d2.DEVICE);
                    return idx3;
                }
                else return idx2;
            }
            else
                return idx1;
        }
    }
}
