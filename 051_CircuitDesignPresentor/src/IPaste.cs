/*
 * Single-method contract for types that carry out a paste.
 */
namespace CircuitDesignPresentor
{
    public interface IPaste
    {
        void Paste();
    }
}
