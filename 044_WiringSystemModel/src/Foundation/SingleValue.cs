/*
 * Value and unit enums. Inside this namespace ValueType names this enum, not System.ValueType, and
 * None is -1, so the defaults are Milli, Metre and Square.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public enum ValueType
    {
        String,
        Integer,
        Decimal
    }

    public enum ValueDetermination
    {
        Calculated,
        Reserved,
        Measured
    }

    public enum SIPrefix
    {
        None = -1,
        Milli = 0,
        Centi = 1,
        Micro = 2,
        Kilo = 3
    }

    public enum SIUnitName
    {
        None = -1,
        Metre = 0,
        Gram = 1
    }

    public enum SIUnitDimension
    {
        None = -1,
        Square = 0,
        Cubic = 1
    }
}
