/*
 * Lets a type report whether it contains an actor with a given id.
 */
namespace CircuitDesignPresentor.Edit
{
    interface IContainsActor
    {
        bool ContainsActor(string id);
    }
}
