using System;

// using Lemonade.Graphics.CadObjects; (no file declares this namespace)

using NetDataPkg;
using CommPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.SYMDocument;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Document.CadDocument;
using CircuitDesignPackage.Setting;
using CircuitDesignPackage.Setting.Serialize;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.TreeData;

using CircuitDesignPresentor.Gui;
using CircuitDesignPresentor.Network;
using CircuitDesignPresentor.Export;
using CircuitDesignPresentor.ControlServ;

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
        void PrintMessage(bool ok);
    }
}
