/*
 * Electrical device part holding ratings as doubles in amps, volts and watts, with contact
 * resistance kept as text.
 */
using System;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public class Device : Part
    {
        public Device(): base()
        {
            CurrentRating = 0;
            RatedVoltage = 0;
            AllowableCurrent = 0;
            Watt = 0;
            ContactResistance = "";
        }

        /// <summary>
        /// Copies only the rating fields declared here; the inherited Part fields come from the
        /// base default constructor, not from dev.
        /// </summary>
        public Device(Device dev): base()
        {
            CurrentRating = dev.CurrentRating;
            RatedVoltage = dev.RatedVoltage;
            AllowableCurrent = dev.AllowableCurrent;
            Watt = dev.Watt;
            ContactResistance = dev.ContactResistance;
        }

        /// <summary>
        /// 전류용량(A)
        /// </summary>
        public double CurrentRating { get; set; }

        /// <summary>
        /// 정격전압(V)
        /// </summary>
        public double RatedVoltage { get; set; }

        /// <summary>
        /// 허용전류(A)
        /// </summary>
        public double AllowableCurrent { get; set; }

        /// <summary>
        /// 와트(W)
        /// </summary>
        public double Watt { get; set; }

        /// <summary>
        /// 접촉저항(mΩ)
        /// </summary>
        public string ContactResistance { get; set; }
    }
}
