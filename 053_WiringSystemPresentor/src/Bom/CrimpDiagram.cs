/*
 * Opens a crimp-binding drawing for one part number in a new CAD viewer window. Create shows a
 * wait form and has CrimpDiagramBuilder build the figures from the wire list. It then loads the
 * "Template_JNT" symbol from the symbol databases and fills its placeholder texts. Figures and
 * template are hosted together in a tabbed document. Every exit path closes the wait form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using DevExpress.XtraSplashScreen;

namespace WiringSystem.Presentor.Bom
{
    using ZenbeNex;
    using Newtonsoft.Json;
    using WiringSystem.Model;
	using DevExpress.XtraEditors;

    public class CrimpDiagram
    {
        private List<WireSubRecordDX> SubList;
        private string _Project;
        private string _SItem;
        private string _PNumberRev;

        public CrimpDiagram(List<WireSubRecordDX> subList, string prj, string item,string ptnRev)
        {
            this.SubList = subList;
            _Project = prj;
            _SItem = item;
            _PNumberRev = ptnRev;

        }

        /// <summary>
        /// Only an empty figure set is reported to the user; a missing template or symbol ends the
        /// method quietly.
        /// </summary>
        public void Create()
        {
            // Closes any wait form still open, so ShowForm below does not meet an existing one.
            if (SplashScreenManager.Default != null) SplashScreenManager.CloseForm();
            SplashScreenManager.ShowForm(typeof(LoadingPanelForm), true, true);
            SplashScreenManager.Default.SetWaitFormCaption("결속도 생성");
            SplashScreenManager.Default.SetWaitFormDescription("Running...");

            var crimpBuilder = new CrimpDiagramBuilder(SubList,_PNumberRev);
            crimpBuilder.Create();

            if (crimpBuilder.AllFigures.Count == 0)
            {
                SplashScreenManager.CloseForm();
                XtraMessageBox.Show("품번 : " + _PNumberRev + "\n 결속이 없는 품번입니다. ");
                return;
            }

            var dbTemplate = HarnessAppSettings.HarnessSymbolManagerDB.Items<HarnessDesignSymbolManager>(sym => sym.Name.Equals("Template_JNT"));

            if (dbTemplate == null || dbTemplate.Count == 0) { SplashScreenManager.CloseForm(); return; }
            var symbols = HarnessAppSettings.SymbolDB.Items<HarnessSymbol>(ch => ch.Id.Equals(dbTemplate[0].SymbolId));

            if (symbols.Count == 0) { SplashScreenManager.CloseForm(); return; }

            // TypeNameHandling.Objects makes Json.NET use the type names stored in the JSON, so
            // the figures come back as their concrete types behind IFigureContainer.
            var figureContainer = JsonConvert.DeserializeObject<IFigureContainer>(symbols[0].Content, new JsonSerializerSettings { TypeNameHandling = TypeNameHandling.Objects });

            var compoundxx = new CompoundFigure(figureContainer.DefaultFigures);
            // Placeholder texts are replaced on exact match: "ModelText" gets the project,
            // "PartName" the item and "PartNumber" the part number with revision. Other texts are
            // kept.
            foreach (var figure in compoundxx.Figures.OfType<TextFigure>())
            {
                if (figure.Text.Equals("ModelText"))
                    figure.Text = _Project;
                else if (figure.Text.Equals("PartName"))
                    figure.Text = _SItem;
                else if (figure.Text.Equals("PartNumber"))
                    figure.Text = _PNumberRev;

                // Bounds are recomputed for every text figure, since its text may just have
                // changed length.
                figure.SetBoundBoxes();
            }

            var workPackage = new UC_multiDrawingShow(crimpBuilder.AllFigures, compoundxx);

            var cadWindow = new MFGCadViewer();

            var tabCont = cadWindow.tabbedView;
            // Adding the document between BeginUpdate and EndUpdate lets the tabbed view lay out
            // once.
            tabCont.BeginUpdate();
            var documentOperations = tabCont.AddDocument(workPackage);
            workPackage.Dock = System.Windows.Forms.DockStyle.Fill;
            tabCont.EndUpdate();
            documentOperations.Caption = "결속도(" + _PNumberRev +")";
            documentOperations.Tag = "CrimpDrawing";
            cadWindow.Text = "결속도(" + _PNumberRev + ")";

            // The wait form is closed just before the viewer is shown.
            SplashScreenManager.CloseForm();
           cadWindow.Show();

        }
    }
}
