using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;

using ZenbeNex;
using Lemonade.Mathmatics;
// using Lemonade.Geometry; (no file declares this namespace)
using ZenbeNex.Kernel;

using LocalizationPackage;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Report;

using DevExpress.XtraEditors;

using ReportResult.Gui;

namespace PlugInStandardReport.Execute
{
    /// <summary>
    /// 전기 장치 리스트를 보여주기 위한 클래스 입니다.
    /// </summary>
    class ReportElectricDeviceList 
        : AboveReport
    {
        /// <summary>
        /// Declared and initialised in the constructor, but never read or filled by the code in
        /// this class.
        /// </summary>
        private Dictionary<string, List<ErrorWireInfo>> _errorMap;
        private Dictionary<string, List<ElectricDeviceData>> _eDevMap; //HarnessCode, List<ElectricDeviceData>()        
        private int _totalProgress;

        public ReportElectricDeviceList(ReportDocument doc) : base(doc)
        {
            _errorMap = new Dictionary<string, List<ErrorWireInfo>>();
            _totalProgress = 0;
        }

        /// <summary>
        /// 일을 합니다.
        /// </summary>
        /// <param name="sender">작업을 하는 작업자 입니다.</param>
        /// <param name="e">작업중 넘겨먹는 인자 입니다.</param>
        /// <returns>작업이 제대로 끝났다면 결과로 나오는 결과 메세지 입니다.</returns>
        public override string Do(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker bgWorker = sender as BackgroundWorker;
            _bw = bgWorker;

            // Stays null when no device passes the filters, and Create then returns no panel for
            // this report.
            _eDevMap = CreateMap();
            return string.Empty;
        }

        /// <summary>
        /// 별도 제작 UC를 만듭니다.
        /// </summary>
        /// <param name="ucs">별도 제작 UC들이 들어있는 리스트여야 합니다.</param>
        public void CreateCustom(List<XtraUserControl> ucs)
        {
            
        }

        /// <summary>
        /// 이 보고서를 화면에 나타낼 UC를 만듭니다.
        /// </summary>
        /// <returns>만들어진 보고서를 나타낼 UC</returns>
        public override XtraUserControl Create()
        {
            if (_eDevMap == null)
            {
                return null;
            }

            // The panel's Tag carries the localized menu caption for the element device list.
            return new PnlElectricDeviceList(_eDevMap, _doc.App, false) { Tag = _doc._lcz.GetCaption(MenuStrings.ElecDeviceList) };
        }

        #region Map 만들기
        /// <summary>
        /// Progress runs from 0 through the per-entry steps of SetMap (about 80 in total) to 100
        /// once clustering is done; with no devices, 100 is never reported and null is returned.
        /// </summary>
        private Dictionary<string,List<ElectricDeviceData>> CreateMap()
        {
            if (_bw != null)
            {
                _bw.ReportProgress(0);
            }

            List<ElectricDeviceData> eDevList = SetMap();

            if (eDevList.Count != 0)
            {
                Dictionary<string, List<ElectricDeviceData>> eDevMap = MapCluster(eDevList);
                if (_bw != null)
                {
                    _bw.ReportProgress(100);
                }

                return eDevMap;
            }

            return null;
        }

        /// <summary>
        /// 맵을 만드는 함수입니다.
        /// </summary>
        /// <returns>만들어진 맵입니다.</returns>
        private List<ElectricDeviceData> SetMap()
        {
            // Walks every entry of ElectricDevMap and keeps only device entities that pass the DB
            // and pin-container model checks; progress steps are only added for entries that yield
            // a device.
            List<ElectricDeviceData> epList = new List<ElectricDeviceData>();

            //작업 시간 계산    
            double eachTime = 1.0 / _doc.ElectricDevSchmMap.Count * 80;
            double each = 0.0;
            double remainTime = 0.0;

            //시간을 체크해서 넘기는 방식을 해야하기 때문에.
            foreach (KeyValuePair<string, ObjectDocument> od in _doc.ElectricDevSchmMap)
            {
                if (od.Value == null)
                {
                    continue;
                }

                if (!CheckDB(od.Value))
                {
                    continue;
                }

                if (!CheckModel(od.Value, EntityType.PinContainerMask))
                {
                    continue;
                }

                if (od.Value.enty == null)
                {
                    continue;
                }

                ElectricDeviceInfo info = GetDevInfo(od.Value);
                if (info == null)
                {
                    continue;
                }

                ElectricDeviceData pLine = new ElectricDeviceData(info);

                epList.Add(pLine);

                // Each kept entry adds eachTime plus any fraction carried over, and only whole
                // percents are reported. Example: with 200 entries, eachTime is 0.4, so the step
                // fires on the third device (1.2), adding 1 and carrying 0.2.
                each += eachTime + remainTime;

                // ReportProgress is guarded for a null _bw, like the calls in CreateMap.
                if (each > 1.0)
                {
                    //만약, 1이 넘을 경우   그걸 실수형으로 만들어서 남겨두게 만들고, total 프로그래스에 각 프로그래스의 int 값을 더합니다.
                    remainTime = each - (int)each;
                    _totalProgress += (int)each;

                    /*보고 진행률 처리*/
                    if (_bw != null)
                        _bw.ReportProgress(_totalProgress);
                    each = 0;
                }
            }

            return epList;
        }

        /// <summary>
        /// Elctric Device Info를 만듭니다.
        /// </summary>
        /// <returns>만들어진 Dev 정보입니다.</returns>
        private ElectricDeviceInfo GetDevInfo(ObjectDocument cod)
        {
            if (cod == null) return null;
            if (cod.schm == null) return null;
            if (cod.cvty == null) return null;
            if (cod.enty == null) return null;

            ElectricDeviceInfo info = new ElectricDeviceInfo();

            CircuitDesignPackage.Entity.DeviceEntity dev = cod.enty as CircuitDesignPackage.Entity.DeviceEntity;
            if (dev == null)
            {
                return null;
            }
            
            // The indexer throws KeyNotFoundException if designId is not in DesignMap; the earlier
            // null checks do not cover that.
            DesignDB design = _doc.DesignMap[cod.designId];

            info.DesignId = cod.designId;
            info.Id = dev.Id;
            info.DEVICE = dev.Name;
            info.DESIGN = design.Name;
            info.HARN = dev.HarnessCode;            
            // TYPE is the enum name of the device SubType, and it is the first sort key in
            // CompareNetName.
            info.TYPE = ((EntityType)dev.SubType).ToString();
            return info;
        }

        /// <summary>
        /// 정해진 지침에 따라 EDevData 맵을 만듭니다.
        /// </summary>
        /// <param name="ddList">분류가 되지 않은 Electric 리스트 입니다.</param>
        /// <returns>분류된 EDevData 맵입니다.</returns>
        private Dictionary<string, List<ElectricDeviceData>> MapCluster(List<ElectricDeviceData> ddList)
        {
            // Groups devices by harness code. A code with a non-empty entry in HncMap is replaced
            // by that mapped value, so several raw codes can end up in one group.
            Dictionary<string, List<ElectricDeviceData>> eDataMap = new Dictionary<string, List<ElectricDeviceData>>();

            foreach (ElectricDeviceData edd in ddList)
            {
                if (edd == null)
                {
                    continue;
                }

                // A null HARN would make ContainsKey throw ArgumentNullException.
                string harnessCode = edd.HARN;
                if (this._doc.HncMap.ContainsKey(harnessCode))
                {
                    if (!string.IsNullOrEmpty(_doc.HncMap[harnessCode]))
                        harnessCode = _doc.HncMap[harnessCode];
                }
                if (eDataMap.ContainsKey(harnessCode))
                    eDataMap[harnessCode].Add(edd);
                else
                    eDataMap.Add(harnessCode, new List<ElectricDeviceData>() { edd });
            }

            #region Sort
            foreach (KeyValuePair<string, List<ElectricDeviceData>> item in eDataMap)
            {
                List<ElectricDeviceData> itemData = item.Value;
                itemData.Sort(CompareNetName);
            }
            // The keys are ordered with the default string ordering. The Dictionary built from
            // that order keeps insertion order in practice, but this is not guaranteed, so the
            // panel should not rely on it.
            var dictSorted = from net in eDataMap orderby net.Key select net;
            Dictionary<string, List<ElectricDeviceData>> dictionary = dictSorted.ToDictionary(c => c.Key, c => c.Value);
            return dictionary;
            #endregion
        }

        /// <summary>        
        /// 정해진 지침에 따라 ElectricDeviceData 리스트를 정렬합니다.
        /// </summary>
        /// <param name="d1">비교대상 1</param>
        /// <param name="d2">비교대상 2</param>
        /// <returns></returns>
        private int CompareNetName(ElectricDeviceData d1, ElectricDeviceData d2)
        {
            int typecompare = LogicalComparer.StringCompare(d1.TYPE, d2.TYPE);
            if (typecompare == 0)
            {
                
                int commonCompare = LogicalComparer.StringCompare(d1.PARENT, d2.PARENT);
                if (commonCompare == 0)
                {
                    int commonCompare2 = LogicalComparer.StringCompare(d1.DEVICE, d2.DEVICE);
                    return commonCompare2;
                }
                return commonCompare;
            }
            return typecompare;
        }
        #endregion
    }
}
