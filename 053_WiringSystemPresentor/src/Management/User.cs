/*
 * Describes a user account with a login status and a list of per-module permission flags. The
 * constructor gives empty strings and an empty permission list, so most fields start non-null.
 */
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// 사용자
    /// </summary>
    public class User : Entity
    {
        public User()
        {
            // Sets the inherited Id to an empty string rather than a generated one. Name and ID
            // are left null, because only the fields listed here get defaults.
            Id = "";
            Password = ""; 
            AccountCreationDate = "";
            RoleId = "";
            Department = "";
            Position = "";
            UserName = "";
            Permissions = new List<permissionGridmaster>();
            Status = UserStatus.LogOut;
        }
        
        public string Name { get; set; }         
        public string Password { get; set; }
        public string AccountCreationDate { get; set; }
        public string RoleId { get; set; } 
        public UserStatus Status { get; set; }
        public string ID { get; set; }
        public string Department { get; set; }
        public string Position { get; set; }
        public string UserName { get; set; }

        public List<permissionGridmaster> Permissions { get; set; }

    }

    /// <summary>
    /// Holds one boolean per module area, all supplied through the single eleven-argument
    /// constructor; there is no parameterless constructor.
    /// </summary>
    public class permissionGridmaster
    {
        public bool Library { get; set; }
        public bool Symbol { get; set; }
        public bool Project { get; set; }
        public bool ManufactureDesign { get; set; }
        public bool FormboardDrawing { get; set; }
        public bool SubAssembly { get; set; }
        public bool AssemblyManual { get; set; }
        public bool Topology { get; set; }
        public bool Logic { get; set; }
        public bool PartNumberBOM { get; set; }
        public bool OptionBOM { get; set; }


        /// <summary>
        /// Parameters are positional and assigned in the same order as the properties are declared,
        /// so a swapped argument quietly sets the wrong module.
        /// </summary>
        public permissionGridmaster(bool sLibrary, bool sSymbol, bool sProject, bool sManufactureDesign, bool sFormboardDrawing, bool sSubAssembly, bool sAssemblyManual, bool sTopology, bool sLogic, bool sPartNumberBOM, bool sOptionBOM)
        {
            Library = sLibrary;
            Symbol = sSymbol;
            Project = sProject;
            ManufactureDesign = sManufactureDesign;
            FormboardDrawing = sFormboardDrawing;
            SubAssembly = sSubAssembly;
            AssemblyManual = sAssemblyManual;
            Topology = sTopology;
            Logic = sLogic;
            PartNumberBOM = sPartNumberBOM;
            OptionBOM = sOptionBOM;
        }

    }

}
