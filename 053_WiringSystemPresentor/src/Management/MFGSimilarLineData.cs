using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// DB에서 읽어올 시 Capa별 하부 설계비율 정보를 Capa 큰 수 순으로 PublicWires List에서 Capa - 1 인덱스에 읽어 옴.
    /// </summary>
    public class MFGSimilarLineData : IEntity
	{
		/// <summary>
		/// An empty Id and a Capa of 0 mark a record that has not been filled in; LineData starts
		/// empty.
		/// </summary>
		public MFGSimilarLineData()
		{
            Id = "";
			Capa = 0;
			LineData = new List<LineData>();
		}
		
		public string Id { get; set; }
		public int Capa { get; set; }
		public List<LineData> LineData { get; set; }	// 각 Capa에 대한 정보인 LineData 담기
	}


    /// <summary>
    /// DB에서 읽어올 시 Capa별 하부 설계비율 정보를 Capa 큰 수 순으로 List에서 Capa - 1 인덱스에 읽어 옴.
    /// </summary>
	public class LineData
	{
		/// <summary>
		/// Both lists start empty, so the object can be read without null checks.
		/// </summary>
		public LineData()
		{
			PublicWires = new List<string>();
			SimData = new List<SimData>();
		}
		
		public List<string> PublicWires { get; set; }			// 커넥터와 연결된 공용재들을 모두 모두 구함
		public List<SimData> SimData { get; set; }				// 출력용으로 필요한 데이터
	}
}
