/*
 * Maps each IOStatus to a localized caption and builds the status line for a step. Statuses listed
 * as progress steps get a "current/total " prefix and a cycling run of dots. The previous status
 * and dot counter persist between Get calls, so the suffix depends on the order of calls on the
 * same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPackage.IO
{
    /* 각 Task의 수행상태를 model화
     */
    public class IOMessage
    {
        public IOMessage(Localization.MenuLocalizer lz)
        {
            // Captions are fetched once here, and several end statuses share one caption. Add
            // throws on a repeated key, so each status may appear only once.
            _msgs.Add(IOStatus.BeginWriteProject, lz.GetCaption(LocalizationPackage.MenuStrings.opConnectStart));
            _msgs.Add(IOStatus.EndWriteProject, lz.GetCaption(LocalizationPackage.MenuStrings.opConnectEnd));
            _msgs.Add(IOStatus.BeginWriteDiagarm, lz.GetCaption(LocalizationPackage.MenuStrings.opWriteStart));
            _msgs.Add(IOStatus.EndWriteDiagram, lz.GetCaption(LocalizationPackage.MenuStrings.opConnectEnd));
            _msgs.Add(IOStatus.BeginZip, lz.GetCaption(LocalizationPackage.MenuStrings.opZipStart));
            _msgs.Add(IOStatus.EndZip, lz.GetCaption(LocalizationPackage.MenuStrings.opZipEnd));
            _msgs.Add(IOStatus.BeginWriteJson, lz.GetCaption(LocalizationPackage.MenuStrings.opWriteJsonStart));
            _msgs.Add(IOStatus.EndWriteJson, lz.GetCaption(LocalizationPackage.MenuStrings.opWriteEnd));
            _msgs.Add(IOStatus.BeginDeleteTempDir, lz.GetCaption(LocalizationPackage.MenuStrings.opCleanStart));
            _msgs.Add(IOStatus.EndDeleteTempDir, lz.GetCaption(LocalizationPackage.MenuStrings.opCleanEnd));
            _msgs.Add(IOStatus.BeginLoadProjectManager, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadProjectManagerStart));
            _msgs.Add(IOStatus.EndLoadProjectManager, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadEnd));
            _msgs.Add(IOStatus.BeginLoadDocuments, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadDocumentsStart_2));
            _msgs.Add(IOStatus.EndLoadDocuments, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadEnd));
            _msgs.Add(IOStatus.BeginLoadDiagrams, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadDiagramsStart));
            _msgs.Add(IOStatus.EndLoadDiagrams, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadEnd));
            _msgs.Add(IOStatus.BeginWritePdfPage, lz.GetCaption(LocalizationPackage.MenuStrings.opPdfPageStart));
            _msgs.Add(IOStatus.EndWritePdfPage, lz.GetCaption(LocalizationPackage.MenuStrings.opWriteEnd));
            _msgs.Add(IOStatus.BeginReadProject, lz.GetCaption(LocalizationPackage.MenuStrings.opReadProjectStart));
            _msgs.Add(IOStatus.EndImportProject, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadEnd));
            _msgs.Add(IOStatus.BeginReadDesign, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadDiagramsStart));
            _msgs.Add(IOStatus.EndImportDesign, lz.GetCaption(LocalizationPackage.MenuStrings.opLoadEnd));
            _msgs.Add(IOStatus.BeginAnalysisData, lz.GetCaption(LocalizationPackage.MenuStrings.opAnalysisStart));
            _msgs.Add(IOStatus.BeginConvertData, lz.GetCaption(LocalizationPackage.MenuStrings.opConvertStart));
            _msgs.Add(IOStatus.EndConvertData, lz.GetCaption(LocalizationPackage.MenuStrings.opConvertEnd));

            // Only membership in this map matters, because Get checks ContainsKey and never reads
            // the stored bool. Every key here also has a caption in _msgs.
            _progressStatus.Add(IOStatus.BeginWriteDiagarm, true);
            _progressStatus.Add(IOStatus.EndWriteDiagram, true);
            _progressStatus.Add(IOStatus.BeginReadDesign, true);
            _progressStatus.Add(IOStatus.EndImportDesign, true);
            _progressStatus.Add(IOStatus.BeginWritePdfPage, true);
            _progressStatus.Add(IOStatus.EndWritePdfPage, true);
            _progressStatus.Add(IOStatus.BeginAnalysisData, true);
            _progressStatus.Add(IOStatus.BeginConvertData, true);

            _progressStatus.Add(IOStatus.BeginLoadDocuments, true);
            _progressStatus.Add(IOStatus.EndLoadDocuments, true);
            _progressStatus.Add(IOStatus.BeginLoadDiagrams, true);
            _progressStatus.Add(IOStatus.EndLoadDiagrams, true);
            // Index 0 is one dot and index 4 is five dots; _currProgress selects among them.
            _progressDots.Add(".");
            _progressDots.Add("..");
            _progressDots.Add("...");
            _progressDots.Add("....");
            _progressDots.Add(".....");
        }
        private Dictionary<IOStatus, string> _msgs = new Dictionary<IOStatus, string>();
        private IOStatus _prevStatus = IOStatus.None;
        private Dictionary<IOStatus, bool> _progressStatus = new Dictionary<IOStatus, bool>();
        private List<string> _progressDots = new List<string>();
        /// <summary>
        /// Stays within 0 to 4, the valid indexes of _progressDots.
        /// </summary>
        private int _currProgress = 0;
        public string Get(IOStatus ios, int currentDiagram, int totalDiagrams)
        {
           
            // A status that was never added in the constructor throws KeyNotFoundException here.
            string msg = _msgs[ios];

            //이전이 Progress상태가 아니었다면 Progress를 초기화 한다.
            if (!_progressStatus.ContainsKey(_prevStatus) && _progressStatus.ContainsKey(ios)) _currProgress = 0;
            // Coming from a non-progress status, the counter is reset to 0 and then incremented,
            // so the first progress line shows two dots. Example: Get(BeginLoadDiagrams, 3, 10)
            // after BeginZip gives "3/10 <caption>..". The next progress calls show 3, 4, 5, then
            // 1 dot after wrapping.
            if (_progressStatus.ContainsKey(ios))
            {
                _currProgress++; //Progress 이었다면 증가시키고 모자라면 처음으로 돌린다.
                // Wraps at the list count, so the index never runs past the last entry.
                if (_currProgress == _progressDots.Count) _currProgress = 0;
                msg = currentDiagram + "/" + totalDiagrams + " " + msg + _progressDots[_currProgress];
            }
            else _currProgress = 0;

            // Recorded so the next call can tell whether the progress sequence continues or starts
            // over.
            _prevStatus = ios;
            return msg;
        }
    }
}
