/*
 * Declares two private, parameterless, void delegate types nested in PackageEditor, so its methods
 * of that shape can be passed or invoked as delegates.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using CircuitDesignPackage.Util;

namespace Gui.Editor {
    /// <summary>
    /// 기본 에디터
    /// </summary>
    public partial class PackageEditor : XtraUserControl {       
        #region Symbol

        private delegate void SymbolTreeMainAdderDelegate();
        private delegate void Func();

        #endregion
    }
}
