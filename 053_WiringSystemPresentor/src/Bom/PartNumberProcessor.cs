/*
 * Keeps a dictionary from part number to a list of option maps, supplied by the caller, and edits
 * it in place, so anyone holding the same dictionary sees every add and removal.
 * SearchOptionFairByRevision builds a separate dictionary from one revision's part list and leaves
 * the held one untouched.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;

using WiringSystem.Presentor.Management;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.Bom
{
    public class PartNumberProcessor
    {
        private Dictionary<String, List<Dictionary<string, Boolean>>> OptionFairsDic;
        public PartNumberProcessor(Dictionary<String, List<Dictionary<string, Boolean>>> OptionFairsDic)
        {
            this.OptionFairsDic = OptionFairsDic;
        }

        /// <summary>
        /// Returns null after a message box as soon as a part number repeats. For parts A, B, A the
        /// third entry triggers this and the partly built result is discarded. An empty part list
        /// gives an empty dictionary.
        /// </summary>
        public Dictionary<String, List<Dictionary<string, Boolean>>> SearchOptionFairByRevision(Revision CurrRevision)
        {
            Dictionary<string, List<Dictionary<string, Boolean>>> TempDic = new Dictionary<string,List<Dictionary<string,bool>>>();

            //옵션품번 딕셔너리 만들어주기.
            foreach (PartList PData in CurrRevision.PartList)
            {
                if (TempDic.ContainsKey(PData.PartNumber))
                {
                    XtraMessageBox.Show(PData.PartNumber +" 품번이 중복되었습니다.");
                    return null;
                }
                    
                TempDic.Add(PData.PartNumber, PData.OptionFair);
            }

            return TempDic;
        }

        /// <summary>
        /// Scans every entry instead of doing a keyed lookup. Because keys are unique, the list has
        /// zero or one element, each an anonymous object whose single property Value is the option
        /// list.
        /// </summary>
        public IList FindOptionFair(String PartNumber)
        {
            var OptionFairList = (from OptionData in OptionFairsDic
                                  where OptionData.Key.Equals(PartNumber)
                                  select new { OptionData.Value }).ToList();

            return OptionFairList;
        }



        /// <summary>
        /// A part number that is already present keeps its first list, and the new one is ignored
        /// without notice.
        /// </summary>
        public void AddOptionFair(List<Dictionary<string, Boolean>> OptionFairList, string PartNumber)
        {
            try
            {
                if (!OptionFairsDic.ContainsKey(PartNumber))
                    OptionFairsDic.Add(PartNumber, OptionFairList);
            }
            catch (NullReferenceException e)
            {
                Debug.WriteLine("Dictionary 초기화하세요." + e.Message);
            }
        }

        public void DelOptionFair(string PartNumber)
        {
            try
            {
                OptionFairsDic.Remove(PartNumber);
            }
            catch (NullReferenceException e)
            {
                Debug.WriteLine("Dictionary 초기화하세요." + e.Message);
            }
            catch (KeyNotFoundException e)
            {
                Debug.WriteLine("삭제하려고하는 Key를 찾을 수 없습니다." + e.Message);
            }
        }
    }
}
