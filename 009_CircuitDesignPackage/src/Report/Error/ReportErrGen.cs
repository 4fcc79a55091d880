/*
 * Dumps a ReportErrResult into the application's debug text. Do walks seven error maps in a fixed
 * order: DB, device, connector, pin, wire, object and symbol. For each map it writes a bracketed
 * header, then one line per entry with that entry's Identity, its map key and its ErrMessage. An
 * empty map still produces its header line, so the output always has seven section headers.
 */
using System.Collections.Generic;
using CircuitDesignPackage.Data;
using CircuitDesignPackage.Document;
// using Lemonade.CollectionHelper; (no file declares this namespace)

namespace CircuitDesignPackage.Report.Error
{
    public class ReportErrGen
    {
        /// <summary>
        /// This is the only output sink. It must be non-null before Do is called, since every line
        /// goes through AppendDbgTxt.
        /// </summary>
        private IApp _app;

        public ReportErrGen(IApp app)
        {
            this._app = app;
        }

        public void Do(ReportErrResult rer)
        {
            _app.AppendDbgTxt("[DB]");
            foreach (KeyValuePair<string, ErrInfo> db in rer.DbErrMap)
            {
                // For the DB map the key is labelled ManagerId. The remaining maps label it SchmId
                // and label the Identity as Diagram, except symbols, which use Name.
                _app.AppendDbgTxt(" => [DB]: " + db.Value.Identity + " [ManagerId]: " + db.Key + " [Message]: " + db.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Device]");
            foreach (KeyValuePair<string, ErrInfo> device in rer.DevErrMap)
            {
                _app.AppendDbgTxt(" => [Diagram]: " + device.Value.Identity + " [SchmId]: " + device.Key + " [Message]: " + device.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Connector]");
            foreach (KeyValuePair<string, ErrInfo> plug in rer.PlugErrMap)
            {
                _app.AppendDbgTxt(" => [Diagram]: " + plug.Value.Identity + " [SchmId]: " + plug.Key + " [Message]: " + plug.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Pin]");
            foreach (KeyValuePair<string, ErrInfo> pin in rer.PinErrMap)
            {
                _app.AppendDbgTxt(" => [Diagram]: " + pin.Value.Identity + " [SchmId]: " + pin.Key + " [Message]: " + pin.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Wire]");
            foreach (KeyValuePair<string, ErrInfo> wire in rer.WireErrMap)
            {
                _app.AppendDbgTxt(" => [Diagram]: " + wire.Value.Identity + " [SchmId]: " + wire.Key + " [Message]: " + wire.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Object]");
            foreach (KeyValuePair<string, ErrInfo> obj in rer.ObjectErrMap)
            {
                _app.AppendDbgTxt(" => [Diagram]: " + obj.Value.Identity + " [SchmId]: " + obj.Key + " [Message]: " + obj.Value.ErrMessage);
            }
            _app.AppendDbgTxt("[Symbol]");
            foreach (KeyValuePair<string, ErrInfo> symbol in rer.SymbolErrMap)
            {
                _app.AppendDbgTxt(" => [Name]: " + symbol.Value.Identity + " [SchmId]: " + symbol.Key + " [Message]: " + symbol.Value.ErrMessage);
            }
        }
    }
}
