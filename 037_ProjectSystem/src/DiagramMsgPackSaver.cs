/*
 * Saves a design by sending an NMCUpdateDrawing message built from the app, the design and the id
 * of the project the app has open. Save returns the success flag that NetObjUtil.Send reports.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;

namespace ProjectSystem
{
    public class DiagramMsgPackSaver
    {
        private readonly IApp _app;
        private readonly ICircuitDesign _diagram;
        private readonly string _appId; //アプリが開いているプロジェクトのID

        public DiagramMsgPackSaver(IApp app, ICircuitDesign diagram, string appId)
        {
            _app = app;
            _diagram = diagram;
            _appId = appId;
        }

        public bool Save(bool skipMessage)
        {
            //ダイアログ上の設計名と、ファイル保存時のデータベースの設計名、
            //異なる場合があるので、NetObjGetter.SetDrawing()を使用しない。
            
            NMCUpdateDrawing msg = new NMCUpdateDrawing(_app, _diagram, _appId);

            bool b = false;
            // The outcome arrives through the out argument, and that flag is what Save returns.
            NetObjUtil.Send(msg, true, out b);

            return b;
        }

    }
}
