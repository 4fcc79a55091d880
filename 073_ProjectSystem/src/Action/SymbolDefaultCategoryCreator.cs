/*
 * Makes sure the symbol editor has a category tree. Do looks up the tree document with id
 * "SymbolTree" in the symbol editor's tree-structure collection. If the lookup returns null,
 * CreateDefaultCVTS builds a tree with three top-level categories and sends it to the server in a
 * single message.
 */
using MongoDB.Bson;
using System;
using CircuitDesignPackage.Document;
using CircuitDesignPresentor.Network;
using NetDataPkg;
// using NetDataPkg.Params; (no file declares this namespace)
using CommPackage;
using AccessConfigService;
using CircuitDesignPackage.Misc;

namespace ProjectSystem.Action
{
    public class SymbolDefaultCategoryCreator : IProjectAction
    {
        CircuitDesignPackage.Document.IApp _app;

        public SymbolDefaultCategoryCreator(IApp app)
        {
            _app = app;
        }

        /// <summary>
        /// Returns true whether the tree already existed or was just created.
        /// </summary>
        public bool Do()
        {
            var tree = CircuitDesignPresentor.Network.NetObjGetter.FindDocument<CVTreeStructure>(DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.CVTreeStructure, "SymbolTree");
            if (tree == null)
            {
                CreateDefaultCVTS();
            }

            return true;
        }

        private void CreateDefaultCVTS()
        {
            var messageToServer = new NetDataAccess.NetMessage(
                AccessConfiguration.User);      // Active User
            // Built the same way as the database name in Do, so a later lookup searches the
            // database this write targets.
            string dbName = DatabaseNames.GetName(AccessConfiguration.Domain, Apps.SymbolEditor.ToString()); // App Name

            CVTreeStructure structure = new CVTreeStructure();
            // This is the key Do searches for, so once the tree is stored, later runs find it and
            // skip creation.
            structure.Id = "SymbolTree";

            CVTreeNode connectorTemplate = CreateDefaultNode("Connector");
            CVTreeNode compoundTemplate = CreateDefaultNode("Template");
            CVTreeNode etcTemplate = CreateDefaultNode("Etc");

            // Nodes are keyed by their generated ids, so the three keys are distinct.
            structure.Nodes.Add(connectorTemplate.Id, connectorTemplate);
            structure.Nodes.Add(compoundTemplate.Id, compoundTemplate);
            structure.Nodes.Add(etcTemplate.Id, etcTemplate);

            var query = CircuitDesignPresentor.Network.NetQueryCreator.Create(dbName, CollectionNames.CVTreeStructure, structure, false);

            messageToServer.Queries.Add(query);

            MessageSender messageSender = new MessageSender(messageToServer);
            NetDataAccess.NetMessage messageFromServer = messageSender.Send(true);
        }

        private CVTreeNode CreateDefaultNode(string name)
        {
            CVTreeNode node = new CVTreeNode();
            node.Id = ObjectId.GenerateNewId().ToString();
            node.Name = name;
            // Level 0 with an empty parent id makes each category a root node.
            node.Level = 0;
            node.ParentId = "";

            return node;
        }
    }
}
