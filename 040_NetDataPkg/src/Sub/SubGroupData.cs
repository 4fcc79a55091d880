/*
 * Serializable Mongo entity for a named group saved against a design, with info text, a group
 * count, the saving user, the save time and a list of data strings. New instances get an ObjectId
 * string as Id and the current local time as SavedDate.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using MongoRepository;

namespace NetDataPkg.Sub
{
    [Serializable]
    public class SubGroupData : IEntity
    {
        public SubGroupData()
        {
            Id = ObjectId.GenerateNewId().ToString();
            DesignId = "";
            Info = "";
            GroupCnt = 0;
            Name = "";
            Description = "";
            User = "";
            SavedDate = DateTime.Now;
            Data = new List<string>();
        }

        /// <summary>
        /// Copies every field, Id included. Data is assigned by reference, so both objects share
        /// one list and a change to it shows in both.
        /// </summary>
        public SubGroupData(SubGroupData d)
        {
            Id = d.Id;
            DesignId = d.DesignId;
            Info = d.Info;
            GroupCnt = d.GroupCnt;
            Name = d.Name;
            Description = d.Description;
            User = d.User;
            SavedDate = d.SavedDate;
            Data = d.Data;
        }

        public string Id { get; set; }
        
        public string DesignId { get; set; }

        public string Info { get; set; }

        public int GroupCnt { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public string User { get; set; }

        public DateTime SavedDate { get; set; }

        public List<string> Data { get; set; }
    }
}
