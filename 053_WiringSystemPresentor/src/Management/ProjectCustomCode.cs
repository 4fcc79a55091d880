/*
 * Declares four small repository entities for project setup. ProjectCustomCode and
 * HarnessGroupCode hold strings that start empty. ProjectModelYear points to its project through
 * ParentProjectId, and ProjectStep points to its model year through ParentModelYearId. The years
 * of a project, and the steps of a year, are therefore found by matching those id strings.
 */
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    public class ProjectCustomCode : MongoRepository.Entity
    {
        public ProjectCustomCode()
        {
            Category = "";
            Name = "";
            CustomCode = "";
        }

        #region Properties

        public string Category
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string CustomCode
        {
            get;
            set;
        }

        #endregion
    }
    
    public class HarnessGroupCode : MongoRepository.Entity
    {
        public HarnessGroupCode()
        {
            GroupCode = "";
            this.SectionItem = "";
        }

        #region Properties

        public string GroupCode
        {
            get;
            set;
        }

        public string SectionItem
        {
            get;
            set;
        }

        #endregion
    }


    public class ProjectModelYear : MongoRepository.Entity
    {
        /// <summary>
        /// The field initializer runs before every constructor body, so the one-argument and
        /// parameterless constructors also leave CustomCode empty rather than null.
        /// </summary>
        public string CustomCode = "";
        public ProjectModelYear(string parentProjectId, string name, string desc)
        {
            this.ParentProjectId = parentProjectId;
            this.Name = name;
            this.Description = desc;
            this.CustomCode = "";
        }

        /// <summary>
        /// Only the parent id is set; Name and Description remain null.
        /// </summary>
        public ProjectModelYear(string parentProjectId)
        {
            this.ParentProjectId = parentProjectId;
        }
        //for mongoDB
        public ProjectModelYear()
            : this("")
        { }

        #region Properties

        public string ParentProjectId
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }
        #endregion
    }

    public class ProjectStep : MongoRepository.Entity
    {
        /// <summary>
        /// Unlike ProjectModelYear, the step takes its custom code as an argument, and here
        /// CustomCode is a property with no initializer.
        /// </summary>
        public ProjectStep(string parentModelYeartId, string name, string desc, string cCode)
        {
            ParentModelYearId = parentModelYeartId;
            this.Name = name;
            this.Description = desc;
            this.CustomCode = cCode;
        }

        /// <summary>
        /// Leaves Name, Description and CustomCode null; the parameterless constructor uses this
        /// with an empty parent id.
        /// </summary>
        public ProjectStep(string parentModelYeartId)
        {
            this.ParentModelYearId = parentModelYeartId;
        }
        //for mongoDB
        public ProjectStep()
            : this("")
        { }

        #region Properties

        public string ParentModelYearId
        {
            get;
            set;
        }

        public string Name
        {
            get;
            set;
        }

        public string Description
        {
            get;
            set;
        }

        public string CustomCode
        {
            get;
            set;
        }
        #endregion
    }
}
