using System;
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
// using CircuitDesignPresentor.Mvc.Interface; (no file declares this namespace)
// using CircuitDesignPresentor.Renewal; (no file declares this namespace)
using CircuitDesignPresentor.Util;
// using CircuitDesignPresentor.View; (no file declares this namespace)
// using CommPackage.Message; (no file declares this namespace)
// using CommPackage.Message.log; (no file declares this namespace)
// using CommPackage.Message.Object; (no file declares this namespace)
// using ZenbeNex.Ui; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Util;
using ZenbeNex.Kernel;
// using Lemonade.CollectionHelper.Other; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility.FileUtil; (no file declares this namespace)
// using Lemonade.Utility; (no file declares this namespace)
// using ZenbeNex.LayoutManager; (no file declares this namespace)
// using ZenbeNex.FigureMachine; (no file declares this namespace)
// using CircuitDesignPackage.Result.History; (no file declares this namespace)
using CommPackage;
using CircuitDesignPresentor.Action;
// using CircuitDesignPackage.Service; (no file declares this namespace)
using CircuitDesignPackage.Setting;
// using ZenbeNex.Fault; (no file declares this namespace)

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    /// Carries the before and after state of a rename: the old and replacement names, the matching
    /// entity packs, the figure that changed, and the tree nodes to refresh.
    /// </summary>
    internal class NameRequires : INameRequires
    {
        private EntityType _cType;
        private ObjectName _oldObjName;
        private ObjectName _repObjName;
        private EntityPack _oldEnt;
        private EntityPack _repEnt;
        private IFigure _fig;
        private object[] _otns;
        private object[] _sotns;


        public NameRequires()
        {
        }

        public EntityType CType
        {
            get { return _cType; }
            set { _cType = value; }
        }

        public ObjectName OldObjName
        {
            get { return _oldObjName; }
            set { _oldObjName = value; }
        }

        public ObjectName RepObjName
        {
            get { return _repObjName; }
            set { _repObjName = value; }
        }

        public EntityPack OldEnt
        {
            get { return _oldEnt; }
            set { _oldEnt = value; }
        }

        public EntityPack RepEnt
        {
            get { return _repEnt; }
            set { _repEnt = value; }
        }

        public IFigure ChangeFigure
        {
            get { return _fig; }
            set { _fig = value; }
        }

        public object[] ObjTreeNodes
        {
            get { return _otns; }
            set { _otns = value; }
        }

        public object[] ShareObjTreeNodes
        {
            get { return _sotns; }
            set { _sotns = value; }
        }

        /// <summary>
        /// Compares only the Name part of the two object names, so a change elsewhere in ObjectName
        /// still reads as unchanged. Both names must be set first, or this throws
        /// NullReferenceException.
        /// </summary>
        public bool NameChanged
        {
            get { if (!_oldObjName.Name.Equals(_repObjName.Name)) return true; else return false; }
        }
    }
}
