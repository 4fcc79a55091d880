using CircuitDesignPackage.Entity;
using System.Windows.Forms;
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Data;
// using Lemonade.Drawing; (no file declares this namespace)

using NLog;

namespace CircuitDesignPackage.Document {
    /// <summary>
    /// Object tree for one design that refreshes itself for the given apps.
    /// </summary>
    public interface IDesignTree : IObjectTree {
        void Refresh(CommPackage.Apps apps);
    }
}
