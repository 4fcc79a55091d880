/*
 * Supplies a comparison for sorting DesignDB items by ascending SequenceNumber, returning -1, 1 or
 * 0, so items with equal numbers have no guaranteed relative order.
 */
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage
{
    public static class Compares
    {
        public static int ByDiagramSequece(DesignDB d1, DesignDB d2)
        {
            if (d1.SequenceNumber < d2.SequenceNumber)
                return -1;
            else if (d1.SequenceNumber > d2.SequenceNumber)
                return 1;
            else
                return 0;
        }

    }
}
