/*
 * Pairs a project id with its name.
 */
namespace CircuitDesignPackage.Report
{
    public class ProjectInfo
    {
        #region Property
        public string Id { get; set; }
        public string Name { get; set; }
        #endregion

        #region Constructor
        public ProjectInfo(string id, string name)
        {
            this.Id = id;
            this.Name = name;
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns only Name, so formatting a ProjectInfo as text shows the name and not the id.
        /// </summary>
        public override string ToString()
        {
            return Name;
        }
        #endregion
    }
}
