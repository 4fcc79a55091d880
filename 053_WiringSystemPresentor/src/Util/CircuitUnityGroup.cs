using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace WiringSystem.Presentor.Util
{
	/// <summary>
	/// A set of circuits keyed by name that is compared as one unit between the two lists.
	/// </summary>
	public class CircuitUnityGroup
	{
		#region 생성자, 소멸자, 속성

		//생성자
		public CircuitUnityGroup()
		{
			CircuitCompareInfos = new Dictionary<string, CircuitCompareInfo>();
			Joints = new Dictionary<int, JointNumberFollower>();
			StartIndex = 0;
			EndIndex = 0;
		}
		//회선 서브리스트 아이템
		public Dictionary<string, CircuitCompareInfo> CircuitCompareInfos
		{
			get;
			set;
		}
		public Dictionary<int, JointNumberFollower> Joints
		{
			get;
			set;
		}
		//회선 시작 인덱스
		public int StartIndex
		{
			get;
			set;
		}

		//회선 끝 인덱스
		public int EndIndex
		{
			get;
			set;
		}

		#endregion
		//회선 서브리스트 명수로 그룹맵 키 생성
		public string GenerateKey()
		{
			//최종 키
			StringBuilder sb = new StringBuilder();
			//회선 서브리스트 명수
			List<string> circuitNames = new List<string>(CircuitCompareInfos.Keys);
			//정렬
			circuitNames.Sort();
			//추가
			foreach (var circuitName in circuitNames)
			{
				// Names are joined without a separator, so different name sets such as "A"+"BC"
				// and "AB"+"C" produce the same key.
				sb.Append(circuitName);
			}
			//문자열로 반환
			return sb.ToString();
		}
		/// <summary>
		/// True when the two groups share at least one circuit name; the test is symmetric.
		/// </summary>
		public bool ContainsCircuit(CircuitUnityGroup cug)
		{
			var cirNames = new List<string>(CircuitCompareInfos.Keys);
			return cirNames.Any(name => cug.CircuitCompareInfos.ContainsKey(name));
		}
	}
}
