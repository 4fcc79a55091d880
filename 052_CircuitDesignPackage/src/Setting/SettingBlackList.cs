/*
 * Holds a list of blacklist entries with IP, description, registrant and date text; the list
 * starts empty, not null.
 */
using System;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
    public class SettingBlackList
    {
        public SettingBlackList()
        {
            Infos = new List<SettingBlackInfo>();
        }

        public List<SettingBlackInfo> Infos { get; set; }
    }


    public class SettingBlackInfo
    {
        public SettingBlackInfo()
        {
            IP = "";
            Description = "";
            Registrant = "";
            // Set from the local clock when the entry is created, as text in yyyy-MM-dd form.
            RegistrationDate = (DateTime.Now).ToString("yyyy-MM-dd");
        }

        public string IP { get; set; }
        public string Description { get; set; }
        public string Registrant { get; set; }
        public string RegistrationDate { get; set; }

    }
}
