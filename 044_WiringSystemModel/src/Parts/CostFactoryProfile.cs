/*
 * Stored cost profile for one plant. It is an IEntity with a fresh ObjectId string as Id, a plant
 * name, a year, sales and personnel figures, and four expense entries held as raw byte arrays. The
 * constructor sets the numbers to zero and the expense arrays explicitly to null, so readers must
 * handle null before decoding any of them.
 */
using MongoRepository; 
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    public class CostFactoryProfile : IEntity
    {
        /// <summary>
        /// 생성자.
        /// </summary>
        public CostFactoryProfile()
        {
            Id = ObjectId.GenerateNewId().ToString();
            this.PlantName = ""; 
            this.Year = 0; 
            this.PlantSaleCost = 0; 
            this.PlantPersonnel = 0;
            this.TotalSaleCost = 0; 
            this.PlantSaleCostByTotal = 0; 
            this.OverseasSaleCostByTotal = 0;

            this.DirectExpenses = null;
            this.IndirectExpenses = null;
            this.SalesAdminExpenses = null;
            this.LaborExpenses = null;
        }

        public string Id { get; set; }
        public string PlantName { get; set; }

        public int Year { get; set; }
                        
        public double PlantSaleCost { get; set; }

        public int PlantPersonnel { get; set; }

        public double TotalSaleCost { get; set; }
        public double PlantSaleCostByTotal { get; set; }

        /// <summary>
        /// 해외매출비중 = 총매출/공장소재지매출액
        /// </summary>
        public double OverseasSaleCostByTotal { get; set; }

        public byte[] DirectExpenses { get; set; }
        public byte[] IndirectExpenses { get; set; }
        public byte[] SalesAdminExpenses { get; set; }
        public byte[] LaborExpenses { get; set; }

        /// <summary>
        /// Not set in the constructor, so like the expense arrays it is null until assigned.
        /// </summary>
        public byte[] PlantPersonnelDescription { get; set; }
    }
}
