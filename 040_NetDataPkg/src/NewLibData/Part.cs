/*
 * Abstract base for library part records stored through MongoRepository. The protected constructor
 * runs before every derived constructor, including their copy constructors, so each part starts
 * with a fresh id, the status Live, empty strings, a new ColorCodeElement and zero weight. No
 * common field is null right after construction.
 */
using MongoRepository;
using MongoDB.Bson;
using WiringSystem.Model.Foundation;
using System;

namespace NetDataPkg.NewLibData
{
    [Serializable]
    public abstract class Part : IEntity, IEntity<string>
    {
        protected Part()
        {
            // GenerateNewId yields a new 24-character hex string per call, so two parts never
            // share an id through this constructor.
            Id = ObjectId.GenerateNewId().ToString();
            Status = "Live";
            PartNumber = "";
            InternalNumber = "";
            CustomerNumber = "";
            Cost = "";
            Color = new ColorCodeElement();
            Description = "";
            Type = "";
            RevisionId = "";
            Manufacturer = "";
            UnitResistance = "";
            Weight = 0;
        }
        #region Common attribute
        public string Id { get; set; }
        public string Status { get; set; }
        public string PartNumber { get; set; }
        public string InternalNumber { get; set; }
        public string CustomerNumber { get; set; }
        public string Cost { get; set; }
        public ColorCodeElement Color { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string RevisionId { get; set; }
        public string Manufacturer { get; set; }
        public string UnitResistance { get; set; }
        public double Weight { get; set; }
        #endregion
    }
}
