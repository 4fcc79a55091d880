/*
 * Reads a project's option manager from the network data store, exposes its entries, and sorts
 * project and design records. GetOptionList and GetOptions follow the same path. Each looks up the
 * project record and sends one download-by-id query for its OptionMgrId against the entity-manager
 * table. It then unpacks the returned MessagePack documents and keeps only the one whose id
 * matches. ProjectSort orders projects by the first integer in their names, and SortDiagram orders
 * designs by sequence number. No state is kept between calls.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Foundation;
using CircuitDesignPresentor.IO;
// using CircuitDesignPresentor.Models.ProjectModels; (no file declares this namespace)
using CircuitDesignPresentor.Network;
// using CircuitDesignPresentor.Properties; (no file declares this namespace)
using NetDataPkg;
using NetDataAccess;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace CircuitDesignPresentor.Util
{
    public static class ProjectManagerUtil
    {
        /// <summary>
        /// Returns the entity keys of the project's option manager. It returns null when the
        /// project record or the network reply is missing. It returns an empty list when the reply
        /// holds no document with the manager's id.
        /// </summary>
        public static List<string> GetOptionList( string appId , string projectId )
        {
            List<string> designoptionsList = new List<string>();
            CircuitDesignPackage.Document.ProjectDB project = NetObjGetter.FindOneDocument<CircuitDesignPackage.Document.ProjectDB>(NetDataPkg.Tables.Projects, projectId, appId);
            if (project == null)
                return null;
            string projectOptionId = project.OptionMgrId;
            NetDataAccess.NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, appId);
            msg.Queries.Add(new NetQuery(Operations.DownloadDocsById) { RecordId = projectOptionId, TableType = NetDataPkg.Tables.EntityManagers });
            MessageSender sender = new MessageSender(msg);
            NetMessage resultMsg = sender.Send(true);
            if (resultMsg == null)
                return null;
            Dictionary<string, EntityManager> managers = new Dictionary<string, EntityManager>();
            // Seeding the wanted id with null makes the loop below ignore any other returned
            // document. It also keeps the lookup after the loop from throwing when that document
            // never arrives.
            managers.Add(projectOptionId, null);
            foreach (NetQuery queryResult in resultMsg.Queries)
            {
                foreach (SzLargeDoc doc in queryResult.LargeDocs)
                {
                    EntityManager manager = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                    if (managers.ContainsKey(doc.Id))
                        managers[doc.Id] = manager;
                }
            }
            EntityManager projectManger=managers[projectOptionId];
            if (projectManger!=null)
            {
                designoptionsList.AddRange(projectManger.Entities.Select(entity=>entity.Key).ToList());
            }
            return designoptionsList;
        }
        /// <summary>
        /// Same retrieval as GetOptionList, but returns the entity values instead of their keys.
        /// </summary>
        public static List<Option> GetOptions(string appId, string projectId)
        {
            List<Option> designOptionsList = new List<Option>();
            CircuitDesignPackage.Document.ProjectDB project = NetObjGetter.FindOneDocument<CircuitDesignPackage.Document.ProjectDB>(NetDataPkg.Tables.Projects, projectId, appId);
            if (project == null)
                return null;
            string projectOptionId = project.OptionMgrId;
            NetDataAccess.NetMessage msg = new NetMessage(AccessConfigService.AccessConfiguration.User, appId);
            msg.Queries.Add(new NetQuery(Operations.DownloadDocsById) { RecordId = projectOptionId, TableType = NetDataPkg.Tables.EntityManagers });
            MessageSender sender = new MessageSender(msg);
            NetMessage resultMsg = sender.Send(true);
            if (resultMsg == null)
                return null;
            Dictionary<string, EntityManager> managers = new Dictionary<string, EntityManager>();
            managers.Add(projectOptionId, null);
            foreach (NetQuery queryResult in resultMsg.Queries)
            {
                foreach (SzLargeDoc doc in queryResult.LargeDocs)
                {
                    EntityManager manager = MsgPackSzrUtil.Unpack<EntityManager>(doc.Content);
                    if (managers.ContainsKey(doc.Id))
                        managers[doc.Id] = manager;
                }
            }
            EntityManager projectManger = managers[projectOptionId];
            if (projectManger != null)
            {
                foreach (ICircuitEntity item in projectManger.Entities.Values)
                {
                    // The as cast turns any entity that is not an Option into a null entry in the
                    // list rather than skipping it.
                    Option designOption = item as Option;
                    designOptionsList.Add(designOption);
                }
            }
            return designOptionsList;
        }
        /// <summary>
        /// Returns a new sorted list and leaves the input sequence untouched. The Compare method
        /// group binds to the ProjectDB overload.
        /// </summary>
        public static  List<ProjectDB> ProjectSort(IEnumerable<ProjectDB> Projects)
        { 
        
             List<ProjectDB> SortDesignList ;
             SortDesignList =Projects.ToList();
             SortDesignList.Sort(Compare);
             return SortDesignList;
        }
         public static  List<DesignDB> SortDiagram(IEnumerable<DesignDB> designs)
        { 
        
             List<DesignDB> SortDesignList;
             SortDesignList =designs.ToList();
            // List.Sort is not stable, so designs with equal SequenceNumber values keep no
            // guaranteed relative order.
            SortDesignList.Sort(CompareBySeq);


           
            return SortDesignList;
        }
         public static int CompareBySeq(DesignDB d1, DesignDB d2)
         {
             return d1.SequenceNumber.CompareTo(d2.SequenceNumber);
         }

         /// <summary>
         /// Compares by the first signed integer found in each name. For example, "Design 9" sorts
         /// before "Design 10", where a plain string comparison would put "Design 10" first because
         /// '1' precedes '9'.
         /// </summary>
         public static int Compare(DesignDB d1, DesignDB d2)
         {

             // A dash directly before the digits is read as a minus sign. So "Rev-3" yields -3 and
             // sorts before "Rev 1".
             Regex r = new Regex(@"-?\d+");
             Match m1 = r.Match(d1.Name);
             Match m2 = r.Match(d2.Name);

             if (m1.Success && m2.Success)
             {
                 string numValue1 = string.Empty;
                 string numValue2 = string.Empty;
                 // The pattern has no capture groups, so Groups holds only the whole match, and
                 // this loop yields just its text, such as "-3".
                 foreach (var m in m1.Groups)
                 {
                     numValue1 += m;
                 }

                 foreach (var m in m2.Groups)
                 {
                     numValue2 += m;
                 }

                 return double.Parse(numValue1).CompareTo(double.Parse(numValue2));
             }
             else
                 return d1.Name.CompareTo(d2.Name);
         }
         /// <summary>
         /// Same rule as the DesignDB overload, applied to project names; ProjectSort relies on
         /// this overload.
         /// </summary>
         public static int Compare(ProjectDB p1, ProjectDB p2)
         {

             Regex r = new Regex(@"-?\d+");
             Match m1 = r.Match(p1.Name);
             Match m2 = r.Match(p2.Name);

             if (m1.Success && m2.Success)
             {
                 string numValue1 = string.Empty;
                 string numValue2 = string.Empty;
                 foreach (var m in m1.Groups)
                 {
                     numValue1 += m;
                 }

                 foreach (var m in m2.Groups)
                 {
                     numValue2 += m;
                 }

                 return double.Parse(numValue1).CompareTo(double.Parse(numValue2));
             }
             else
                 return p1.Name.CompareTo(p2.Name);
         }

        
    }
}
