using System.Collections.Generic;

namespace WiringSystem.Presentor.Util
{
	/// <summary>
	/// A joint point holding its terminal and shrink tube part numbers and the circuits linked to
	/// it.
	/// </summary>
	public class JointNumberFollower
	{
		#region 생성자
		/// <summary>
		/// 생성자
		/// </summary>
		public JointNumberFollower()
		{
			//번호
			JointNumber = 0;
			//터미널
			TerminalPartNumber = "";
			//수축튜브
			ShrinkTubePartNumber = "";
			//연결 회선명들
			LinkedCircuitNames = new Dictionary<string, string>();
			//조인트 타입
			this.JointType = JointType.None;
		}
		#endregion
		#region 속성
		//번호
		public int JointNumber
		{
			get;
			set;
		}
		//터미널
		public string TerminalPartNumber
		{
			get;
			set;
		}
		//수축튜브
		public string ShrinkTubePartNumber
		{
			get;
			set;
		}
		//연결 회선명들
		public Dictionary<string, string> LinkedCircuitNames
		{
			get;
			set;
		}

		/// <summary>
		/// Starts as None until the caller sets it.
		/// </summary>
		public JointType JointType { get; set; }

		#endregion
		/// <summary>
		/// 회선명 연결시키기
		/// </summary>
		/// <param name="circuitName"></param>
		public void AddLinkCircuit(string circuitName)
		{
			//연결된 회선명에 없다면
			if (!LinkedCircuitNames.ContainsKey(circuitName))
				//새로 추가한다.
				LinkedCircuitNames.Add(circuitName, circuitName);
		}
	}
}
