using System;
using System.Collections.Generic;
using System.Linq;
using Lemonade;
using Lemonade.Mathmatics;

namespace WiringSystem.Presentor.Util
{
	/// <summary>
	/// One parsed circuit record, built from fixed column positions, that can be compared with
	/// tolerance in forward or reversed orientation.
	/// </summary>
	public class CircuitSubInfo
	{
		#region  실제 배선 길이, 중간 피박리간격

		//실제 배선 길이
		public double ActualLength
		{
			get;
			set;
		}

		//중간 피박리간격 - 1
		public double MidStripDistance1
		{
			get;
			set;
		}

		//중간 피박리간격 - 2
		public double MidStripDistance2
		{
			get;
			set;
		}

		//중간 피박리간격 - 3
		public double MidStripDistance3
		{
			get;
			set;
		}

		//중간 피박리간격 - 4
		public double MidStripDistance4
		{
			get;
			set;
		}

		#endregion

		#region  생성자 소멸자

		//생성자
		public CircuitSubInfo()
		{
			// Lists and contact objects must exist before Init, which clears and resets them.
			RelateCircuitNames = new List<string>();
			LeftContactInfo = new CircuitSubContactInfo();
			RightContactInfo = new CircuitSubContactInfo();
			//초기화
			Init();
		}

		#endregion

		#region  속성

		//연결된 회선 이름목록
		public List<string> RelateCircuitNames
		{
			get;
			set;
		}

		//왼쪽 Contact 정보
		public CircuitSubContactInfo LeftContactInfo
		{
			get;
			set;
		}

		//오른쪽 Contact 정보
		public CircuitSubContactInfo RightContactInfo
		{
			get;
			set;
		}

		#endregion

		#region 1. 회선 기본정보 비교

		#region 속성

		//회선 이름
		public string Name
		{
			get;
			set;
		}

		//P/N
		public string PartNumber
		{
			get;
			set;
		}

		//Option Code
		public string OptionCode
		{
			get;
			set;
		}

		//피복 단면적(mm^2)
		public double Square
		{
			get;
			set;
		}

		//경로 길이(mm)
		public double RouteLength
		{
			get;
			set;
		}

		//실제조정길이(mm)
		public double ActualLengthAdjustment
		{
			get;
			set;
		}

		//지철선 피박리 길이(mm)
		public double JointStripLength
		{
			get;
			set;
		}

		#endregion
		/// <summary>
		/// 서브 정보 초기화 함수
		/// </summary>
		private void Init()
		{
			//이름
			Name = "";
			//파트 넘버
			PartNumber = "";
			//옵션 코드
			OptionCode = "";
			//연결된 회선 이름목록 비움.
			RelateCircuitNames.Clear();
			//단면적
			Square = 0;
			//경로길이
			RouteLength = 0;
			//실제조정길이
			ActualLengthAdjustment = 0;
			//실제 배선 길이
			ActualLength = 0;
			//지철선 피박리 길이
			JointStripLength = 0;
			//중간 피박리간격 - 1
			MidStripDistance1 = 0;
			//중간 피박리간격 - 2
			MidStripDistance2 = 0;
			//중간 피박리간격 - 3
			MidStripDistance3 = 0;
			//중간 피박리간격 - 4
			MidStripDistance4 = 0;
			//왼쪽 Contact 초기화
			LeftContactInfo.Init();
			//오른쪽 Contact 초기화
			RightContactInfo.Init();
		}
		//레코드 값으로 회선정보 세팅하기
		public void SetRecord(string[] subItems)
		{
			//초기화
			Init();
			//이름
			Name = subItems[0];
			//파트 넘버
			PartNumber = subItems[58];
			//옵션 코드
			OptionCode = subItems[76];
			//연결된 회선 배열
			for (int index = 60; index <= 64; ++index)
			{
				//-----이름이 존재한다면
				if (!string.IsNullOrEmpty(subItems[index]))
					//-----추가
					RelateCircuitNames.Add(subItems[index]);
			}
			//연결된 회선이 1개 이상이라면 오름차순 정렬
			if (RelateCircuitNames.Count > 1) RelateCircuitNames.Sort();
			//단면적
			Square = StringUtil.ToDouble(subItems[3]);
			//회선 경로 길이
			RouteLength = StringUtil.ToDouble(subItems[29]);
			//실제조정길이
			ActualLengthAdjustment = StringUtil.ToDouble(subItems[30]);
			//실제 배선 길이
			ActualLength = StringUtil.ToDouble(subItems[5]);
			//지철선 피박리 길이
			JointStripLength = StringUtil.ToDouble(subItems[75]);
			//중간 피박리간격 - 1
			MidStripDistance1 = StringUtil.ToDouble(subItems[54]);
			//중간 피박리간격 - 2
			MidStripDistance2 = StringUtil.ToDouble(subItems[55]);
			//중간 피박리간격 - 3
			MidStripDistance3 = StringUtil.ToDouble(subItems[56]);
			//중간 피박리간격 - 4
			MidStripDistance4 = StringUtil.ToDouble(subItems[57]);
			//======== 왼쪽 Contact Information
			LeftContactInfo.ConnectorPartNumber = subItems[37];
			// Column positions are fixed; a record shorter than 77 fields throws on indexing.
			LeftContactInfo.ConnectorLocation = subItems[38];
			LeftContactInfo.CavityNumber = subItems[36];
			LeftContactInfo.TerminalNumber = subItems[10];
			LeftContactInfo.TerminalNumber2 = subItems[15];
			LeftContactInfo.TerminalNumber3 = subItems[16];
			LeftContactInfo.PressComponentNumber = subItems[8];
			LeftContactInfo.PressComponentNumber1 = subItems[19];
			LeftContactInfo.PressComponentNumber2 = subItems[20];
			LeftContactInfo.PressComponentNumber3 = subItems[21];
			LeftContactInfo.PressComponentNumber4 = subItems[22];
			LeftContactInfo.PressComponentNumber5 = subItems[23];
			LeftContactInfo.WireStripLength = StringUtil.ToDouble(subItems[6]);
			LeftContactInfo.WireCorrectionLength = StringUtil.ToDouble(subItems[33]);
			LeftContactInfo.CavityCorrectionLength = StringUtil.ToDouble(subItems[31]);
			LeftContactInfo.ShieldCutLength = StringUtil.ToDouble(subItems[73]);
			//======== 오른쪽 Contact Information
			RightContactInfo.ConnectorPartNumber = subItems[41];
			RightContactInfo.ConnectorLocation = subItems[42];
			RightContactInfo.CavityNumber = subItems[40];
			RightContactInfo.TerminalNumber = subItems[13];
			RightContactInfo.TerminalNumber2 = subItems[17];
			RightContactInfo.TerminalNumber3 = subItems[18];
			RightContactInfo.PressComponentNumber = subItems[14];
			RightContactInfo.PressComponentNumber1 = subItems[24];
			RightContactInfo.PressComponentNumber2 = subItems[25];
			RightContactInfo.PressComponentNumber3 = subItems[26];
			RightContactInfo.PressComponentNumber4 = subItems[27];
			RightContactInfo.PressComponentNumber5 = subItems[28];
			RightContactInfo.WireStripLength = StringUtil.ToDouble(subItems[7]);
			RightContactInfo.WireCorrectionLength = StringUtil.ToDouble(subItems[34]);
			RightContactInfo.CavityCorrectionLength = StringUtil.ToDouble(subItems[32]);
			RightContactInfo.ShieldCutLength = StringUtil.ToDouble(subItems[74]);
		}
		//회선정보 소수부 값들 가져오기
		public List<double> GetDecimalValues()
		{
			// Only these five values go into the basic comparison; mid strip distances are
			// compared separately because they depend on orientation.
			List<double> decimalValues = new List<double>()
			                             	{
			                             		Square,
			                             		RouteLength,
			                             		ActualLengthAdjustment,
			                             		ActualLength,
			                             		JointStripLength
			                             	};
			return decimalValues;
		}
		//비교 : 기본 정보에서 => 주로 소수부 값들만 비교
		private bool BasicEqual(CircuitSubInfo csi)
		{
			//이름
			if (!Name.Equals(csi.Name)) return false;
			//파트 넘버
			if (!PartNumber.Equals(csi.PartNumber)) return false;
			//옵션 코드
			if (!OptionCode.Equals(csi.OptionCode)) return false;
			//연결된 회선 갯수
			var relateCircuitCount = RelateCircuitNames.Count;
			// Related names are sorted in SetRecord, so an element-wise comparison ignores their
			// column order.
			var csiCircuitCount = csi.RelateCircuitNames.Count;
			//연결된 회선 갯수가 다르면 false
			if (!(relateCircuitCount == csiCircuitCount)) return false;
			//갯수가 같다면 이름이 모두 일치하는지 검사
			for (int i = 0; i < relateCircuitCount; i++)
			{
				//일치하지 않는다면 바로 false
				if (!RelateCircuitNames[i].Equals(csi.RelateCircuitNames[i])) return false;
			}
			//소수부 값만 가져오기
			List<double> self_decimal = GetDecimalValues();
			List<double> csi_decimal = csi.GetDecimalValues();
			//갯수
			var numOfDec = self_decimal.Count;
			// Values closer than 0.0001 count as equal, so tiny parse differences are not reported
			// as changes.
			for (int i = 0; i < numOfDec; i++)
			{
				//수의 차이가 오차 범위보다 더 크다면 false
				if (!MathUtil.IsSame(self_decimal[i], csi_decimal[i], 0.0001)) return false;
			}
			return true;
		}

		#endregion

		#region 2. 지철선

		//둘이 같다면
		public bool EqualCheckForJointCircuit(CircuitSubInfo csi)
		{
			//비교 : 기본 정보에서
			if (!BasicEqual(csi)) return false;
			//1. 공통 : 왼쪽 연결 하단 부품 번호 자체가 같고, 오른쪽 연결 하단부품 번호가 같음
			if (LeftContactInfo.ConnectorLocation.Equals(csi.LeftContactInfo.ConnectorLocation) &&
				RightContactInfo.ConnectorLocation.Equals(csi.RightContactInfo.ConnectorLocation))
			{
				//2. (일반)정방향: 왼쪽 하단 부품번호가 같고, 오른쪽 하단 부품번호도 같으며, 중간 억압 간격도 같다.
				if (LeftContactInfo.EqualExceptFollowParts(csi.LeftContactInfo) &&
					RightContactInfo.EqualExceptFollowParts(csi.RightContactInfo) &&
					EqualMidStripDistances(csi, false))
				{
					//true 리턴
					return true;
				}
			}
			//3. 공통 : 왼쪽 연결 하단 부품 번호가 반대쪽 하단 부품 번호과 같고, 오른쪽 연결 하단부품 번호와 다른쪽 하단 부품 번호가 같음
			if (LeftContactInfo.ConnectorLocation.Equals(csi.RightContactInfo.ConnectorLocation) &&
				RightContactInfo.ConnectorLocation.Equals(csi.LeftContactInfo.ConnectorLocation))
			{
				//4. (예외적)역방향: 이 회선의 왼쪽 하단 부품번호가 csi의 오른쪽 부품번호, 이 회선의 오른쪽 하단 부품번호가 csi 의 왼쪽 부품번호 과 같고, 중간 억압 간격도 같다.
				if (LeftContactInfo.EqualExceptFollowParts(csi.RightContactInfo) &&
					RightContactInfo.EqualExceptFollowParts(csi.LeftContactInfo) &&
					EqualMidStripDistances(csi, true))
				{
					//true 리턴
					return true;
				}
			}
			//다 틀리면 false
			return false;
		}

		#endregion

		#region  3. 그 외(비 지철선)

		//완벽하게 같은가?
		public bool TotallyEqual(CircuitSubInfo csi)
		{
			//비교 : 기본 정보에서
			if (!BasicEqual(csi)) return false;
			//1. 공통 : 왼쪽 연결 하단 부품 번호 자체가 같고, 오른쪽 연결 하단부품 번호가 같음
			if (LeftContactInfo.ConnectorLocation.Equals(csi.LeftContactInfo.ConnectorLocation) &&
				RightContactInfo.ConnectorLocation.Equals(csi.RightContactInfo.ConnectorLocation))
			{
				//2. (일반)정방향: 왼쪽 하단 부품번호가 같고, 오른쪽 하단 부품번호도 같으며, 중간 억압 간격도 같다.
				if (LeftContactInfo.TotallyEqual(csi.LeftContactInfo) &&
					RightContactInfo.TotallyEqual(csi.RightContactInfo) &&
					EqualMidStripDistances(csi, false))
				{
					//true 리턴
					return true;
				}
			}
			//3. 공통 : 왼쪽 연결 하단 부품 번호가 반대쪽 하단 부품 번호과 같고, 오른쪽 연결 하단부품 번호와 다른쪽 하단 부품 번호가 같음
			if (LeftContactInfo.ConnectorLocation.Equals(csi.RightContactInfo.ConnectorLocation) &&
				RightContactInfo.ConnectorLocation.Equals(csi.LeftContactInfo.ConnectorLocation))
			{
				//4. (예외적)역방향: 이 회선의 왼쪽 하단 부품번호가 csi의 오른쪽 부품번호, 이 회선의 오른쪽 하단 부품번호가 csi 의 왼쪽 부품번호 과 같고, 중간 억압 간격도 같다.
				if (LeftContactInfo.TotallyEqual(csi.RightContactInfo) &&
					RightContactInfo.TotallyEqual(csi.LeftContactInfo) &&
					EqualMidStripDistances(csi, true))
				{
					//true 리턴
					return true;
				}
			}
			//다 틀리면 false
			return false;
		}

		#endregion

		#region 회선 중간 피박리간격 정보 비교

		/// <summary>
		/// 회선의 중간 피박리 간격을 비교해본다.
		/// </summary>
		/// <param name="csi">비교 대상 회선 정보</param>
		/// <param name="reverse">비교정보를 역방향으로 할 것인지 여부</param>
		/// <returns>비교결과</returns>
		public bool EqualMidStripDistances(CircuitSubInfo csi, bool reverse)
		{
			//self
			var self_vals = MidStripDistances;
			//other
			var other_vals = csi.MidStripDistances;
			//둘다 없다면
			if (self_vals.Count == 0 && other_vals.Count == 0) return true;
			//갯수가 다르면
			if (!(self_vals.Count == other_vals.Count)) return false;
			//값 수
			var valCount = other_vals.Count;
			//뒤집어서 비교해야 한다면
			if (reverse)
			{
				//역으로 한다.
				other_vals.Reverse();
				//"실제 배선 길이" 를 얻어낸다.
				var totalCabelLength = csi.ActualLength;
				//전체 길이에서 뺀 값으로 변환
				for (int index = 0; index < valCount; index++)
				{
					// In reverse, a distance d from one end becomes total length minus d from the
					// other end, e.g. 100 - 30 = 70, and the order is reversed to match.
					var oneVal = other_vals[index];
					other_vals[index] = totalCabelLength - oneVal;
				}
			}
			//값 수 만큼 반복
			for (int index = 0; index < valCount; index++)
			{
				//같지 않다면
				if (!MathUtil.IsSame(self_vals[index], other_vals[index], 0.0001))
					//여부 반환
					return false;
			}
			//true 반환
			return true;
		}
		/// <summary>
		/// 중간 피박리간격 정보들
		/// </summary>
		public List<double> MidStripDistances
		{
			// Only positive distances are kept, so empty or zero columns and missing values
			// compare as equal; a new list is built on every call, so reversing it leaves the
			// properties unchanged.
			get
			{
				//결과
				var result = new List<double>();
				//추가
				if (this.MidStripDistance1 > 0)
					result.Add(this.MidStripDistance1);
				//추가
				if (this.MidStripDistance2 > 0)
					result.Add(this.MidStripDistance2);
				//추가
				if (this.MidStripDistance3 > 0)
					result.Add(this.MidStripDistance3);
				//추가
				if (this.MidStripDistance4 > 0)
					result.Add(this.MidStripDistance4);
				return result;
			}
		}
		#endregion
	}
}
