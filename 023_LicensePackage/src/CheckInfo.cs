/*
 * Bundles the service name, domain, application id and user of one check request into a single
 * object.
 */
using System;

namespace LicensePackage
{
    public class CheckInfo : System.Object
    {
        public CheckInfo(string serviceName, string domain, string appId, string user)
        {
            // The serviceName argument is stored as Name.
            Name = serviceName;
            Domain = domain;
            AppId = appId;
            User = user;
        }

        public string Name { get; set; }
        public string Domain { get; set; }
        public string AppId { get; set; }
        public string User { get; set; }
    }
}
