using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using AccessConfigService;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPackage.Setting;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg;
using Xunit;
using ZenbeNex;
using ZenbeNex.Command;
using ZenbeNex.Controller;
using ZenbeNex.View;

namespace CADvizor.Tests.Network
{
    // The project and diagram jobs at the network level: the program's own message
    // classes (NMC*, NetObjGetter, NetObjUtil) against the server stand-in, in the logic module the
    // open-project action sets. What one step writes, the next step reads back from the same place.
    // Each test logs in as kim and leaves the session as a program start finds it. The records'
    // packer loads the entity types from CircuitDesignPackage.dll beside the running exe (here the
    // test runner's), as the program finds it beside its own.
    [Collection(ServerStandIn.Collection)]
    public class ProjectDataFlowJobTests : IDisposable
    {
        private readonly Form _main;
        private readonly string _db;
        private readonly string _packageCopy;

        public ProjectDataFlowJobTests(ServerStandIn servers)
        {
            string package = Path.Combine(Application.StartupPath, "CircuitDesignPackage.dll");
            if (!File.Exists(package)) File.Copy(typeof(ProjectDB).Assembly.Location, _packageCopy = package);
            _main = DesignProgram.DesignSession.LogInAndOpen();
            DesignProgram.DesignSession.Choose(_main.Controls.OfType<Gui.Editor.PackageEditor>().Single(), "Logic");
            _db = DatabaseNames.GetName(AccessConfiguration.Domain, AccessConfiguration.ActiveModule);
        }

        public void Dispose()
        {
            if (_packageCopy != null) File.Delete(_packageCopy);
            DesignProgram.DesignSession.End(_main, null);
            AccessConfiguration.User = null;
            AccessConfiguration.Domain = null;
        }

        // A project is created, listed as the project dialogs
        // list projects, loaded, given a folder and a diagram in it, a change of the diagram is saved
        // and seen on reload, the diagram is closed and the project deleted with all it holds.
        [Fact]
        public void ProjectIsCreatedListedLoadedEditedAndDeleted()
        {
            var project = new ProjectDB { Name = "Harness A" };
            Send(new NMCProjectCreate(project, null));
            Assert.Equal("Harness A", ListedProjects()[project.Id].Name);

            // Opening: the project's managers (NMCProjectLoad) and its diagrams, as the tree builder reads them.
            var loaded = NetObjGetter.GetProjectMem(project, project.Id);
            Assert.NotNull(loaded);
            Assert.Equal(project.FolderMgrId, loaded.FolderMgr.Id);
            Assert.Equal(project.OptionMgrId, loaded.OptionMgr.Id);
            Assert.NotNull(loaded.ObjCreationMgr);
            Assert.Empty(Diagrams(project.Id));

            // A folder, kept in the project's folder manager.
            var folder = new DesignFolderNode { Id = "folder-1", Name = "Power" };
            loaded.FolderMgr.Add(folder);
            Assert.True(NetObjUtil.SendUpdateContent(_db, CollectionNames.EntityManager, loaded.FolderMgr));

            // A new diagram in the folder, opened and locked by its creator.
            var app = new Fake<IApp>();
            var prj = new Fake<IProject>();
            prj.Values["PDB"] = project;
            prj.Values["Id"] = project.Id;
            prj.Values["ShareConnMgrFromMemory"] = new EntityManager();
            prj.Values["ShareEntityMgrFromMemory"] = new EntityManager();
            var diagram = NewDiagram("Sheet 1", prj.Object);
            Send(new NMCDiagramCreate(project, diagram, folder.Id, true, null));
            var ddb = diagram.CDocument.FromDB;
            Assert.Equal(new[] { ddb.Id }, Diagrams(project.Id).Keys);
            Assert.Equal(new[] { ddb.Id }, NetObjGetter.FindDocument<ProjectDB>(_db, CollectionNames.Project, project.Id).DesignIds.Keys);
            Assert.Equal(new[] { ddb.Id }, NetObjGetter.GetProjectMem(project, project.Id).FolderMgr.Find<DesignFolderNode>(folder.Id).ChildNodeIds);
            Assert.Equal("kim", Lock(ddb.Id).User);
            Assert.True(NetObjGetter.GetOpenDiagramList(project.Id, AccessConfiguration.ActiveModule).DiagramIDs.ContainsKey(ddb.Id));
            Assert.NotNull(NetObjGetter.GetCacheProjectManager(prj.Object).ShareConnMgr);

            // A change saved: the sheet size and a line on the drawing.
            diagram.Sheet.SizeChar = "A2";
            var line = new SegmentFigure(0, 0, 40, 0) { UniqueName = "line-1" };
            ((BasicFigureContainer)diagram.Presentor.FigureContainer).GetLayer("Wire").AddFigure(line);
            Send(new NMCDiagramSave(app.Object, diagram, new List<string>(), true, false, AccessConfiguration.ActiveModule));
            Assert.Contains("AppendHistoryTxt", app.Calls);

            Design reread;
            var mem = NetObjGetter.GetDiagramMem(ddb, false, true, out reread);
            Assert.Equal("A2", reread.Sheet.SizeChar);
            Assert.Equal(ddb.EntityMgrId, reread.EntityMgr.Id);
            var drawing = NetObjGetter.FindFigureContainerFromBinary(null, mem.PackedGeometry);
            Assert.Contains(drawing.GetLayer("Wire").Figures, f => f.UniqueName == "line-1");

            // Closing the tab takes it off the open list and releases its lock.
            Send(new NMCDiagramBeforeClose(project.Id, ddb.Id));
            Assert.Null(Lock(ddb.Id));
            Assert.Empty(NetObjGetter.GetOpenDiagramList(project.Id, AccessConfiguration.ActiveModule).DiagramIDs);

            Send(new NMCProjectDelete(project, loaded.EntityMgr, Diagrams(project.Id).Values.ToList()));
            Assert.False(ListedProjects().ContainsKey(project.Id));
            Assert.Empty(Diagrams(project.Id));
            Assert.Null(NetObjGetter.FindDocument<EntityManager>(_db, CollectionNames.EntityManager, ddb.EntityMgrId));
            Assert.Null(NetObjGetter.FindDocument<EntityManager>(_db, CollectionNames.EntityManager, project.FolderMgrId));
            Assert.Null(NetObjGetter.FindDocument<SzDoc>(_db, CollectionNames.Drawing, ddb.Id));
        }

        // The settings and user constraint saved with a new project are the ones the
        // project's readers get; an edit is read back, and deleting the project's settings leaves
        // it with the domain's default again.
        [Fact]
        public void ProjectSettingsAreReadEditedAndDeleted()
        {
            const string projectId = "settings-project";
            var app = Apps.Logic.ToString();
            var stored = new ProjectSetting { Id = "default" + app };
            stored.SheetSet.PaperSize = "A4";
            Send(new NMCSettingCreate(stored, null));

            var setting = new ProjectSetting { Id = projectId };
            setting.SheetSet.PaperSize = "A1";
            var constraint = new UserConstraint { Id = projectId };
            constraint.CanvasColorKeyPerUsers.Add("kim", "night");
            Send(new NMCSettingCreate(setting, constraint));

            bool exist;
            Assert.Equal("A1", NetObjGetter.GetProjectSetting(projectId, out exist, false, app).SheetSet.PaperSize);
            Assert.True(exist);
            Assert.Equal("night", NetObjGetter.GetUserCanvasColorKey(projectId, "kim"));

            setting.SheetSet.PaperSize = "A0";
            constraint.CanvasColorKeyPerUsers["kim"] = "day";
            Send(new NMCSettingUpdate(setting, constraint));
            Assert.Equal("A0", NetObjGetter.GetProjectSetting(projectId, out exist, false, app).SheetSet.PaperSize);
            Assert.Equal("day", NetObjGetter.GetUserCanvasColorKey(projectId, "kim"));

            Send(new NMCSettingDelete(projectId));
            Assert.Equal("A4", NetObjGetter.GetProjectSetting(projectId, out exist, false, app).SheetSet.PaperSize);
            Assert.False(exist);
            Assert.Equal(string.Empty, NetObjGetter.GetUserCanvasColorKey(projectId, "kim"));
        }

        // The project-wide lock finds the project's diagrams where they were
        // created, another user's lock keeps the project from being repaired, and releasing the
        // project's locks frees all its diagrams.
        [Fact]
        public void DiagramsOfAProjectAreLockedAndReleasedTogether()
        {
            var project = new ProjectDB { Name = "Harness L" };
            Send(new NMCProjectCreate(project, null));
            var prj = new Fake<IProject>();
            var first = NewDiagram("Sheet 1", prj.Object);
            var second = NewDiagram("Sheet 2", prj.Object);
            Send(new NMCDiagramCreate(project, first, project.Id, false, null));
            Send(new NMCDiagramCreate(project, second, project.Id, false, null));
            var module = AccessConfiguration.ActiveModule;

            List<string> locked;
            Assert.Equal(Handshakes.Success, NetObjUtil.LockAll(project.Id, module, out locked));
            Assert.Equal(new[] { first.Id, second.Id }.OrderBy(i => i), locked.OrderBy(i => i));
            Assert.Equal("kim", Lock(second.Id).User);

            Assert.Equal(Handshakes.Success, NetObjUtil.ReleaseLockAll(project.Id, null, module));
            Assert.Null(Lock(first.Id));
            Assert.Null(Lock(second.Id));

            var nm = new NetMessage("lee");
            NetObjUtil.AddLocks(nm, new List<string> { second.Id }, module);
            Assert.True(NetObjBool.ProperMsg(new MessageSender(nm).Send(true)));
            List<SzLock> others;
            Assert.False(NetObjBool.CanProjectRepair(project.Id, module, out others));
            Assert.Equal("lee", others.Single().User);
            Assert.Equal(Handshakes.Success, NetObjUtil.ReleaseLockAll(project.Id, null, module));
            Assert.True(NetObjBool.CanProjectRepair(project.Id, module, out others));
        }

        // A revision copy of a project and a project imported from an exported one
        // (as the exporter reads it and the importer writes it, under new ids) are listed and
        // load like the original: their diagram holds the original's sheet.
        [Fact]
        public void CopiedAndImportedProjectsLoadLikeTheOriginal()
        {
            var project = new ProjectDB { Name = "Harness C" };
            Send(new NMCProjectCreate(project, null));
            var diagram = NewDiagram("Sheet 1", new Fake<IProject>().Object);
            diagram.Sheet.SizeChar = "A3";
            Send(new NMCDiagramCreate(project, diagram, project.Id, false, null));

            var copy = new NMCProjectCopy(NetObjGetter.FindDocument<ProjectDB>(_db, CollectionNames.Project, project.Id), project.Id, true, null);
            Send(copy);
            Assert.Equal(diagram.Id, AssertLoadsWithSheet(copy.ReplacedProjectID, "A3").DerivedId);

            var exported = NetObjGetter.GetProjectMem(project, project.Id);
            Design design;
            var exportedDiagram = NetObjGetter.GetDiagramMem(diagram.CDocument.FromDB, false, true, out design);
            var maps = exported.ReplaceIds(false);
            exported.MetaData.Name = "Harness C imported";
            Send(new NMCProjectImporter(exported));
            exportedDiagram.ReplaceIds(maps.FirstItem, maps.SecondItem);
            Send(new NMCDiagramImporter(exportedDiagram, exported.MetaData.Id));
            Assert.Equal("Harness C imported", ListedProjects()[exported.MetaData.Id].Name);
            AssertLoadsWithSheet(exported.MetaData.Id, "A3");
        }

        // A diagram's symbol list is stored as JSON naming its types and read back into them;
        // a document naming a type that is not the program's own (here a StringBuilder) is not read.
        [Fact]
        public void StoredJsonIsReadBackOnlyIntoTheProgramsOwnTypes()
        {
            var bytes = CircuitDesignPresentor.IO.IOHelper.SzJsonAndToBytes(null, new CircuitDesignPackage.Report.ReportFigureManager(), string.Empty);
            Assert.NotNull(CircuitDesignPresentor.IO.IOHelper.DszJsonFromBytes<CircuitDesignPackage.Report.ReportFigureManager>(null, ref bytes, string.Empty));
            string other = "{\"$type\":\"System.Text.StringBuilder, mscorlib\"}";
            Assert.Null(CircuitDesignPresentor.IO.IOHelper.DszJson<object>(null, ref other, string.Empty));
        }

        /// <summary>Loads a listed project and its one diagram; answers the diagram.</summary>
        private DesignDB AssertLoadsWithSheet(string projectId, string sheetSize)
        {
            Assert.NotNull(NetObjGetter.GetProjectMem(ListedProjects()[projectId], projectId));
            var ddb = Diagrams(projectId).Values.Single();
            Design design;
            Assert.NotNull(NetObjGetter.GetDiagramMem(ddb, false, true, out design));
            Assert.Equal(sheetSize, design.Sheet.SizeChar);
            return ddb;
        }

        /// <summary>The projects as the project dialogs list them (ProjectCreator, the open dialog).</summary>
        private Dictionary<string, ProjectDB> ListedProjects()
        {
            return NetObjGetter.FindDocuments<ProjectDB>(_db, CollectionNames.Project, string.Empty, "ProjectDB");
        }

        /// <summary>A project's diagrams, as the project tree builder reads them.</summary>
        private Dictionary<string, DesignDB> Diagrams(string projectId)
        {
            return NetObjGetter.FindDocuments<DesignDB>(_db, CollectionNames.Project, projectId, "DesignDB");
        }

        private static SzLock Lock(string diagramId)
        {
            return NetObjGetter.FindDocument<SzLock>("auth", CollectionNames.SzLock, diagramId);
        }

        private static void Send(INetMessageCreator creator)
        {
            bool ok;
            NetObjUtil.Send(creator, true, out ok);
            Assert.True(ok, creator.GetType().Name + " was not stored");
        }

        /// <summary>A new diagram as the diagram creator makes one: a design on an empty drawing with a wire layer.</summary>
        internal static CircuitDesignPackage.Document.CircuitDesign NewDiagram(string name, IProject project)
        {
            var container = new BasicFigureContainer();
            container.AddLayer(new DefaultLayer(null, "Wire", true));
            var ddb = new DesignDB { Name = name };
            return new CircuitDesignPackage.Document.CircuitDesign(null, new Design(ddb), new Presentor { FigureContainer = container }) { Project = project };
        }

        private sealed class Presentor : ICadPresentor
        {
            public IView View { get { return null; } }
            public IFigureContainer FigureContainer { get; set; }
            public ISelectionService SelectionService { get; set; }
            public IController Controller { get; set; }
            public ISnapController SnapController { get; set; }
            public string Id { get; set; }
        }

        /// <summary>
        /// An object of interface T for the program's parts a test does not run (the main window,
        /// the project object): properties keep what is set on them, other calls are recorded and
        /// answer the default value.
        /// </summary>
        private sealed class Fake<T> : RealProxy where T : class
        {
            public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
            public readonly List<string> Calls = new List<string>();

            public Fake() : base(typeof(T)) { }

            public T Object { get { return (T)GetTransparentProxy(); } }

            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var method = (MethodInfo)call.MethodBase;
                object result = null;
                if (method.Name.StartsWith("set_"))
                    Values[method.Name.Substring(4)] = call.InArgs[0];
                else if (!method.Name.StartsWith("get_") || !Values.TryGetValue(method.Name.Substring(4), out result))
                {
                    Calls.Add(method.Name);
                    if (method.ReturnType.IsValueType && method.ReturnType != typeof(void))
                        result = Activator.CreateInstance(method.ReturnType);
                }
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }
    }
}
