/*
 * Declares the contract for a Snap editing control: it joins the rich-edit, command-aware and
 * batch-update contracts and adds data sources, editing dialogs, theme saving and loading, and
 * events for conversion and custom SQL validation.
 */
using System;
using DevExpress.Snap.Core.API;
using DevExpress.Snap.Core.Options;
using DevExpress.Utils;
using DevExpress.Utils.Commands;
using DevExpress.XtraCharts.Native;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Model;
namespace DevExpress.Snap.Core {
	public interface ISnapControl : IRichEditControl, ICommandAwareControl<RichEditCommandId>, IBatchUpdateable {
		DataSourceInfoCollection DataSources { get; }
		/// <summary>
		/// The filter string is passed by ref, so an implementation can hand an edited filter back
		/// through the caller's own variable.
		/// </summary>
		bool ShowFilterStringEditorForm(DevExpress.Data.Browsing.Design.DesignBinding binding, ref string filterString);
		void ShowReportStructureEditorForm();
		void ShowMailMergeSortingForm();
		System.Windows.Forms.DialogResult ShowDataSourceSaveForm();
		void ShowTableCellStyleForm(TableCellStyle style);
		void ShowGroupFieldsForm(object objectToChange, IServiceProvider serviceProvider);
		System.Windows.Forms.DialogResult ShowChartWizard(IChartContainer chartContainer);
		/// <summary>
		/// This returns void, so any outcome reaches the caller through the callback, which
		/// receives the given data object.
		/// </summary>
		void ShowMailMergeExportOptionsForm(SnapMailMergeExportOptions properties, ShowMailMergeExportOptionsFormCallback callback, object data);
		void AddNewDataSource();
		void SaveTheme();
		void LoadTheme();
		event BeforeConversionEventHandler BeforeConversion;
		event EventHandler<ValidateSqlEventArgs> ValidateCustomSql;
	}
}
