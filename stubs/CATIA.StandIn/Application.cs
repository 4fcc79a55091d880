// Stand-in for a running CATIA V5 session (not CATIA): the application object, its documents, a
// document's selection and references. Each object holds what was put in it and answers the
// automation calls from that; nothing is computed that the objects do not hold.
//
// How the program reaches it: CATIA registers its application object as "CATIA.Application" when it
// starts, and the program reads it with Marshal.GetActiveObject. Windows keeps such objects in its
// running object table; Mono has no such table (its Marshal.GetActiveObject is not implemented), so
// the program's lookup (CatiaRoutingV5.RunningObjects) reads a runtime without it from the
// application domain's data under the same name. Creating this Application is "starting CATIA": it
// registers itself there; Quit ends the session.
namespace CATIA.StandIn
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using INFITF;

    /// <summary>An automation object: a name and the object that holds it.</summary>
    public class CatiaObject : AnyObject
    {
        public string Name { get; set; }

        public CATBaseDispatch Parent { get; set; }

        string AnyObject.get_Name() => Name;
    }

    /// <summary>An automation collection of the objects added to it (1-based for Item calls).</summary>
    public class CatiaCollection<T> : Collection where T : class
    {
        protected readonly List<T> Items = new List<T>();

        public CatiaCollection(CATBaseDispatch parent) { Parent = parent; }

        public int Count => Items.Count;

        public CATBaseDispatch Parent { get; }

        public IEnumerator GetEnumerator() => Items.GetEnumerator();

        /// <summary>Adds an object; an automation object gets this collection as its parent.</summary>
        public TItem Add<TItem>(TItem item) where TItem : T
        {
            if (item is CatiaObject o && o.Parent == null) o.Parent = this;
            Items.Add(item);
            return item;
        }
    }

    /// <summary>The CATIA application: its open documents, the last opened one active.</summary>
    public class Application : CatiaObject, INFITF.Application
    {
        public const string ProgId = "CATIA.Application";

        public Application()
        {
            Name = "CATIA V5";
            Documents = new Documents(this);
            AppDomain.CurrentDomain.SetData(ProgId, this);
        }

        public Documents Documents { get; }

        INFITF.Documents INFITF.Application.Documents => Documents;

        public Document ActiveDocument { get; internal set; }

        INFITF.Document INFITF.Application.ActiveDocument => ActiveDocument;

        /// <summary>Ends the session: the program no longer finds it.</summary>
        public void Quit()
        {
            if (AppDomain.CurrentDomain.GetData(ProgId) == this) AppDomain.CurrentDomain.SetData(ProgId, null);
        }
    }

    /// <summary>The open documents; opening one makes it the active document.</summary>
    public class Documents : CatiaCollection<Document>, INFITF.Documents
    {
        public Documents(Application app) : base(app) { }

        public TDoc Open<TDoc>(TDoc doc) where TDoc : Document
        {
            Add(doc);
            ((Application)Parent).ActiveDocument = doc;
            return doc;
        }
    }

    /// <summary>A document: its file, its selection and its workbenches.</summary>
    public abstract class Document : CatiaObject, INFITF.Document
    {
        protected Document(string fullName)
        {
            FullName = fullName;
            Name = System.IO.Path.GetFileName(fullName);
            Selection = new Selection { Parent = this };
        }

        public string FullName { get; }

        public Selection Selection { get; }

        INFITF.Selection INFITF.Document.Selection => Selection;

        /// <summary>The measuring workbench ("SPAWorkbench"); CATIA fails any other name it does not have.</summary>
        public Workbench GetWorkbench(string iWorkbenchName)
        {
            if (iWorkbenchName == "SPAWorkbench") return new SPAWorkbench { Name = iWorkbenchName, Parent = this };
            throw new System.Runtime.InteropServices.COMException("No workbench " + iWorkbenchName);
        }
    }

    /// <summary>The objects selected in a document.</summary>
    public class Selection : CatiaObject, INFITF.Selection
    {
        private readonly List<AnyObject> _selected = new List<AnyObject>();

        public void Clear() => _selected.Clear();

        public void Add(AnyObject iObject) => _selected.Add(iObject);

        public VisPropertySet VisProperties => new SelectionShow(_selected) { Parent = this };

        private sealed class SelectionShow : CatiaObject, VisPropertySet
        {
            private readonly List<AnyObject> _objects;

            public SelectionShow(List<AnyObject> objects) { _objects = new List<AnyObject>(objects); }

            /// <summary>Shown when every selected object is shown.</summary>
            public void GetShow(out CatVisPropertyShow oShow)
            {
                oShow = _objects.Exists(o => o is Product p && p.Hidden) ? CatVisPropertyShow.catVisPropertyNoShowAttr : CatVisPropertyShow.catVisPropertyShowAttr;
            }
        }
    }

    /// <summary>A reference to an object of a part (the object it points at is Target).</summary>
    public class Reference : CatiaObject, INFITF.Reference
    {
        public AnyObject Target { get; set; }

        public string DisplayName { get; set; }
    }
}
