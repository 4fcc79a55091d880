/*
 * Builds the status text shown for IO steps such as writing, zipping, loading and importing. The
 * constructor maps IOStatus values to localized captions, marks a subset of them as progress
 * statuses, and prepares five dot strings. Get looks up the caption; for a progress status it
 * prefixes "current/total " and appends a dot string that cycles on each call, while any other
 * status resets the cycle. The instance carries the counter and the previous status from one call
 * to the next, so sharing it between interleaved operations mixes their dot cycles.
 */
using System.Collections.Generic;

using Localization;
using LocalizationPackage;

namespace CircuitDesignPackage.IO
{
    public class IOMessage
    {
        #region Fields
        /// <summary>
        /// Status-to-caption map; Get reads it with the indexer, so a status not added in the
        /// constructor makes Get throw KeyNotFoundException.
        /// </summary>
        private Dictionary<IOStatus, string> _nms = new Dictionary<IOStatus, string>();
        /// <summary>
        /// Starts at None, which is not a progress status, so the first progress call always starts
        /// the cycle afresh.
        /// </summary>
        private IOStatus _prevStatus = IOStatus.None;

        /// <summary>
        /// Used only as a set of statuses: any key present means progress text, and the bool values
        /// are never read.
        /// </summary>
        private Dictionary<IOStatus, bool> _progressStatus = new Dictionary<IOStatus, bool>();
        private List<string> _progressDots = new List<string>();
        /// <summary>
        /// Index into _progressDots, kept in the range 0 to 4 by Get.
        /// </summary>
        private int _currProgress = 0;
        #endregion

        #region Constructors
        public IOMessage(MenuLocalizer lz)
        {
            // Each status may be added only once, since a duplicate key throws ArgumentException;
            // captions may repeat across statuses.
            _nms.Add(IOStatus.BeginWriteProject, lz.GetCaption(MenuStrings.BeginWriteProject));
            _nms.Add(IOStatus.EndWriteProject, lz.GetCaption(MenuStrings.EndWriteProject));

            _nms.Add(IOStatus.BeginWriteDiagarm, lz.GetCaption(MenuStrings.BeginWriteDiagram));
            _nms.Add(IOStatus.EndWriteDiagram, lz.GetCaption(MenuStrings.EndWriteProject));

            _nms.Add(IOStatus.BeginZip, lz.GetCaption(MenuStrings.ReadyToZip));
            _nms.Add(IOStatus.EndZip, lz.GetCaption(MenuStrings.ZipCompletion));

            _nms.Add(IOStatus.BeginWriteJson, lz.GetCaption(MenuStrings.BeginJsonWrite));
            _nms.Add(IOStatus.EndWriteJson, lz.GetCaption(MenuStrings.EndJsonWrite));

            _nms.Add(IOStatus.BeginDeleteTempDir, lz.GetCaption(MenuStrings.BeginDeleteTempDir));
            _nms.Add(IOStatus.EndDeleteTempDir, lz.GetCaption(MenuStrings.EndDeleteTempDir));

            _nms.Add(IOStatus.BeginLoadProjectManager, lz.GetCaption(MenuStrings.BeginLoadProject));
            _nms.Add(IOStatus.EndLoadProjectManager, lz.GetCaption(MenuStrings.EndLoadDocument));

            _nms.Add(IOStatus.BeginLoadDocuments, lz.GetCaption(MenuStrings.BeginLoadDocument));
            _nms.Add(IOStatus.EndLoadDocuments, lz.GetCaption(MenuStrings.EndLoadDocument));

            _nms.Add(IOStatus.BeginLoadDiagrams, lz.GetCaption(MenuStrings.BeginImportDiagram));
            _nms.Add(IOStatus.EndLoadDiagrams, lz.GetCaption(MenuStrings.EndLoadDocument));

            _nms.Add(IOStatus.BeginWritePdfPage, lz.GetCaption(MenuStrings.WriteBookmark));
            _nms.Add(IOStatus.EndWritePdfPage, lz.GetCaption(MenuStrings.EndJsonWrite));

            _nms.Add(IOStatus.BeginReadProject, lz.GetCaption(MenuStrings.BeginImportProject));
            _nms.Add(IOStatus.EndImportProject, lz.GetCaption(MenuStrings.EndLoadDocument));

            _nms.Add(IOStatus.BeginReadDesign, lz.GetCaption(MenuStrings.BeginImportDiagram));
            _nms.Add(IOStatus.EndImportDesign, lz.GetCaption(MenuStrings.EndLoadDocument));

            _nms.Add(IOStatus.BeginAnalysisData, lz.GetCaption(MenuStrings.BeginAnalysisData));
            _nms.Add(IOStatus.BeginConvertData, lz.GetCaption(MenuStrings.BeginConvertData));
            _nms.Add(IOStatus.EndConvertData, lz.GetCaption(MenuStrings.EndConvertData));

            // Begin and End statuses are marked together so that moving from one to the other
            // keeps the dot cycle going.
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

            //progressDots
            _progressDots.Add(".");
            _progressDots.Add("..");
            _progressDots.Add("...");
            _progressDots.Add("....");
            _progressDots.Add(".....");
        }


        #endregion

        #region Methods
        public string Get(IOStatus ios, int currentDiagram, int totalDiagrams)
        {
            // Read first, so an unknown status throws before any counter state is changed.
            string msg = _nms[ios];

            // Entering a progress status from a non-progress one resets the cycle; moving between
            // two progress statuses continues it.
            if (!_progressStatus.ContainsKey(_prevStatus) && _progressStatus.ContainsKey(ios)) _currProgress = 0;

            if (_progressStatus.ContainsKey(ios))
            {
                // The counter is raised before it is used, so the first progress call shows two
                // dots; after five dots it wraps to 0 and shows one.
                _currProgress++;
                if (_currProgress == _progressDots.Count) _currProgress = 0;
                // Example: Get(BeginWriteDiagarm, 2, 10) right after a non-progress status returns
                // "2/10 " plus the caption plus "..".
                msg = currentDiagram + "/" + totalDiagrams + " " + msg + _progressDots[_currProgress];
            }
            else
            {
                _currProgress = 0;
            }

            // Saved so the next call can tell whether it continues a progress run.
            _prevStatus = ios;
            return msg;
        }
        #endregion
    }
}
