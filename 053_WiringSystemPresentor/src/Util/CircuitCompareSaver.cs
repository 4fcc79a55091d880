using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using WiringSystem.Presentor.Tool;
using Lemonade;

namespace WiringSystem.Presentor.Util
{
	/// <summary>
	/// Compares two circuit tables and writes only the differing records to a spreadsheet; each
	/// record's first field is overwritten with a status marker before output.
	/// </summary>
	public class CircuitCompareSaver
	{
		#region  멤버필드

		//원본 테이블, 비교대상 테이블 
		private ExcelTable m_orgTable, m_cmpTable;

		#endregion

		#region  생성자 소멸자

		//생성자
		public CircuitCompareSaver(ExcelTable orgTable, ExcelTable cmpTable)
		{
			// Both tables are only read here, but the records taken from them are marked in place,
			// so the same table instances should not be compared twice.
			m_orgTable = orgTable;
			m_cmpTable = cmpTable;
		}

		#endregion

		#region  멤버함수

		//비교 결과 저장함수
		public bool Save(string path, string orgFileName, string cmpFileName)
		{
			//회선 비교 결과 배열
			List<CircuitCompareInfo> ccrArray = GetCircuitCompareInfos();
			//없다면
			if (ccrArray.Count == 0)
			{
				//두 서브리스트가 완전 일치한다는 메시지
				MessageBox.Show("두 서브리스트 완전 일치!");
				//리턴
				return true;
			}
			//테이블로 출력 => 출력할 레코드수
			int rowCount = ccrArray.Count + 1;
			//필드명 리스트
			List<string> strFieldNames = new List<string>();
			//필드명 배열
			string[] fieldList = m_orgTable.GetFieldNames;
			//필드 명 카운트
			int fieldCount = fieldList.Length;
			// Column headers come from the original table only, so the compared table is assumed
			// to have the same field layout and count.
			for (int i = 0; i < fieldCount; i++)
			{
				//필드명 리스트에 추가
				strFieldNames.Add(fieldList[i]);
			}
			//필드명 카운트
			int colCount = strFieldNames.Count();
			//엑셀 데이터 배열
			Object[,] saveData;
			//인스턴스화
			saveData = new Object[rowCount, colCount];
			//필드명 저장
			for (int fieldIndex = 0; fieldIndex < colCount; fieldIndex++)
			{
				//필드 저장
				saveData[0, fieldIndex] = strFieldNames[fieldIndex];
			}
			//회선 비교 결과서 등록
			for (int rowIndex = 1; rowIndex < rowCount; ++rowIndex)
			{
				//현재 회선
				var cir = ccrArray[rowIndex - 1];
				//레코드 세팅
				for (int fieldIndex = 0; fieldIndex < colCount; fieldIndex++)
				{
					//필드 세팅
					saveData[rowIndex, fieldIndex] = cir.SubListRecord[fieldIndex];
				}
			}
			//파일패스 가공
			string filePath = path + RefinementFileName(orgFileName, cmpFileName);
			//엑셀 출력
			ExcelWriteUtil.WriteTable(filePath, saveData, rowCount, colCount);
			//true 리턴
			return true;
		}
		#region 회선 서브리스트 비교정보 생성
		/// <summary>
		/// 회선 비교 정보
		/// </summary>
		/// <returns>회선 서브리스트 비교 정보</returns>
		private List<CircuitCompareInfo> GetCircuitCompareInfos()
		{
			//원본 회선 그룹 맵
			var orgCugMap = CircuitCompareHelper.CreateCircuitUnityGroupMap(m_orgTable);
			//비교대상 회선 그룹 맵
			var cmpCugMap = CircuitCompareHelper.CreateCircuitUnityGroupMap(m_cmpTable);
			//작업할 회선 그룹 쌍들
			List<Pair<CircuitUnityGroup, CircuitUnityGroup>> targetPairs = new List<Pair<CircuitUnityGroup, CircuitUnityGroup>>();
			//매칭시킨 회선키 이름들
			List<string> matchedKeyNames = new List<string>();
			//원본, 비교대상 서브리스트를 서로 매칭시킨다.
			foreach (var item in orgCugMap)
			{
				//-----회선 키 이름
				var keyName = item.Key;
				//-----원본 서브리스트 아이템
				var orgCugItem = item.Value;
				//-----서브리스트 아이템이 비교대상 서브리스트 그룹 맵에 있다면
				if (cmpCugMap.ContainsKey(keyName))
				{
					//-----현재 회선 서브리스트 쌍들에 추가시킨다.
					targetPairs.Add(new Pair<CircuitUnityGroup, CircuitUnityGroup>(orgCugItem, cmpCugMap[keyName]));
					//-----매칭시킨 회선명에 추가시킨다.
					matchedKeyNames.Add(keyName);
				}
			}
			//매칭시킨 회선명에 대해서
			foreach (var matchedKey in matchedKeyNames)
			{
				//원본 리스트그룹맵에서 제거
				orgCugMap.Remove(matchedKey);
				//비교대상 리스트그룹맵에서 제거
				cmpCugMap.Remove(matchedKey);
			}
			//원본 회선 리스트들
			List<CircuitUnityGroup> orgCugList = new List<CircuitUnityGroup>(orgCugMap.Values);
			//비교대상 회선 리스트들
			List<CircuitUnityGroup> cmpCugList = new List<CircuitUnityGroup>(cmpCugMap.Values);
			//원본 회선 서브리스트 수
			var orgCugCount = orgCugList.Count;
			//비교대상 회선 서브리스트 수
			var cmpCugCount = cmpCugList.Count;
			//매칭완료시킨 원본 회선 서브리스트인덱스들
			var orgMatchedIndices = new Dictionary<int, int>();
			//매칭완료시킨 비교대상 회선 서브리스트인덱스들
			var cmpMatchedIndices = new Dictionary<int, int>();
			//원본 회선 리스트들 만큼
			for (int orgCugIndex = 0; orgCugIndex < orgCugCount; orgCugIndex++)
			{
				//-----원본 서브리스트가 매칭 완료되었다면
				if (orgMatchedIndices.ContainsKey(orgCugIndex))
					//-----넘긴다.
					continue;
				//-----원본 회선 서브리스트
				var orgLastRemainCug = orgCugList[orgCugIndex];
				//-----비교대상 회선 리스트들 만큼
				for (int cmpCugIndex = 0; cmpCugIndex < cmpCugCount; cmpCugIndex++)
				{
					//-----비교대상 서브리스트가 매칭 완료되었다면
					if (cmpMatchedIndices.ContainsKey(cmpCugIndex))
						//-----넘긴다.
						continue;
					//-----비교대상 회선
					var cmpLastRemainCug = cmpCugList[cmpCugIndex];
					//-----원본 회선에 Match 되어진다면
					if (orgLastRemainCug.ContainsCircuit(cmpLastRemainCug))
					{
						//-----매칭시키지 않았다면
						if (!orgMatchedIndices.ContainsKey(orgCugIndex))
						{
							//-----매칭시킨다.
							orgMatchedIndices.Add(orgCugIndex, orgCugIndex);
							// Once an original group is paired, later compared groups that also
							// share circuits with it stay unmatched and are reported as added.
							cmpMatchedIndices.Add(cmpCugIndex, cmpCugIndex);
							// A pair made by shared circuits may differ in membership; the group
							// comparison below reports the extra and missing circuits.
							targetPairs.Add(new Pair<CircuitUnityGroup, CircuitUnityGroup>(orgLastRemainCug, cmpLastRemainCug));
						}
					}
				}
			}
			//결과 저장소
			List<CircuitCompareInfo> result = new List<CircuitCompareInfo>();
			//비교대상으로 삼지 않은 원본 회선목록
			var orgTargetCugs = new List<CircuitUnityGroup>();
			// Original groups left without a partner are reported whole as deleted.
			for (int orgCugIndex = 0; orgCugIndex < orgCugCount; ++orgCugIndex)
			{
				//매칭이 되지 않았다면
				if (!orgMatchedIndices.ContainsKey(orgCugIndex))
					//추가
					orgTargetCugs.Add(orgCugList[orgCugIndex]);
			}
			//비교대상으로 삼지 않은 비교대상 회선목록
			var cmpTargetCugs = new List<CircuitUnityGroup>();
			// Compared groups left without a partner are reported whole as added.
			for (int cmpCugIndex = 0; cmpCugIndex < cmpCugCount; ++cmpCugIndex)
			{
				//매칭이 되지 않았다면
				if (!cmpMatchedIndices.ContainsKey(cmpCugIndex))
					//추가
					cmpTargetCugs.Add(cmpCugList[cmpCugIndex]);
			}
			//=> 원본 회선 서브리스트에서 삭제
			foreach (var cir in orgTargetCugs.SelectMany(orgLastRemainCug => orgLastRemainCug.CircuitCompareInfos.Values))
			{
				//"삭제" 라고 표시
				cir.SubListRecord[0] = "삭제";
				//추가
				result.Add(cir);
			}
			//=> 비교대상 회선 서브리스트에 추가
			foreach (var cir in cmpTargetCugs.SelectMany(cmpLastRemainCug => cmpLastRemainCug.CircuitCompareInfos.Values))
			{
				//"추가" 라고 표시
				cir.SubListRecord[0] = "추가";
				//추가
				result.Add(cir);
			}
			//매칭시킨 각 서브리스트쌍들에 대해서 회선 분석
			foreach (var pair in targetPairs)
			{
				//원본 서브리스트 아이템
				var orgCugItem = pair.FirstItem;
				//비교대상 서브리스트 아이템
				var cmpCugItem = pair.SecondItem;
				//회선 그룹 비교
				var result_circuit_group = CircuitCompareHelper.GetCircuitUnityGroupCompareResult(orgCugItem, cmpCugItem);
				//일치하지 않는다면
				if (!result_circuit_group.IsEqual)
				{
					//삭제된 회선
					var delCircuits = result_circuit_group.DeleteCircuits;
					// Every deleted name is assumed to be a key of the original group; a missing
					// key throws when the query is enumerated.
					var delCirInfos = from delCircuit in delCircuits
									  select orgCugItem.CircuitCompareInfos[delCircuit];
					//경우1. 삭제된 회선은 원본 서브리스트에는 존재하나, 비교대상 서브리스트에는 존재하지 않는다.
					foreach (var cci in delCirInfos)
					{
						//이미 추가된 회선인지 검사
						if (result.Any(cir => cir.Name.Equals(cci.Name)))
							//검사 무시
							continue;
						//"삭제" 라고 표시
						cci.SubListRecord[0] = "삭제";
						//결과에 추가
						result.Add(cci);
					}
					//추가된 회선
					var addCircuits = result_circuit_group.AddedCircuits;
					// Every added name is assumed to be a key of the compared group, for the same
					// reason.
					var addedCirInfos = from addedCircuit in addCircuits
										select cmpCugItem.CircuitCompareInfos[addedCircuit];
					//경우2. 추가된 회선은 비교대상 서브리스트에는 존재하나, 원본 서브리스트에는 존재하지 않는다.
					foreach (var cci in addedCirInfos)
					{
						//이미 추가된 회선인지 검사
						if (result.Any(cir => cir.Name.Equals(cci.Name)))
							//검사 무시
							continue;
						//"추가" 라고 표시
						cci.SubListRecord[0] = "추가";
						//결과에 추가
						result.Add(cci);
					}
					//교차하는 회선정보들 가져오기
					var crossedCircuitInfos = CircuitCompareHelper.GetCompareCircuitInfos(orgCugItem, cmpCugItem);
					//경우3. 컷팅, 터미널파트, 압착부품이 다른 경우
					foreach (var item in crossedCircuitInfos)
					{
						//원본 회선정보
						var orgCirInfo = item.FirstItem;
						//비교대상 회선정보
						var cmpCirInfo = item.SecondItem;
						//서브레코드가 다른 로우인덱스맵 정보 가져오기
						var unmatch_index_map =
							CircuitCompareHelper.GetUnMatchFieldIndiceMap(orgCirInfo, cmpCirInfo);
						//다른 인덱스맵이 없다면 넘긴다.
						if (unmatch_index_map.Count == 0) continue;
						//원본 회선 정보를 "변경" 라고 표시
						orgCirInfo.SubListRecord[0] = "변경";
						// The compared record is placed directly after the original so the arrow
						// marks it as the new version of the row above.
						cmpCirInfo.SubListRecord[0] = "└▶";
						//결과 추가
						result.Add(orgCirInfo);
						// The compared record is added by reference, so blanking its fields below
						// also changes the output row.
						result.Add(cmpCirInfo);
						//비교대상 레코드 필드 수
						var recordCount = cmpCirInfo.SubListRecord.Length;
						//각 비교대상 레코드 필드 만큼
						for (int fieldIndex = 1; fieldIndex < recordCount; fieldIndex++)
						{
							// Field 0 holds the marker and is skipped; matching fields are blanked
							// so only changed values show, e.g. with fields 1..5 and only 3
							// differing, 1, 2, 4 and 5 become empty.
							if (!unmatch_index_map.ContainsKey(fieldIndex))
								//일치하는 비교대상 레코드값들 비우기
								cmpCirInfo.SubListRecord[fieldIndex] = "";
						}
					}
				}
			}
			//결과 리턴
			return result;
		}
		#endregion
		#region 파일명 보정
		/// <summary>
		/// 비교 결과 파일명을 만든다.
		/// </summary>
		/// <param name="orgFileName">원본 파일명</param>
		/// <param name="cmpFileName">비교대상 파일명</param>
		/// <returns>보정된 파일명</returns>
		private string RefinementFileName(string orgFileName, string cmpFileName)
		{
			//문자열 빌더 인스턴스화
			var sb = new StringBuilder();
			//추가
			sb.Append("Compare_");
			// No extension or separator is added, so the caller's file names and path must supply
			// them.
			sb.Append(orgFileName);
			sb.Append("_to_");
			sb.Append(cmpFileName);
			//문자열로 반환
			return sb.ToString();
		}
		#endregion

		#endregion
	}
}
