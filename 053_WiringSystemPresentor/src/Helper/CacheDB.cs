/*
 * Loads the connector housings and the other parts from the application part database into two
 * dictionaries keyed by part Id, so they can be looked up without querying the database again.
 */
using System.Collections.Generic;
using WiringSystem.Model.Parts;

namespace WiringSystem.Presentor.Helper
{
    public class CacheDB
    {
        /// <summary>
        /// key = _id과 connId,Car 조합
        /// </summary>
        public Dictionary<string, ConnectorHousing> connMap { get; set; }

        public Dictionary<string, EtcPart> etcMap { get; set; }
        /// <summary>
        /// The constructor fills both maps straight away.
        /// </summary>
        public CacheDB()
        {
            DBSettings();
        }
        /// <summary>
        /// Calling this again replaces both maps with new dictionaries and reloads them.
        /// </summary>
        public void DBSettings()
        {
            connMap = new Dictionary<string, ConnectorHousing>();
            etcMap = new Dictionary<string, EtcPart>();

            var connectors = HarnessAppSettings.PartDB.Parts<ConnectorHousing>();
            // A null result from the database leaves the map empty instead of failing.
            if(connectors != null)
            {
                foreach(var item in connectors)
                {
                    // Dictionary.Add throws on a duplicate or null Id, which stops the load.
                    connMap.Add(item.Id, item);
                }
            }

            var etcParts = HarnessAppSettings.PartDB.Parts<EtcPart>();
            if(etcParts != null)
            {
                foreach(var item in etcParts)
                {
                    etcMap.Add(item.Id, item);
                }
            }
        }
    }
}
