/*
 * An entity that counts the pins created and keeps a set of pin numbers it can add, remove, test
 * and enumerate, with a mapped count and a subtype.
 */
using CircuitDesignPackage.Document;
using System.Collections.Generic;

namespace CircuitDesignPackage.Entity {
    public interface IPinContainer : ICircuitEntity {
        /// <summary>
        /// NumOfPinCreated has a setter besides IncreasePin, so the count can also be set directly.
        /// </summary>
        int NumOfPinCreated { get; set; }
        void IncreasePin();

        bool AddPinNumber(int number);
        bool RmvPinNumber(int number);
        bool UsedPinNumber(int number);
        IEnumerable<int> PinNumbers { get; }

        int MappedPinNumberCount { get; }
        int SubType { get; set; }
    }
}
