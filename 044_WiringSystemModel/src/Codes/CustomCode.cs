/*
 * A stored code whose Id comes from the caller instead of a new ObjectId, with extra named values
 * kept in EtcValues. The second constructor copies Value, Type and Description under a new Id but
 * reuses the source's EtcValues dictionary, so entries added or removed through either object show
 * in both.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;
using WiringSystem.Model.Foundation;

namespace WiringSystem.Model.Codes
{
    public class CustomCode : MongoRepository.IEntity
    {
        public CustomCode(string codeId, string value)
        {
            Id = codeId;
            Value = value;
            Type = "";
            Description = "";
            EtcValues = new Dictionary<string, CustomValue>();
        }
        public CustomCode(string addWire, CustomCode copyCode)
        {
            Id = addWire;
            Value = copyCode.Value;
            Type = copyCode.Type;
            Description = copyCode.Description;
            EtcValues = copyCode.EtcValues;
        }

        public string Id { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public string Description { get; set; }

        public Dictionary<string, CustomValue> EtcValues { get; set; }
    }
}
