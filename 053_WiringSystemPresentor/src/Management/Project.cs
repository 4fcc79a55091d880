/*
 * Defines a stored project record: the parameterless constructor chains to the named one, which
 * stamps a new ObjectId string as the inherited Id and fills every string field except Name with
 * an empty value.
 */
using System;
using MongoDB.Bson;
using MongoRepository;

namespace WiringSystem.Presentor.Management
{
    public class Project : Entity
    {
        public Project()
            : this("")
        {
        }

        public Project(string name)
        {
            Id = ObjectId.GenerateNewId().ToString();
            Name = name;
            ERPCode = "";
            Client = ""; 
            ProjectManager = "";
            ProjectAssistant = "";
            Description = ""; 
            Class = "";
            // DateTime.Today is the local date at midnight; CompleteDate starts at
            // DateTime.MinValue, the same value as an unset DateTime.
            CreationDate = DateTime.Today;
            CompleteDate = DateTime.MinValue; 
            CustomCarMakerCode = "";
            CustomCarModelCode = "";
        }

        public string Name { get; set; }
        public string ERPCode { get; set; }
        public string Client { get; set; }
        public string ProjectManager { get; set; }
        public string ProjectAssistant { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime CompleteDate { get; set; }
        public string Class { get; set; }
        public string CustomCarMakerCode { get; set; }
        public string CustomCarModelCode { get; set; }
    }
} 
