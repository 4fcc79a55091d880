/*
 * Holds entries with an IP_AddresOrRagne string, description, registrant and date text; the list
 * starts empty, not null.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    public class SettingIpBandList
    {
        public SettingIpBandList()
        {
            Infos = new List<SettingIpBandInfo>();
        }

        public List<SettingIpBandInfo> Infos { get; set; }
    }


    public class SettingIpBandInfo
    {
        public SettingIpBandInfo()
        {
            IP_AddresOrRagne = "";
            Description = "";
            Registrant = "";
            // Set from the local clock at construction, as yyyy-MM-dd text, so it records when the
            // object was made.
            RegistrationDate = (DateTime.Now).ToString("yyyy-MM-dd");
        }

        public string IP_AddresOrRagne { get; set; }
        public string Description { get; set; }
        public string Registrant { get; set; }
        public string RegistrationDate { get; set; }

    }
}
