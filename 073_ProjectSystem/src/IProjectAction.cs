using System;

// using Lemonade.Graphics.CadObjects; (no file declares this namespace)

using NetDataPkg;
using CommPackage;
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.SYMDocument; (no file declares this namespace)
using CircuitDesignPackage.Misc;
// using CircuitDesignPackage.Document.CadDocument; (no file declares this namespace)
using CircuitDesignPackage.Setting;
// using CircuitDesignPackage.Setting.Serialize; (no file declares this namespace)
using CircuitDesignPackage.Manager;
// using CircuitDesignPackage.TreeData; (no file declares this namespace)

using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Export; (no file declares this namespace)
// using CircuitDesignPresentor.ControlServ; (no file declares this namespace)

using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using ProjectSystem.UI;

namespace ProjectSystem
{
    /// <summary>
    /// One user-triggered project operation. Do() runs it, and PrintMessage reports the outcome.
    /// </summary>
    public interface IProjectAction
    {
        /// <summary>
        /// Do Action
        /// </summary>
        /// <returns></returns>
        bool Do();

        /// <summary>
        /// Action Fall Back
        /// </summary>
        /// <param name="ok">수행 성공EO부</param>
        /// <returns></returns>
        // void PrintMessage(bool ok); (no action of this version has it: the other copies of IProjectAction, 037 IProjectAction.Interface.cs and 073 Interfaces.cs, declare Do only, and no caller calls it through the interface)
    }
}
