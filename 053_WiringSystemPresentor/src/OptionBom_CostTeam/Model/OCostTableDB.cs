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
	public class OCostTableDB : IEntity
	{
		/// <summary>
		/// The Id is created on the client as an ObjectId string, so a new table has its key before
		/// it is saved.
		/// </summary>
		public OCostTableDB()
		{
			this.Id = ObjectId.GenerateNewId().ToString();
			this.Type = "";
			this.Name = "";
			this.User = "";
			this.Descript = "";
			this.CreateTime = DateTime.Now;

			this.ItemList = new List<OCostTableItem>();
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
		/// <summary>
		/// Holds one item per uploaded table row; it starts empty and never null.
		/// </summary>
		public List<OCostTableItem> ItemList { get; set; }

	}
	// 코드	공정명	규격	단위	준비시간(초)	NET_CT	가중치	NC_TIME	적용소스	적용공정	적용코드
	//  WG001	소선꼬기2_2코아	1코어	N	420	8	0.000461	0.00037	일반가공	소선꼬기2_2코아	?
	//  WG002	소선꼬기2_3코아	2코어	N	240	8	0.000277	0.00022	일반가공	소선꼬기2_3코아	?
	public class OCostTableItem
	{
		public OCostTableItem()
		{
			this.코드 = "";
			this.공정명 = "";
			this.규격 = "";
			this.단위 = "";

			this.준비시간_초 = "";
			this.가중치 = "";
			this.N_TIME = "";

			this.적용소스 = "";
			this.적용공정 = "";
			this.적용코드 = "";
		}
		public string 코드 { get; set; }
		public string 공정명 { get; set; }
		public string 규격 { get; set; }
		public string 단위 { get; set; }
		public string 준비시간_초 { get; set; }
		public string 가중치 { get; set; }
		/// <summary>
		/// N_TIME is the only cycle-time column kept; the sample rows' NET_CT column is not stored
		/// in this model.
		/// </summary>
		public string N_TIME { get; set; }   // NET_CT 는 사용하지 않음 N_TIME으로 대체함(일반가공 공정 전체 프로젝트에서만 사용)
		public string 적용소스 { get; set; }
		public string 적용공정 { get; set; }
		public string 적용코드 { get; set; }
	}

	
}
