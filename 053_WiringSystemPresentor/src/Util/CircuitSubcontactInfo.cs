using System;
using System.Collections.Generic;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Util
{
	/// <summary>
	/// Data for one end of a circuit: connector, cavity, terminals, crimp parts and the lengths
	/// used for cutting.
	/// </summary>
	public class CircuitSubContactInfo
	{
		#region  속성

		//Connector P/N
		public string ConnectorPartNumber
		{
			get;
			set;
		}

		//하부 부품 번호(Connector Location)
		public string ConnectorLocation
		{
			get;
			set;
		}

		//캐비티 번호
		public string CavityNumber
		{
			get;
			set;
		}

		//터미널 번호
		public string TerminalNumber
		{
			get;
			set;
		}

		//터미널 번호 2
		public string TerminalNumber2
		{
			get;
			set;
		}

		//터미널 번호 3
		public string TerminalNumber3
		{
			get;
			set;
		}

		//압착부품(V1) 번호
		public string PressComponentNumber
		{
			get;
			set;
		}

		//압착부품(V2) 번호#1
		public string PressComponentNumber1
		{
			get;
			set;
		}

		//압착부품(V2) 번호#2
		public string PressComponentNumber2
		{
			get;
			set;
		}

		//압착부품(V2) 번호#3
		public string PressComponentNumber3
		{
			get;
			set;
		}

		//압착부품(V2) 번호#4
		public string PressComponentNumber4
		{
			get;
			set;
		}

		//압착부품(V2) 번호#5
		public string PressComponentNumber5
		{
			get;
			set;
		}

		//전선 피박리 길이(mm)
		public double WireStripLength
		{
			get;
			set;
		}

		//전선 보정 길이(mm)
		public double WireCorrectionLength
		{
			get;
			set;
		}

		//Cavity 보정길이(mm)
		public double CavityCorrectionLength
		{
			get;
			set;
		}

		//차폐 선 컷팅 길이(mm)
		public double ShieldCutLength
		{
			get;
			set;
		}

		#endregion
		/// <summary>
		/// 초기화
		/// </summary>
		public void Init()
		{
			//Connector P/N
			ConnectorPartNumber = "";
			//하부 부품 번호(Connector Location)
			ConnectorLocation = "";
			//캐비티 번호
			CavityNumber = "";
			//터미널 번호
			TerminalNumber = "";
			//터미널 번호 2
			TerminalNumber2 = "";
			//터미널 번호 3
			TerminalNumber3 = "";
			//압착부품(V1) 번호
			PressComponentNumber = "";
			//압착부품(V2) 번호#1
			PressComponentNumber1 = "";
			//압착부품(V2) 번호#2
			PressComponentNumber2 = "";
			//압착부품(V2) 번호#3
			PressComponentNumber3 = "";
			//압착부품(V2) 번호#4
			PressComponentNumber4 = "";
			//압착부품(V2) 번호#5
			PressComponentNumber5 = "";
			//전선 피박리 길이(mm)
			WireStripLength = 0;
			//전선 보정 길이(mm)
			WireCorrectionLength = 0;
			//Cavity 보정길이(mm)
			CavityCorrectionLength = 0;
			//차폐 선 컷팅 길이(mm)
			ShieldCutLength = 0;
		}
		//모두 일치하는가?
		public bool TotallyEqual(CircuitSubContactInfo ccpi)
		{
			//Connector Location
			if (!ConnectorLocation.Equals(ccpi.ConnectorLocation)) return false;
			//Cavity Number
			if (!CavityNumber.Equals(ccpi.CavityNumber)) return false;
			//P/N 들
			List<string> pn_list = GetPartNumbers();
			// Both lists always have ten entries, so indexing by this count stays in range.
			List<string> ccpi_pn_list = ccpi.GetPartNumbers();
			//P/N 갯수
			var pn_count = pn_list.Count;
			for (int index = 0; index < pn_count; index++)
			{
				//하나라도 일치하지 않는다면
				if (!pn_list[index].Equals(ccpi_pn_list[index]))
					//false
					return false;
			}
			//실수 값 비교 만약 그것도 아니면
			if (!PassDecimalVals(ccpi)) return false;
			//true 리턴
			return true;
		}

		/// <summary>
		/// Unlike TotallyEqual, terminal and crimp part numbers are not compared here; only
		/// connector, cavity and lengths must match.
		/// </summary>
		public bool EqualExceptFollowParts(CircuitSubContactInfo ccpi)
		{
			//Connector P/N
			if (!ConnectorPartNumber.Equals(ccpi.ConnectorPartNumber)) return false;
			//Connector Location
			if (!ConnectorLocation.Equals(ccpi.ConnectorLocation)) return false;
			//Cavity Number
			if (!CavityNumber.Equals(ccpi.CavityNumber)) return false;
			//실수 값 비교 만약 그것도 아니면
			if (!PassDecimalVals(ccpi)) return false;
			//true 리턴
			return true;
		}
		/// <summary>
		/// 연관 파트 넘버들
		/// </summary>
		/// <returns></returns>
		public List<string> GetPartNumbers()
		{
			//결과 리턴
			List<string> result = new List<string>()
			                      	{
			                      		ConnectorPartNumber,
			                      		TerminalNumber,
			                      		TerminalNumber2,
			                      		TerminalNumber3,
			                      		PressComponentNumber,
			                      		PressComponentNumber1,
			                      		PressComponentNumber2,
			                      		PressComponentNumber3,
			                      		PressComponentNumber4,
			                      		PressComponentNumber5
			                      	};
			return result;
		}
		//소수값 비교
		private bool PassDecimalVals(CircuitSubContactInfo ccpi)
		{
			//전선 피박리 길이(mm)
			if (!MathUtil.IsSame(WireStripLength, ccpi.WireStripLength, 0.0001)) return false;
			//전선 보정 길이(mm)
			if (!MathUtil.IsSame(WireCorrectionLength, ccpi.WireCorrectionLength, 0.0001)) return false;
			//Cavity 보정길이(mm)
			if (!MathUtil.IsSame(CavityCorrectionLength, ccpi.CavityCorrectionLength, 0.0001)) return false;
			//차폐 선 컷팅 길이(mm)
			if (!MathUtil.IsSame(ShieldCutLength, ccpi.ShieldCutLength, 0.0001)) return false;
			//true 리턴
			return true;
		}
	}
}
