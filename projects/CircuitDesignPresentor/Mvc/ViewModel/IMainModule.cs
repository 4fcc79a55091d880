// Written from its callers because no file of the tree holds it: MainViewModel takes the main
// module and hands it to TransitionService (as ISupportTransitions) and WorkspaceService;
// CircuitDesignMain's PnlPartMgr and ucPartdata implement it.
namespace CircuitDesignPresentor.Mvc.ViewModel
{
    /// <summary>
    /// The control that hosts the modules MainViewModel switches between: it plays the
    /// transition between two modules, and its layout is what the workspace service saves.
    /// </summary>
    public interface IMainModule : ISupportTransitions
    {
    }
}
