/*
 * Stores one set of cost rate values as a MongoRepository entity with a string Id. The constructor
 * gives each instance a new ObjectId string and sets every rate to an empty string, so a fresh
 * instance has no null members. All rates are kept as text, and any numeric parsing is left to
 * callers.
 */
namespace WiringSystem.Presentor.OptionBom_CostTeam
{
    using MongoDB.Bson;
    using MongoDB.Bson.Serialization;
    using MongoDB.Bson.Serialization.Attributes;

    using MongoRepository;



    public class CostRateDbModel : IEntity
    {
        public CostRateDbModel()
        {
            this.Id = ObjectId.GenerateNewId().ToString();
            this.LossRate = "";
            this.ScrapRate = "";
            this.TwistSldManagement = "";
            this.EtcCostManagementRate = "";
            this.WageRate = "";            
            this.Rates = "";
            this.LdcRate = "";
            this.TariffRate = "";
            this.WireCost = "";
            this.ProcessingCost = "";        
        }

        /// <summary>
        /// Holds the ObjectId's 24-character hex string, generated in the constructor.
        /// </summary>
        public string Id { get; set; }
        public string LossRate { get; set; }
        public string ScrapRate { get; set; }
        public string TwistSldManagement { get; set; }
        public string EtcCostManagementRate { get; set; }
        public string WageRate { get; set; }
        public string Rates { get; set; }
        public string LdcRate { get; set; }
        public string TariffRate { get; set; }
        public string WireCost { get; set; }
        public string ProcessingCost { get; set; }         
    }
           
    
}
