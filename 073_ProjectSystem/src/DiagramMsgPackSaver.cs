/*
 * Saves a circuit design by wrapping it with the app and app id in an NMCUpdateDrawing message and
 * sending it through NetObjUtil, returning the result flag the send reports.
 */
namespace ProjectSystem
{
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;


public class DiagramMsgPackSaver
{
    private readonly IApp _app;
    private readonly ICircuitDesign _diagram;
    private readonly string _appId;
    public DiagramMsgPackSaver(IApp app, ICircuitDesign diagram,string appId)
    {
        _app = app;
        _diagram = diagram;
        _appId = appId;
    }
    public bool Save(bool skipMessage)
    {
        NMCUpdateDrawing tc = new NMCUpdateDrawing(_app, _diagram, _appId);
        bool returnResult = false;
        NetObjUtil.Send(tc, true,out returnResult);
        return returnResult;
    }
}
}
