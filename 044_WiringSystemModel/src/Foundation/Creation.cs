/*
 * Records which department and user created an item. Only the copy constructor sets Category to
 * Categories.Creation, after pulling the base fields through ModelCopyHelper.
 */
namespace WiringSystem.Model.Foundation
{
    public class Creation : BaseItem
    {
        public string Department { get; set; }
        public string UserId { get; set; }

        public Creation()
        {
            Department = "";
            UserId = "";
        }

        public Creation(Creation c)
        {
            ModelCopyHelper.SetBaseProperty(c, this);
            Department = c.Department;
            Category = Categories.Creation;
            UserId = c.UserId;
        }
    }
}
