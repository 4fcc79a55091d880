/*
 * Writes a Snap document to a stream as PDF, first raising the model's before-export notification
 * with the PDF format and options.
 */
using System.IO;
using DevExpress.Office;
using DevExpress.Office.Export;
using DevExpress.Office.Internal;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Localization;
using DevExpress.Snap.Core.API;
using DevExpress.Snap.Core.Native;
namespace DevExpress.Snap.Core.Export {
	public class PdfDocumentExporter : IExporter<DocumentFormat, bool> {
		public FileDialogFilter Filter { get { return filter; } }
		public DocumentFormat Format { get { return SnapDocumentFormat.Pdf; } }
		#region IExporter implementation
		public bool SaveDocument(IDocumentModel documentModel, Stream stream, IExporterOptions options) {
			// Any model that is not a SnapDocumentModel throws InvalidCastException here.
			SnapDocumentModel snapModel = (SnapDocumentModel)documentModel;
			snapModel.RaiseBeforeExport(Format, options);
			PdfExporter exporter = new PdfExporter(snapModel);
			exporter.Export(stream);
			// True is returned whenever Export returns.
			return true;
		}
		public IExporterOptions SetupSaving() {
			return new PdfDocumentExporterOptions();
		}
		#endregion
		#region Static members
		/// <summary>
		/// Built once when the type initializes, so the localized caption is read only then.
		/// </summary>
		internal static readonly FileDialogFilter filter = new FileDialogFilter(XtraRichEditLocalizer.GetString(XtraRichEditStringId.FileDialogPdfFiles), "pdf");
		#endregion
	}
}
