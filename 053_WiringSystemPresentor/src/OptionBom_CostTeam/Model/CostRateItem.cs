/*
 * Plain data holders for cost rate tables, with no behaviour beyond their constructors. Each group
 * class pairs one string key (차수, 환종, 나라 or 기간) with a 데이타 list of row objects. Each row class
 * holds its labels as strings and its figures as nullable doubles. Every constructor sets strings
 * to "" and lists to new empty lists, so a fresh object has no null string or list, while numeric
 * fields start as null so an unset figure stays distinct from 0.
 */
using System.Collections.Generic;

namespace WiringSystem.Presentor.OptionBom_CostTeam.Model
{
	/// <summary>
	/// LossRate, EtcCostManagementRate, TwistSldManagement, ScrapRate and WageRate have the same
	/// shape and differ only in type; none derives from a shared base, so code that handles them
	/// together has to treat each type separately.
	/// </summary>
	public class LossRate
	{
		public LossRate()
		{
			this.차수 = "";
			this.데이타 = new List<CostRateItem>();
		}
		public string 차수 { get; set; }
		public List<CostRateItem> 데이타 { get; set; }
	}
	public class EtcCostManagementRate
	{
		public EtcCostManagementRate()
		{
			this.차수 = "";
			this.데이타 = new List<CostRateItem>();
		}
		public string 차수 { get; set; }
		public List<CostRateItem> 데이타 { get; set; }
	}

	public class TwistSldManagement
	{
		public TwistSldManagement()
		{
			this.차수 = "";
			this.데이타 = new List<CostRateItem>();
		}
		public string 차수 { get; set; }
		public List<CostRateItem> 데이타 { get; set; }
	}
	public class ScrapRate
	{
		public ScrapRate()
		{
			this.차수 = "";
			this.데이타 = new List<CostRateItem>();
		}
		public string 차수 { get; set; }
		public List<CostRateItem> 데이타 { get; set; }
	}

	public class WageRate
	{
		public WageRate()
		{
			this.차수 = "";
			this.데이타 = new List<CostRateItem>();
		}
		public string 차수 { get; set; }
		public List<CostRateItem> 데이타 { get; set; }
	}
	/// <summary>
	/// Row type used by the five 차수-keyed groups above; its number is named value in lower case
	/// while CountryRateItem and WireCostItem use Value, so anything that matches properties by
	/// name must follow each type's casing.
	/// </summary>
	public class CostRateItem
	{
		public CostRateItem()
		{
			this.코드 = "";
			this.항목 = "";
			this.value = null;
		}
		public string 코드 { get; set; }
		public string 항목 { get; set; }
		public double? value { get; set; }
	}

	/// <summary>
	/// Holds the same CountryRateItem rows as LdcRate and TariffRate, but is keyed by 환종 instead of
	/// 나라.
	/// </summary>
	public class Rates
	{
		public Rates()
		{
			this.환종 = "";
			this.데이타 = new List<CountryRateItem>();
		}
		public string 환종 { get; set; }
		public List<CountryRateItem> 데이타 { get; set; }


	}
	public class CountryRateItem
	{
		public CountryRateItem()
		{
			this.연도 = "";
			this.Value = null;
		}
		public string 연도 { get; set; }
		public double? Value { get; set; }

	}

	public class LdcRate
	{
		public LdcRate()
		{
			this.나라 = "";
			this.데이타 = new List<CountryRateItem>();
		}
		public string 나라 { get; set; }

		public List<CountryRateItem> 데이타 { get; set; }


	}
	public class TariffRate
	{
		public TariffRate()
		{
			this.나라 = "";
			this.데이타 = new List<CountryRateItem>();
		}
		public string 나라 { get; set; }

		public List<CountryRateItem> 데이타 { get; set; }


	}
	public class WireCost
	{
		public WireCost()
		{
			this.기간 = "";
			this.무게당단가 = "";
			this.데이타 = new List<WireCostItem>();
		}
		public string 기간 { get; set; }
		/// <summary>
		/// Held as a string, unlike the numeric Value fields of its rows, so it must be parsed
		/// before any arithmetic.
		/// </summary>
		public string 무게당단가 { get; set; }
		public List<WireCostItem> 데이타 { get; set; }
	}
	public class WireCostItem
	{
		public WireCostItem()
		{
			this.구분 = "";
			this.UploadCode = "";
			this.단위 = "";
			this.통화 = "";
			this.Value = null;
		}
		public string 구분 { get; set; }
		public string UploadCode { get; set; }
		public string 단위 { get; set; }
		public string 통화 { get; set; }
		public double? Value { get; set; }
	}

	public class ProcessingCost
	{
		public ProcessingCost()
		{
			this.차수 = "";
			this.데이타 = new List<ProcessingCostItem>();
		}
		public string 차수 { get; set; }
		public List<ProcessingCostItem> 데이타 { get; set; }

	}
	public class ProcessingCostItem
	{
		public ProcessingCostItem()
		{
			this.코드 = "";
			this.공정명 = "";
			this.단위 = "";

			this.준비시간 = null;
			this.NET_CT1 = null;
			this.NET_CT2 = null;
			// NET_CT1 and NET_CT2 are nullable numbers but NET_CT수식 is a string, as are 생산수량_길이
			// and 소요량 below, so those need parsing before they can enter a calculation.
			this.NET_CT수식 = "";
			this.경비율 = null;
			this.기계경비 = null;
			this.컨베이어적용 = null;
			this.수식Type = "";
			this.ItemType = "";

			this.생산수량_길이 = "";
			this.품명 = "";
			this.자재Type = "";
			this.소요량 = "";

		}
		public string 코드 { get; set; }
		public string 공정명 { get; set; }
		public string 단위 { get; set; }

		public double? 준비시간 { get; set; }

		public double? NET_CT1 { get; set; }
		public double? NET_CT2 { get; set; }
		public string NET_CT수식 { get; set; }
		public double? 경비율 { get; set; }
		public double? 기계경비 { get; set; }
		public double? 컨베이어적용 { get; set; }
		public string 수식Type { get; set; }
		public string ItemType { get; set; }

		public string 생산수량_길이 { get; set; }
		public string 품명 { get; set; }
		public string 자재Type { get; set; }
		public string 소요량 { get; set; }

	}
}
