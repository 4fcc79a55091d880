using System;
using MongoRepository; // MongoLib.dll에서 제공해 주는 네임스페이스
using MongoDB.Bson;
using MongoDB.Driver;

namespace WiringSystem.Presentor.OptionBom_CostTeam.Model
{
	/// <summary>
	/// 가공DB 저장용 키 데이타 컨테이너
	/// </summary>
	public class OCostRegionDB : IEntity
	{
		/// <summary>
		/// Unlike the table and assembly models, this holds a single rate row in Item, not a list.
		/// </summary>
		public OCostRegionDB()
		{
			this.Id = ObjectId.GenerateNewId().ToString();
			this.Type = "";
			this.Name = "";
			this.User = "";
			this.Descript = "";
			this.CreateTime = DateTime.Now;

			this.Item = new OCostRegionItem();
		}
		//// Id
		public string Id { get; set; }

		/// <summary>
		/// Type : 도체 | 차폐 | Sub 자재 | 포장재
		/// </summary>
		public string Type { get; set; }

		/// <summary>
		/// 이름
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// 사용자
		/// </summary>
		public string User { get; set; }

		/// <summary>
		/// 설명
		/// </summary>
		public string Descript { get; set; }

		/// <summary>
		/// 업로드 일자
		/// </summary>
		public DateTime CreateTime { get; set; }
		public OCostRegionItem Item { get; set; }

	}
	// 생산지	절압_경비율	절압_일반관리비율	절압_이윤율	절압_재료관리비율	조립_경비율	조립_일반관리비율	조립_이윤율	조립_재료관리비율
	public class OCostRegionItem
	{
		public OCostRegionItem()
		{
			this.생산지 = "";
			this.절압_경비율 = "";
			this.절압_일반관리비율 = "";
			this.절압_이윤율 = "";
			this.절압_재료관리비율 = "";

			this.조립_경비율 = "";
			this.조립_일반관리비율 = "";
			this.조립_이윤율 = "";
			this.조립_재료관리비율 = "";

		}
		public string 생산지 { get; set; }

		public string 절압_경비율 { get; set; }
		public string 절압_일반관리비율 { get; set; }
		public string 절압_이윤율 { get; set; }
		public string 절압_재료관리비율 { get; set; }

		public string 조립_경비율 { get; set; }
		public string 조립_일반관리비율 { get; set; }
		public string 조립_이윤율 { get; set; }
		public string 조립_재료관리비율 { get; set; }
	}
}
