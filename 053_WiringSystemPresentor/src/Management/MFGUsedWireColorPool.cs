/*
 * Defines a used-wire-color record keyed by place, material and CSA. ProjectM is an in-memory
 * bundle of one project with lookup maps for its model years, steps, sections, revisions and
 * design ids.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;
using WiringSystem.Model;


namespace WiringSystem.Presentor.Management
{
    public class MFGUsedWireColorPool : Entity
    {
        /// <summary>
        /// A public field rather than a property; each list entry is a dictionary from a string key
        /// to a bool.
        /// </summary>
        public List<Dictionary<string, bool>> WireColor;
        public MFGUsedWireColorPool()
        {
            WireColor = new List<Dictionary<string, bool>>();

            // Id is a fresh ObjectId string for each new pool.
            Id = ObjectId.GenerateNewId().ToString();
            Place = "";
            Material = "";
            CSA = 0.0;
            WireColor = new List<Dictionary<string, bool>>();
        }

        public string Place { get; set; }

        public string Material { get; set; }

        public double CSA { get; set; }
    }

    public class ProjectM
    {
        public Project project { get; set; }
        public Dictionary<string, ProjectModelYear> ModelYearMap { get; set; }
        /// <summary>
        /// projectPath, List<ProjectStep>
        /// </summary>
        public Dictionary<string, List<ProjectStep>> StepMap { get; set; }
        /// <summary>
        /// designId, List<SectionItem>
        /// </summary>
        public Dictionary<string, List<SectionItem>> SectionMap { get; set; }
        /// <summary>
        /// designId, List<Revision>
        /// </summary>
        public Dictionary<string, List<Revision>> RevMap { get; set; }
        public Dictionary<string, List<string>> DesignIdsMap { get; set; }

        /// <summary>
        /// All five maps start empty, but project is not set here and stays null until assigned.
        /// </summary>
        public ProjectM()
        {
            ModelYearMap = new Dictionary<string, ProjectModelYear>();
            StepMap = new Dictionary<string, List<ProjectStep>>();
            SectionMap = new Dictionary<string, List<SectionItem>>();
            RevMap = new Dictionary<string, List<Revision>>();
            DesignIdsMap = new Dictionary<string, List<string>>();
        }
    }
}
