using System;
using System.Collections.Generic;
using MongoRepository; // MongoLib.dll에서 제공해 주는 네임스페이스
using MongoDB.Bson;
using MongoDB.Driver;

namespace WiringSystem.Presentor.OptionBom_CostTeam.Model
{
	/// <summary>
	/// 가공DB 저장용 키 데이타 컨테이너
	/// </summary>
	public class OCostAssyDB : IEntity
	{
		/// <summary>
		/// Same key and metadata layout as OCostTableDB, but the rows hold assembly inspection and
		/// packing entries.
		/// </summary>
		public OCostAssyDB()
		{
			this.Id = ObjectId.GenerateNewId().ToString();
			this.Type = "";
			this.Name = "";
			this.User = "";
			this.Descript = "";
			this.CreateTime = DateTime.Now;

			this.ItemList = new List<OCostAssyItem>();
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
		public List<OCostAssyItem> ItemList { get; set; }

	}
	// 항목	회로검사	구조검사	포장	SUB사림
	// 중선이하	흑백	리넨뱅크	PP Box	
	public class OCostAssyItem
	{
		public OCostAssyItem()
		{
			this.항목 = "";
			this.회로검사 = "";
			this.구조검사 = "";
			this.포장 = "";
			this.SUB사림 = "";
		}
		public string 항목 { get; set; }
		public string 회로검사 { get; set; }
		public string 구조검사 { get; set; }
		public string 포장 { get; set; }
		public string SUB사림 { get; set; }
	}
}
