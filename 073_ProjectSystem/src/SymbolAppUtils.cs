/*
 * Static helpers for symbol documents in the symbol editor's database. They unlink a node from its
 * parent folder, fetch or delete a symbol document, and map a numeric symbol type to a part type
 * name. Each network call builds a NetMessage for the configured user and sends it through
 * MessageSender, and a missing or failed reply gives false.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataPkg;
using NetDataAccess;

namespace ProjectSystem
{
    class SymbolAppUtils
    {
        /// <summary>
        /// Loads the folder manager document with id "SymbolFolderMgrId" and removes id from the
        /// parent folder's ChildNodeIds. It then saves the whole manager back. A parent folder that
        /// cannot be found counts as success, with nothing sent.
        /// </summary>
        public static bool RemoveFromFolder(ISymbolNode sn, string id)
        {
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            EntityManager fm = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.Manager, "SymbolFolderMgrId");
            var parentNode = fm.Find<DesignFolderNode>(sn.ParentId);
            if (parentNode != null)
            {

                parentNode.ChildNodeIds.Remove(id);
                msg.Queries.Add(NetQueryCreator.Save(dbName, CollectionNames.Manager, fm, false));
                MessageSender sender = new MessageSender(msg);
                NetMessage result = sender.Send(true);
                // Either no reply or a negative Handshake counts as a failed save.
                if (result == null || result.Handshake < 0) return false;
            }
            return true;
        }

        /// <summary>
        /// symbolCatg is not used; the lookup is by id alone in the SymbolDocument collection.
        /// </summary>
        public static ISymbolNode FindSymbolNode(string symbolCatg, string id)
        {
            return NetObjGetter.FindDocument<SymbolDocument>(DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString()), CollectionNames.SymbolDocument, id);
        }

        public static bool DeleteSymbolNode(string symbolCatg, string id)
        {
            NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User);
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, Apps.SymbolEditor.ToString());
            // Only "Connector" and "Default", compared exactly and case-sensitively, add a delete
            // query. Any other category sends a message with no queries, and the result still
            // comes from ProperMsg.
            if (symbolCatg.Equals("Connector"))
            {
                NetObjAdder.AddDeleteDoc(msg, dbName, CollectionNames.SymbolDocument, id);
            }
            if (symbolCatg.Equals("Default"))
            {
                NetObjAdder.AddDeleteDoc(msg, dbName, CollectionNames.SymbolDocument, id);
            }

            MessageSender sender = new MessageSender(msg);
            NetMessage result = sender.Send(true);

            if (!NetObjBool.ProperMsg(result)) return false;
            else return true;
        }

        /// <summary>
        /// Each listed code maps to one name; for example, 302 gives "Bracket". Any other value,
        /// such as 305 or 0, gives null.
        /// </summary>
        public static string ConvertSymbolToPartType(int symbolType)
        {
            if (symbolType == 100) return "Device";
            else if (symbolType == 200) return "Housing";
            else if (symbolType == 300) return "Clip";
            else if (symbolType == 303) return "Bulb";
            else if (symbolType == 302) return "Bracket";
            else if (symbolType == 301) return "Retainer";
            else if (symbolType == 304) return "Label";
            else if (symbolType == 500) return "Terminal";
            else if (symbolType == 400) return "Tube";
            else if (symbolType == 600) return "Tape";
            else if (symbolType == 700) return "Jig";
            else if (symbolType == 800) return "Joint";
            else if (symbolType == 900) return "Exterior";
            else if (symbolType == 1000) return "ETC";
            else return null;
        }
    }
}
