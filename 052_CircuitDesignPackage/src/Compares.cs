/*
 * Orders DesignDB records by ascending SequenceNumber, returning -1, 1 or 0 in the form a
 * Comparison<DesignDB> delegate expects.
 */
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage
{
    public static class Compares
    {
        public static int ByDiagramSequece(DesignDB d1, DesignDB d2)
        {
            if (d1.SequenceNumber < d2.SequenceNumber) return -1;
            else if (d1.SequenceNumber > d2.SequenceNumber) return 1;
            return 0;
        }
    }
}
