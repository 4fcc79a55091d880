/*
 * Pairs a project id with its name; ToString returns only the name, so any text display of the
 * object shows the name alone.
 */
namespace CircuitDesignPackage.Report
{
    public class ProjectInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }

        public ProjectInfo(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
