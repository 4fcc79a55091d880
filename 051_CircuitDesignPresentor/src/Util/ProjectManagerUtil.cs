/*
 * Project-list helpers. GetOptionList reads a project's option entity-manager keys from the
 * database named for the configured domain and the given app id. The sort methods order projects
 * by the first number in their names and diagrams by sequence number. Each sort copies the input
 * into a new list, so the source sequence keeps its order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace CircuitDesignPresentor.Util
{
    using System.Collections;
    using CacheDB;
    using CircuitDesignPackage;
    using CircuitDesignPackage.Document;
    // using CircuitDesignPackage.Document.Standard; (no file declares this namespace)
    using CircuitDesignPresentor.Network;
    // using Lemonade.Json; (no file declares this namespace)
    // using Lemonade.Mvp.Explorer; (no file declares this namespace)
    // using Lemonade.Mvp.ExplorerTree.DataTrees; (no file declares this namespace)
    // using Lemonade.Mvp.ExplorerTree.Mvp; (no file declares this namespace)
    using LocalizationPackage;
    using Microsoft.WindowsAPICodePack.Shell.PropertySystem;
    using MsgPack;
    using MsgPack.Serialization;
    using MongoDB.Driver;
    using NetDataPkg;
    using NLog;

    public static class ProjectManagerUtil
    {
        /// <summary>
        /// Returns an empty list when the project or its option manager (found through OptionMgrId)
        /// is missing; otherwise returns the keys of the manager's Entities dictionary.
        /// </summary>
        public static List<string> GetOptionList(string appId, string projectId)
        {
            List<string> optionKeys = new List<string>();
            string dbName = DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, appId);
            ProjectDB pdb = NetObjGetter.FindDocument<ProjectDB>(dbName, CollectionNames.Project, projectId);
            if (pdb == null)
                return optionKeys;
            EntityManager optionEm = NetObjGetter.FindDocument<EntityManager>(dbName, CollectionNames.EntityManager, pdb.OptionMgrId);
            if (optionEm == null)
                return optionKeys;
            optionKeys.AddRange(optionEm.Entities.Keys);

            return optionKeys;

        }

        public static List<ProjectDB> ProjectSort(IEnumerable<ProjectDB> Projects)
        {
            List<ProjectDB> pdbs = Projects.ToList();
            pdbs.Sort(Compare);
            return pdbs;
        }

        /// <summary>
        /// Orders diagrams by SequenceNumber ascending. List.Sort is unstable, so diagrams with
        /// equal numbers may come out in any order.
        /// </summary>
        public static List<DesignDB> SortDiagram(IEnumerable<DesignDB> designs)
        {
            List<DesignDB> dbs = designs.ToList();
            dbs.Sort(CompareBySeq);
            return dbs;
        }

        public static int CompareBySeq(DesignDB d1, DesignDB d2)
        {
            return d1.SequenceNumber.CompareTo(d2.SequenceNumber);
        }
        /// <summary>
        /// When both names contain an optional minus followed by digits, the first such run decides
        /// the order. So 'Sheet 9' comes before 'Sheet 10', 'A-3' reads as -3, and 'A1' and 'B1'
        /// compare equal. If either name has no digits, the culture-sensitive string CompareTo
        /// decides.
        /// </summary>
        public static int Compare(DesignDB d1, DesignDB d2)
        {
            Regex rx = new Regex(@"-?\d+");
            Match m1 = rx.Match(d1.Name);
            Match m2 = rx.Match(d2.Name);

            if (m1.Success && m2.Success)
            {
                string mn1 = string.Empty;
                string mn2 = string.Empty;
                // The pattern has no capture groups, so Groups holds only the whole match and the
                // concatenated string equals the matched text.
                foreach (var g in m1.Groups)
                {
                    mn1 += g;
                }
                foreach (var g2 in m2.Groups)
                {
                    mn2 += g2;
                }

                double num1 = Double.Parse(mn1);
                return num1.CompareTo(Double.Parse(mn2));
            }
            else
            {
                return d1.Name.CompareTo(d2.Name);
            }

        }

        /// <summary>
        /// Applies the same numeric-then-string rule as the DesignDB overload to project names;
        /// ProjectSort relies on it.
        /// </summary>
        public static int Compare(ProjectDB p1, ProjectDB p2)
        {
            Regex rx = new Regex(@"-?\d+");
            Match m1 = rx.Match(p1.Name);
            Match m2 = rx.Match(p2.Name);
            if (m1.Success && m2.Success)
            {
                string mn1 = string.Empty;
                string mn2 = string.Empty;
                foreach (var g in m1.Groups)
                {
                    mn1 += g;
                }
                foreach (var g2 in m2.Groups)
                {
                    mn2 += g2;
                }
                double num1 = Double.Parse(mn1);

                return num1.CompareTo(Double.Parse(mn2));

            }
            else
            {
                return p1.Name.CompareTo(p2.Name);
            }
        }
    }
}
