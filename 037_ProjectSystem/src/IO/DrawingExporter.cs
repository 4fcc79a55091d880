/*
 * Exports one design, looked up by id, as a zip archive with a single entry at the given path.
 * Work loads the design record and serializes its in-memory diagram through GetDesignBlob. It
 * stores the bytes under the design's name, so nothing is written unless both steps succeed.
 * Progress goes 0, 25, 75, 100, while WorkingNumber steps from 1 to 3 against a fixed Totals of 3.
 */
using System.ComponentModel;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.IO;
using CircuitDesignPresentor;
using CircuitDesignPresentor.IO;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataPkg;
using TreeNode = CircuitDesignPackage.Misc.CVTreeNode;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Ionic.Zip;

namespace ProjectSystem.IO
{
	public class DrawingExporter : IDataIO
	{
		private readonly AboveApp _app;
		private readonly string _id;
		private readonly string _path;
		private IOStatus _status;

		private int _totals = 3;
		private int _currWorkings = 1;

		public const string DrawingExtension = "zdf";
		public const string Dot = ".";

		public DrawingExporter(AboveApp app, string id, string path)
		{
			_app = app;
			_id = id;
			_path = path;
		}

		public void Work(object sender, DoWorkEventArgs e)
		{
			var bw = sender as BackgroundWorker;

		    var activeModule = AccessConfigService.AccessConfiguration.ActiveModule;
		    int beforeProgress = 0;

			_status = IOStatus.BeforeDesignDocumentExport;

			if (bw != null)
				bw.ReportProgress(beforeProgress);

            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, activeModule);
            var ddb = NetObjGetter.FindDocument<DesignDB>(dbName, CollectionNames.Drawing, _id);
			if (ddb == null)
			{
				e.Cancel = true;
				return;
			}

			_status = IOStatus.OngoingDesignDocumentExport;

			beforeProgress += 25;

			if (bw != null)
				bw.ReportProgress(beforeProgress);

			_currWorkings++;

			var blob = GetDesignBlob(ddb);
			
			// An empty byte array counts as a failure, just like null.
			if (blob == null || blob.Length == 0)
			{
				e.Cancel = true;
				return;
			}

			beforeProgress += 50;

			if (bw != null)
				bw.ReportProgress(beforeProgress);

			_currWorkings++;

		    using (var zip = new ZipFile())
		    {
		        // The entry name is the bare design name, with no extension added.
		        zip.AddEntry(ddb.Name,blob);
		        zip.Save(_path);
            }

            bw.ReportProgress(100);



        }

		/// <summary>
		/// Nothing needs undoing, because the archive is saved only after every step has succeeded.
		/// </summary>
		public bool Rollback()
		{
			return true;
		}

		public object RollbackFault => null;

		public void AfterCompleteWork()
		{
		}

		public int Totals => _totals;

		public int WorkingNumber => _currWorkings;

		public IOStatus Status => _status;

		private byte[] GetDesignBlob(DesignDB dgn)
		{
		    Design areaDsn = null;
			var dsn = NetObjGetter.GetDiagramMem(dgn, false, true, out areaDsn);
		    // Both the diagram and its area design must load, or the export is cancelled.
		    if (dsn == null || areaDsn == null)
		        return null;
		    var blob = IOHelper.SzJsonAndToBytes(_app, dsn, dgn.Name + "디자인 도큐먼트 시리얼라이즈 실패!");
			return blob;
		}
	}
}
