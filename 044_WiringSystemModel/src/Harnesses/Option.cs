/*
 * A plain option record with an id, name and description, all null until set.
 */
namespace WiringSystem.Model.Harnesses
{
    public class Option
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
