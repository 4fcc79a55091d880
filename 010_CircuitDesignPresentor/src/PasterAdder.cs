using System;
using System.Linq;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Item; (no file declares this namespace)
// using CircuitDesignPackage.Util; (no file declares this namespace)
// using CircuitDesignPackage.Config; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade.Mathmatics;

using System.Windows.Forms;
using MsgPack;
// using CircuitDesignPackage.Diagram; (no file declares this namespace)

namespace CircuitDesignPresentor
{
    /// <summary>
	/// 元素－复制到编辑区，通过适配器实现剪贴板和编辑区，对应控制类
	/// </summary>
    public abstract class PasterAdder
    {
        /// <summary>
        /// Target document whose symbol manager decides whether a copied symbol is already present.
        /// </summary>
        protected readonly CopyDocument _doc;

        protected readonly ICircuitDesign _design;

        #region 初始化
        public PasterAdder(ICircuitDesign design, CopyDocument doc)
        {
            this._design = design;
            this._doc = doc;
        }
        #endregion

        /// <summary>
        /// Implemented per element type to copy one symbol connection into the drawing, recording
        /// what was pasted in pfr.
        /// </summary>
        public abstract void Add(SchmConn schm, PasterFilterResult pfr);

        /// <summary>
        /// True when the target document's symbol manager already holds the given symbol id.
        /// </summary>
        protected bool Contains(string oldSchmId)
        {
            return _doc.SchmMgr.Contains(oldSchmId);
        }

    }

}
