/*
 * Loads one stored harness design by id from MongoDB repositories and binds it to a CAD control.
 * Create first calls UpdateUser to check whether another user has the design open; if so it
 * returns null and leaves that user's label in UsedDesignUserName, otherwise it records the design
 * as opened by the current user. It then reads the document with its topology, part assignment and
 * connectivity containers, the design record and the saved geometry. The design is deserialized
 * from JSON through a type-checking binder, and the figure container from JSON or zipped
 * MessagePack. Layers are reordered, images loaded and the control reset before part-assignment
 * item containers are registered.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;

using Newtonsoft.Json;
// using Lemonade.CadSytemInterface.Algorithm; (no file declares this namespace)
using MongoRepository;
using DevExpress.XtraEditors;

using WiringSystem.Presentor;
using WiringSystem.Presentor.Controller;
using WiringSystem.Presentor.IO;
using WiringSystem.Presentor.Management;
using WiringSystem.Presentor.Management.UserAuthMgr;

using Lemonade;
using ZenbeNex;
using ZenbeNex.Helper;
using ZenbeNex.Controller;
using Newtonsoft.Json.Serialization;
using System.IO;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Factory for one design id and one CAD control. Create builds the IHarnessDesign and also
    /// changes the state of the control it was given.
    /// </summary>
    public class DesignLoader : Lemonade.ICreator<IHarnessDesign>
    {
        private readonly string m_designId;
        private readonly CadControl m_cadControl;
        /// <summary>
        /// Optional. When null, UpdateUser returns at once, so no other-user check or open-design
        /// bookkeeping happens.
        /// </summary>
        private UserMgr_M m_UserInfo = null;

        /// <summary>
        /// Holds "[team]name" of another user who has this design open. UpdateUser only ever sets
        /// it and never clears it, so once it is set, every later Create on this instance returns
        /// null.
        /// </summary>
        public string UsedDesignUserName { get; set; }
         
        public DesignLoader(CadControl cadControl, string designId, UserMgr_M UserInfo = null)
        {
            if (string.IsNullOrEmpty(designId)) throw new ArgumentNullException("designId", "designId must be not to null or empty.");
            if (cadControl == null) throw new ArgumentNullException("cadControl", "CAD Control must be exist...");

            var segmentConstaintActor = new SegmentConstaintActor(cadControl.SelectionService);

            m_cadControl = cadControl;
            m_designId = designId;
            m_UserInfo = UserInfo;
            // Uses PinNumber as both key and value. The ContainsKey guard keeps a second loader on
            // the same control from throwing on a duplicate key. Create removes this entry again
            // for FBD designs.
            if (!m_cadControl.SelectionService.ExceptClipSelections.ContainsKey((int)HarnessFigureCategory.PinNumber))
                m_cadControl.SelectionService.ExceptClipSelections.Add((int)HarnessFigureCategory.PinNumber, (int)HarnessFigureCategory.PinNumber);
        }

        public IHarnessDesign Create()
        {
            // Must run before the check below, because it is what fills UsedDesignUserName.
            UpdateUser();

            // A null result means the design is held by another user. The caller reads
            // UsedDesignUserName for the name.
            if (!string.IsNullOrEmpty(UsedDesignUserName))
                return null;

            string serverAddress = HarnessAppSettings.ServerAddress;

            // Each part is a separate collection keyed by the same design id on the server
            // address. The Design record further down comes from the project address instead.
            var harnessDocumentDb = new MongoRepository<HarnessDocument>(serverAddress);
            var harnessDocument = harnessDocumentDb.GetById(m_designId);
            if (harnessDocument == null) throw new DocumentNotFoundException(m_designId, "");

            var topologyContainerDb = new MongoRepository<TopologyContainer>(serverAddress);
            var topologyContainer = topologyContainerDb.GetById(m_designId);
            // Debug.Assert is active only in debug builds. In release builds a missing container
            // is assigned below as null without an error.
            Debug.Assert(topologyContainer != null);

            var partAssignmentContainerDb = new MongoRepository<PartAssignmentContainer>(serverAddress);
            var partAssignmentContainer = partAssignmentContainerDb.GetById(m_designId);
            Debug.Assert(partAssignmentContainer != null);

            var connectivityContainerDb = new MongoRepository<ConnectivityContainer>(serverAddress);
            var connectivityContainer = connectivityContainerDb.GetById(m_designId);
            Debug.Assert(connectivityContainer != null);

            harnessDocument.Topologies = topologyContainer;
            harnessDocument.PartAssignments = partAssignmentContainer;
            harnessDocument.Connectivities = connectivityContainer;

            var projectAddress = HarnessAppSettings.ProjectAddress;
            var designDb = new MongoRepository<Design>(projectAddress);
            var design = designDb.GetById(m_designId);
            if (design == null) throw new Exception("Design not founded...");

            // For FBD designs the PinNumber exclusion added in the constructor is removed, so pin
            // number figures take part in clip selection again.
            if (design.Category.Equals("FBD"))
            {
                if (m_cadControl.SelectionService.ExceptClipSelections.ContainsKey((int)HarnessFigureCategory.PinNumber))
                    m_cadControl.SelectionService.ExceptClipSelections.Remove((int)HarnessFigureCategory.PinNumber);
            }

            var saveDataDb = new MongoRepository<SaveData>(serverAddress);
            var saveData = saveDataDb.GetById(m_designId);
            if (saveData == null) throw new Exception("Geometry data not exist...");
            // Index 0 holds design content and index 1 holds geometry. Each needs either its text
            // or at least two blob entries. For example, empty text with a single blob throws
            // here.
            if (string.IsNullOrEmpty(saveData.SerializeContents[0]) && saveData.BlobContents.Count < 2) throw new Exception("Hasen't serialized harness design content...");
            if (string.IsNullOrEmpty(saveData.SerializeContents[1]) && saveData.BlobContents.Count < 2) throw new Exception("Hasen't serialized harness geometry content...");

            // Harness Desinging type setting
            IHarnessDesign harnessDesign = GetDeserializeHarnessDesign(saveData.SerializeContents[0]);
            // Values from the Design record and the app settings overwrite what came from the
            // serialized content. The 12.5 grid step is later copied to the control's move offset
            // by ResetCadControlWithDesign.
            harnessDesign.Id = m_designId;
            harnessDesign.Category = design.Category;
            harnessDesign.ParentRevisionId = design.ParentRevisionId;
            harnessDesign.Presentor = m_cadControl; ;
            harnessDesign.Document = harnessDocument;
            harnessDesign.Document.Codes = HarnessAppSettings.CodeDB;
            harnessDesign.Document.Parts = HarnessAppSettings.PartDB;
            harnessDesign.SheetInformation.Creator = design.SheetInformation.Creator;
            harnessDesign.SheetInformation.GridStepX = 12.5;
            harnessDesign.SheetInformation.GridStepY = 12.5;
            harnessDesign.SheetInformation.UpdateInfo = design.SheetInformation.UpdateInfo;

            // CAD world type and figures
            IFigureContainer figureContainer = null;
            // An empty Tag selects the zipped-JSON blob reader and any non-empty Tag selects
            // zipped MessagePack. Both readers use the text at index 1 first when it is present.
            if (string.IsNullOrEmpty(saveData.Tag))
                figureContainer = GetDszFcByJson(saveData, 1);
            else
                figureContainer = GetDszFcByMsgPack(saveData, 1);

            // The blob readers return null after already showing an error box. This also catches a
            // null result from text deserialization.
            if (figureContainer == null) throw new Exception("Fail to deserialized harness geometry content...");
            // The container is built and its layers and images are set up before
            // ResetCadControlWithDesign assigns it to the control.
            BasicFigureContainer bfc = CreateFigureContainer(figureContainer);

            // CAD layers setting
            FigureLoaderHelper.InitLayers(m_cadControl, bfc);

            // CAD images setting
            LoadImages(bfc);

            // CAD control setting
            ResetCadControlWithDesign(harnessDesign, bfc);

            // PartAssignments is the container loaded above. The as-cast skips registration if it
            // is some other IPartAssignment implementation.
            PartAssignmentContainer pac = harnessDesign.Document.PartAssignments as PartAssignmentContainer;
            
            if (pac != null)
            {
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.ForceObjStd);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.PinNumber);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.PinAlign);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.ConnectorMash);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.SeriesRow);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.Driver);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.PinNo);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.BraidSleeve);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.OmRallsenker);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.OmTeipu);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.InsuEndChk);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.Plastic);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.PhysicalProperty);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.JuncFF);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.JuncBF);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.JuncPF);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.JuncSpecial);
                pac.ContainerProxy.AddItemItemContainer((int)HarnessItemContainer.JuncChem);
            }
            return harnessDesign;
        }

        /// <summary>
        /// Queries every user record and collects "[team]name" labels of users with a different
        /// UserId whose open list contains this design. If there are none, the id is added to the
        /// current user's list and saved, but only when that list exists and lacks the id.
        /// Otherwise the first label is stored in UsedDesignUserName. Example: if users 1 and 2
        /// both have the design open and the current user is 1, the list is ["[T]user2"].
        /// </summary>
        private void UpdateUser()
        {
            if (m_UserInfo == null)
                return;

            List<string> Using_User_List = HarnessAppSettings.UserAuthManagerDB.Items<UserMgr_M>().Where<UserMgr_M>(um => um.OpenDesignIdList.Count > 0
                    && um.OpenDesignIdList.Contains(m_designId) && m_UserInfo.UserId != um.UserId).Select(um => (new { UsedDesignUser = "[" + um.UserTeam + "]" + um.UserNm }).UsedDesignUser).ToList();

            if (Using_User_List.Count == 0)
            {
                if (m_UserInfo.OpenDesignIdList != null && !m_UserInfo.OpenDesignIdList.Contains(m_designId))
                {
                    m_UserInfo.OpenDesignIdList.Add(m_designId);
                    HarnessAppSettings.UserAuthManagerDB.Update<UserMgr_M>(m_UserInfo);
                }
            }
            else
            {
                // Skipped when another account has the same team and name as the current user, so
                // a person is not blocked by their own second account.
                if (!String.IsNullOrEmpty(Using_User_List.First()) && !Using_User_List.Contains("[" + m_UserInfo.UserTeam + "]" + m_UserInfo.UserNm))
                {
                    UsedDesignUserName = Using_User_List.First();
                }
            }
  
        }

        /// <summary>
        /// Plain text at idx is deserialized as JSON, and its error message is not shown. Otherwise
        /// the blob at idx is read as zipped JSON with a 20 KB buffer, and any message is shown in
        /// a box before null is returned.
        /// </summary>
        private IFigureContainer GetDszFcByJson(SaveData saveData, int idx)
        {
            string msg = "";
            if (!string.IsNullOrEmpty(saveData.SerializeContents[idx]))
            {
                string s = saveData.SerializeContents[idx];
                return StreamHelper.DszJson<IFigureContainer>(ref s, out msg);
            }
            else
            {
                var blobs = saveData.BlobContents[idx];
                int bufferSize = 20480;
                var buffer = new byte[bufferSize];

                var fc = StreamHelper.DszZippedJson<IFigureContainer>(ref blobs, ref buffer, bufferSize, out msg);

                if (!string.IsNullOrEmpty(msg))
                {
                    XtraMessageBox.Show("MSG : " + msg, "ERROR : 도면 로드 실패(Deserialize Geometry)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                return fc;

            }
        }

        /// <summary>
        /// Text handling is the same as GetDszFcByJson. Blobs are read as zipped MessagePack into a
        /// BasicFigureContainer, using the geometry serializer from Szr.GetGeomContainerSzr.
        /// </summary>
        private IFigureContainer GetDszFcByMsgPack(SaveData saveData, int idx)
        {
            string msg = "";
            if (!string.IsNullOrEmpty(saveData.SerializeContents[idx]))
            {
                string s = saveData.SerializeContents[idx];
                return StreamHelper.DszJson<IFigureContainer>(ref s, out msg);
            }
            else
            {
                var blobs = saveData.BlobContents[idx];
                var szr = WiringSystem.Presentor.IO.Szr.GetGeomContainerSzr();
                int bufferSize = 20 * 1024;
                var buffer = new byte[bufferSize];

                var fc = StreamHelper.DszZippedMsgPack<BasicFigureContainer>(ref blobs, ref buffer, bufferSize, szr,out msg);
                // Drops the reference to the 20 KB buffer before the message check.
                buffer = null;

                if (!string.IsNullOrEmpty(msg))
                {
                    XtraMessageBox.Show("MSG : " + msg, "ERROR : 도면 로드 실패(Deserialize Geometry)", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return null;
                }
                return fc;

            }
        }

        /// <summary>
        /// With TypeNameHandling.Objects, $type names in the JSON choose the concrete classes. Each
        /// resolved type must pass DesignTypeBinder or deserialization throws.
        /// </summary>
        private IHarnessDesign GetDeserializeHarnessDesign(string serializeContent)
        {
            IHarnessDesign harnessDesign = Newtonsoft.Json.JsonConvert.DeserializeObject<IHarnessDesign>(serializeContent, new Newtonsoft.Json.JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Objects, Binder = new DesignTypeBinder() });
            return harnessDesign;
        }

        /// <summary>
        /// Resolves the type with the default binder, then throws JsonSerializationException unless
        /// IsAllowed accepts it.
        /// </summary>
        internal sealed class DesignTypeBinder : DefaultSerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = base.BindToType(assemblyName, typeName);
                if (!IsAllowed(type))
                    throw new JsonSerializationException("Type not allowed in design content: " + typeName);
                return type;
            }

            /// <summary>
            /// Types are checked recursively. An array is checked by its element type, and a closed
            /// generic needs every argument allowed and is then checked by its definition. Value
            /// types and string pass, and other types pass only by namespace. Example:
            /// List&lt;string&gt; passes, while Dictionary&lt;string, System.IO.FileInfo&gt; fails
            /// on FileInfo. An unresolved type (null) is rejected.
            /// </summary>
            private static bool IsAllowed(Type t)
            {
                if (t == null) return false;
                if (t.IsArray) return IsAllowed(t.GetElementType());
                if (t.IsGenericType && !t.IsGenericTypeDefinition)
                {
                    foreach (Type arg in t.GetGenericArguments())
                        if (!IsAllowed(arg)) return false;
                    t = t.GetGenericTypeDefinition();
                }
                if (t.IsValueType || t == typeof(string)) return true;
                string ns = t.Namespace ?? "";
                return ns == "System.Collections.Generic" || ns == "System.Collections.ObjectModel"
                    || ns.StartsWith("WiringSystem") || ns.StartsWith("Lemonade") || ns.StartsWith("ZenbeNex");
            }
        }
        
       

        /// <summary>
        /// SwapLayer reorders fc.Layers in place before AppHelper.SwapLayer reads them. SaveFigures
        /// is a new list holding the same figure objects as DefaultFigures.
        /// </summary>
        private BasicFigureContainer CreateFigureContainer(IFigureContainer fc)
        {
            SwapLayer(fc);
            IList<ILayer> layers = AppHelper.SwapLayer(fc, m_cadControl);

            var bfc = new BasicFigureContainer(m_cadControl)
            {
                SaveFigures = new List<IFigure>(fc.DefaultFigures),
                Layers = layers,
            };

            return bfc;
        }

        /// <summary>
        /// Finds the Node and Others layers by name, and the loop stops once both are found. They
        /// exchange positions only when Node comes first. Example: Node at 0 and Others at 3 become
        /// Others at 0 and Node at 3. If either is missing, or Others is already earlier, the order
        /// is unchanged.
        /// </summary>
        private void SwapLayer(IFigureContainer fc)
        {
            ILayer nodeLayer = null;
            ILayer otherLayer = null;
            int nodeLayerIndex = -1;
            int otherLayerInex = -1;

            string nodeLayerName = HarnessLayerType.Node.ToString();
            string othersLayerName = HarnessLayerType.Others.ToString();

            var layerCnt = fc.Layers.Count;

            for (int i = 0; i < layerCnt; i++)
            {
                var layName = fc.Layers[i].Name;
                var lay = fc.Layers[i];

                if (layName.Equals(nodeLayerName))
                {
                    nodeLayerIndex = i;
                    nodeLayer = lay;
                }
                else if (layName.Equals(othersLayerName))
                {
                    otherLayerInex = i;
                    otherLayer = lay;
                }

                if (nodeLayerIndex >= 0 && otherLayerInex >= 0)
                    break;
            }

            if (nodeLayerIndex >= 0 && otherLayerInex >= 0)
            {
                if (nodeLayerIndex < otherLayerInex)
                {
                    fc.Layers[nodeLayerIndex] = otherLayer;
                    fc.Layers[otherLayerInex] = nodeLayer;
                }
            }
        }

        /// <summary>
        /// The ghost-grip map is created fresh and passed with the control's existing map to
        /// DictionaryUtil.Copy. The container must be assigned before ActionManager is set, because
        /// the action manager is set through m_cadControl.FigureContainer. The control's Name
        /// becomes the design id.
        /// </summary>
        private void ResetCadControlWithDesign(IHarnessDesign design, BasicFigureContainer bfc)
        {
            var mapCreator = new HarnessFigureToGhostGripDrawerMapCreator();
            var mapGhostGrip = mapCreator.Create();

            var earsToGhost = m_cadControl.SelectionService.FigureCategoryToGhostGripDrawerMap;
            DictionaryUtil.Copy(mapGhostGrip, earsToGhost);

            m_cadControl.SelectionService.FigureControllerFactory = new HarnessControllerFactory(design);
            m_cadControl.FigureContainer = bfc;
            m_cadControl.FigureContainer.ActionManager = design.ActionManager;
            
            m_cadControl.SelectionService.FigureMoveOffset.GridX = design.SheetInformation.GridStepX;
            m_cadControl.SelectionService.FigureMoveOffset.GridY = design.SheetInformation.GridStepY;


            m_cadControl.Name = design.Id;
        }

        /// <summary>
        /// The image loader works on the figure container, which the control does not yet hold at
        /// this point in Create.
        /// </summary>
        private void LoadImages(BasicFigureContainer bfc)
        {
            ImageLoader loader = new ImageLoader(bfc);
            loader.Load();
        }
    }
}
