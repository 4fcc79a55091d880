/*
 * Holds three small value types: CrossSectionArea pairs an area with how it was determined,
 * CustomValue pairs a string with a ValueType, and Col holds a static column name.
 * CrossSectionArea's copy constructor builds a new NumericalValue, so changing the copy's area
 * leaves the source alone.
 */
using System;

namespace WiringSystem.Model.Foundation
{
    public class CrossSectionArea
    {
        public ValueDetermination ValueDetermination { get; set; }

        public NumericalValue Area { get; set; } //当前部分的横截面积

        public CrossSectionArea()
        {
            ValueDetermination = ValueDetermination.Reserved;
            Area = new NumericalValue();
        }

        public CrossSectionArea(CrossSectionArea csa)
        {
            ValueDetermination = csa.ValueDetermination;
            Area = new NumericalValue(csa.Area);
        }
    }

    public class CustomValue
    {
        public CustomValue(string value, ValueType type)
        {
            Value = value;
            Type = type;
        }

        public string Value { get; set; }

        public ValueType Type { get; set; }

    }


    public class Col
    {
        public static string HighVoltage = "HighVoltage";
    
        public Col(){}
    }
}
