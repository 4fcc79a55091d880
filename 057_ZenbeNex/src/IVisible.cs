/*
 * One settable flag telling whether an item can be seen.
 */
namespace ZenbeNex
{
    public interface IVisible
    {
        bool CanSee
        {
            get;
            set;
        }
    }
}
