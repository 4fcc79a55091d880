/*
 * Holds a title for each revision id, and a stored similarity ratio between two part numbers
 * within a project and group code, each part with its circuit count.
 */
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Presentor.Management
{
	public class MFGSimilarTitlePool : IEntity
	{
		public MFGSimilarTitlePool()
		{
            // A fresh ObjectId string is made for each title, unlike MFGBomSimilarRatio, whose Id
            // starts empty.
            Id = MongoDB.Bson.ObjectId.GenerateNewId().ToString();
			RevID = "";
			Title = "";
		}

        public string Id { get; set; }
		public string RevID {get;set;}
		public string Title {get;set;}
	}
	
    /// <summary>
    /// BOM 유사도 파트 검색 시 사용
    /// </summary>
    public class MFGBomSimilarRatio : IEntity
    {
        public MFGBomSimilarRatio()
        {
            Id = "";
            prjCode = "";
            grpCode = "";
            part_no1 = "";
            part_no2 = "";
            cirCnt1 = 0;
            cirCnt2 = 0;
            simRatio = 0.0;
        }
        public string Id { get; set; }
        public string prjCode {get;set;}
        public string grpCode { get; set; }
        /// <summary>
        /// part_no1 pairs with cirCnt1, and part_no2 pairs with cirCnt2.
        /// </summary>
        public string part_no1 { get; set; }
        public int cirCnt1 { get; set; }
        public string part_no2 { get; set; }
        public int cirCnt2 { get; set; }
        public double simRatio { get; set; }
    }
}
