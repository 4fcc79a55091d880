/*
 * Turns IOStatus values reported while projects are read, written, zipped and converted into
 * localized status-line text. The constructor maps each status to a caption from the
 * MenuLocalizer, with several statuses sharing one caption, and marks a subset as progress
 * statuses. Get looks up the caption. For a progress status it adds a current/total count in front
 * and a dot string at the end, which changes with each call. The class keeps the last status and
 * the dot position between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ProjectSystem.IO
{
	public class IOMessage
	{
		/// <summary>
		/// Caption for each status. Get throws KeyNotFoundException for any status not added here.
		/// </summary>
		private Dictionary<IOStatus, string> _msgs = new Dictionary<IOStatus, string>();
		private IOStatus _prevStatus = IOStatus.None;
		/// <summary>
		/// Only the keys are used; a status present here is shown with the counter and dots.
		/// </summary>
		private Dictionary<IOStatus, bool> _progressStatus = new Dictionary<IOStatus, bool>();
		private List<string> _progressDots = new List<string>();
		/// <summary>
		/// Index into _progressDots, incremented before each use.
		/// </summary>
		private int _currProgress = 0;

		public IOMessage(Localization.MenuLocalizer lz)
		{
			_msgs.Add(IOStatus.BeginWriteProject, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_WriteProject));
			_msgs.Add(IOStatus.EndWriteProject, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd));
			_msgs.Add(IOStatus.BeginWriteDiagarm, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_WriteDiagram));
			_msgs.Add(IOStatus.EndWriteDiagram, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd));
			_msgs.Add(IOStatus.BeginZip, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_Zip));
			_msgs.Add(IOStatus.EndZip, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_Zip));
			_msgs.Add(IOStatus.BeginWriteJson, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_WriteJson));
			_msgs.Add(IOStatus.EndWriteJson, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_WriteJson));
			_msgs.Add(IOStatus.BeginDeleteTempDir, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_DeleteTempDir));
			_msgs.Add(IOStatus.EndDeleteTempDir, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_DeleteTempDir));
			_msgs.Add(IOStatus.BeginLoadProjectManager, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_LoadProjectManager));
			_msgs.Add(IOStatus.EndLoadProjectManager, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_LoadProjectManager));
			_msgs.Add(IOStatus.BeginLoadDocuments, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_LoadDocuments)); 
			_msgs.Add(IOStatus.EndLoadDocuments, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_LoadProjectManager));
			_msgs.Add(IOStatus.BeginLoadDiagrams, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_ReadDesign));
			_msgs.Add(IOStatus.EndLoadDiagrams, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_LoadProjectManager));
			_msgs.Add(IOStatus.BeginWritePdfPage, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_WritePdfPage));
			_msgs.Add(IOStatus.EndWritePdfPage, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_WriteJson));
			_msgs.Add(IOStatus.BeginReadProject, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_ReadProject));
			_msgs.Add(IOStatus.EndImportProject, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_LoadProjectManager));
			_msgs.Add(IOStatus.BeginReadDesign, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_ReadDesign));
			_msgs.Add(IOStatus.EndImportDesign, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_LoadProjectManager));
			_msgs.Add(IOStatus.BeginAnalysisData, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_AnalysisData));
			_msgs.Add(IOStatus.BeginConvertData, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOBegin_ConvertData));
			_msgs.Add(IOStatus.EndConvertData, lz.GetCaption(LocalizationPackage.MenuStrings.ProjectIOEnd_ConvertData));
			

			_progressStatus.Add(IOStatus.BeginWriteDiagarm, true);
			_progressStatus.Add(IOStatus.EndWriteDiagram, true);
			_progressStatus.Add(IOStatus.BeginReadDesign, true);
			_progressStatus.Add(IOStatus.EndImportDesign, true);
			_progressStatus.Add(IOStatus.BeginWritePdfPage, true);
			_progressStatus.Add(IOStatus.EndWritePdfPage, true);
			_progressStatus.Add(IOStatus.BeginAnalysisData, true);
			_progressStatus.Add(IOStatus.BeginConvertData, true);
			_progressStatus.Add(IOStatus.BeginLoadDocuments,true);
			_progressStatus.Add(IOStatus.EndLoadDocuments, true);
			_progressStatus.Add(IOStatus.BeginLoadDiagrams, true);
			_progressStatus.Add(IOStatus.EndLoadDiagrams, true);


			_progressDots.Add(".");
				_progressDots.Add("..");
				_progressDots.Add("...");
				_progressDots.Add("....");
				_progressDots.Add(".....");
		}
		

		public string Get(IOStatus ios,int currentDiagram, int totalDiagrams)
		{
			string msg = _msgs[ios];

			// Entering a progress status from a non-progress one resets the index, so each new run
			// of progress messages starts with the same dots.
			if (!_progressStatus.ContainsKey(_prevStatus) && _progressStatus.ContainsKey(ios))
				_currProgress = 0;

			if (_progressStatus.ContainsKey(ios))
			{
				// The index runs 1, 2, 3, 4, 0, 1 and so on. After a reset the first message ends
				// in "..", then "...", "....", ".....", "." and back to "..".
				_currProgress++;
				if (_currProgress == _progressDots.Count)
					_currProgress = 0;
				// Example: Get(IOStatus.BeginWriteDiagarm, 3, 10) right after a non-progress
				// status yields "3/10 ", then the caption, then "..".
				msg = string.Format("{0}/{1} {2}{3}", currentDiagram.ToString(), totalDiagrams.ToString(), msg, _progressDots[_currProgress]);
			}
			else
			{
				// A non-progress status also sets the index back to 0.
				_currProgress = 0;
			}

			// Remembered for the reset check on the next call.
			_prevStatus = ios;
			return msg;
		}
	}
}
