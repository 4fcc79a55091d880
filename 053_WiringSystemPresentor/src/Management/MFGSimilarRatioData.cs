/*
 * Stores similarity results per part number: MFGSimilarRatioData maps each part number to a
 * PartNoinfo, which holds a product code, two averages and the list of SimData rows compared
 * against it.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Presentor.Management
{
	public class MFGSimilarRatioData : IEntity
	{
		public MFGSimilarRatioData()
		{
			// IEntity is implemented directly, so Id starts empty and nothing here generates it.
			Id = "";
			SimilarMap = new Dictionary<string, PartNoinfo>();
		}
		
		public string Id {get;set;}	// equi_line 동일
		// ProjectID = {project.CustomerCode}-{project.CarName}-{project.CarProjectID}-{rootSec.prefix}-{rootSec.name}
		//		StepID = {step.Name}
		// Revision.Id construcror로 얻어낸 Revision.Description = descript
		// RevDescriptID = {step.Name}-{revision.Description}
		public Dictionary<string, PartNoinfo> SimilarMap {get;set;}	// string : partNo
	}
	
	public class PartNoinfo
	{
		public PartNoinfo()
		{
			Product = 0; // 스펙 제품(제품코드)
			
			av_Cir = 0.0;
			av_Sim = 0.0;
			
			SimData = new List<SimData>();
		}
		
		public int Product { get; set; } // 스펙 제품(제품코드)
		
		public double av_Cir { get; set; }
		public double av_Sim { get; set; }
		
		public List<SimData> SimData { get; set; } // string : PartNo, int : totalofPartPairCntSame, double : p.Value부분
	}
	
	public class SimData
	{
		public SimData()
		{
			// Each row starts with an empty part number and revision, a zero circuit count and
			// zero ratios.
			sPartNo = "";
			sRev = "";
			sCirCnt = 0;
			// sProduct is a double while PartNoinfo.Product is an int.
			sProduct = 0.0;
			sRatio = 0.0;
			sRatioA = 0.0;
			sRatioG = 0.0;
		}
		
		public string sPartNo { get; set; }
		public string sRev { get; set; }
		public int sCirCnt { get; set; }
		
		public double sProduct { get; set; }
		public double sRatio { get; set; }
		public double sRatioA { get; set; }
		public double sRatioG { get; set; }
	}
}
