using System;
using System.Collections.Generic;
using WiringSystem.Presentor.Management;
using System.Linq;
/*
 * 목적 : 20150916 버젼 1.6.3에 적용할 옵션의 Or 체크기능을 위하여 기존 조건표에서 Check Box형태로의 변경 및 유연한 Or, And 옵션 체크
 * optNode : 이진 트리 형성을 위한 기능
 * PartListOfCases : 초기 설정된 옵션 리스트로부터 파트 리스트 설정에 필요한 내용을 생성
 * 기존 PartList에서 다수의 옵션을 중복 체크하며 하나로 확장해나가던 기능이 OR로 표현된 옵션을 체크하기 위해 PartList를 분할하고 파생시켜나가는 형태로 변경됨.
 * 사용상 요구하는 조건이 강화된 것은 아니나, 기존에 사용하던 방식의 완전한 변경으로 추가적인 변경 및 인수인계가 필요.
 */
namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// 이진트리 노드 BinaryTreeNode 는 left right 노드로써 저장 된 값이 반복되어 저장 되기때문에
    /// optNode Parent 는 1st Depth 이후 Leaf에서 Root Node 방향으로의 설정을 위하여 상단에 연결된 데이터를 저장하고,
    /// optNode Index 는 해당 깊이에서 옵션 유무를 0과 1로 표현하여 Leaf 방향으로 깊이가 낮아지며 상단 Node 와 연결하기 위한 Index
    /// 예를 들어 TA1(T TD1(TA3(TA5((Leaf)TA9)(Leaf)TA5)Root)(Leaf)TA5)(Leaf TA9)) 의 터미널 구성은
    /// TA1, TD1, TA3, TA5 의 총 4개의 깊이를 가지며 각 Node의 Index와 Parent 는 아래와 같이 결정됨.
    /// First Node : 노드에는 TA1 이 보유 되며, 한 개의 왼쪽 leaf(Index=0)를 제외하고 나머지 4자식이 Children
    /// Second Node : 노드에는 TD1이 보유 되며, Parent(Root)는 TA1, index는 0(TA1 없음).
    /// 나머지 상황 편의상 생략 index는 Leaf(없으면 0, 있으면 1), Parent 노드 표시 시, 보유 Node index
    /// Leaf Node (TA1, Index 1, (Root)) -> (TD1, 0, (TA1)) -> (TA3, 1, (TD1)) -> (TA5, 1, (TA3)) 루트 방향으로 Parent 연결
    /// </summary>
    public class optNode
    {
        public readonly optNode Parent;
        public readonly int Index;
        public optNode(optNode parent, int index)
        {
            Parent = parent;
            Index = index;
        }
    }
    public class PartListOfCases
    {
        public int _depth;

        private readonly string[] _sourceList;

        private List<optNode> _leafNodes = new List<optNode>();
        private readonly List<string> exclusiveOptList;

        /// <summary>
        /// 옵션 조합에 해당하는 케이스별 PartList를 반환.
        /// </summary>
        /// <param name="optList"></param>
        /// <param name="exclOptList"></param>
        public PartListOfCases(List<string> optList, List<string> exclOptList)
        {

            List<string> sourceList = new List<string>();
            exclusiveOptList = exclOptList;
            foreach (string spart in optList)
            {
                // Splits on the expression operators and brackets, so only the option codes
                // remain; Except keeps each code once in sourceList, in first-seen order.
                string[] sparts = spart.Split(new[] { '(', ')', '+', '*', '^', '-' }, StringSplitOptions.RemoveEmptyEntries);
                var ea = sparts.Except(sourceList);
                sourceList.AddRange(ea);
            }

            if (sourceList.Contains("TA8")
                || sourceList.Contains("TA9")
                || sourceList.Contains("TD2")
                || sourceList.Contains("TD3"))
            {
                // Any one of these four codes pulls the whole group in as a mutually exclusive
                // set; this appends to the caller's list, not to a copy.
                exclusiveOptList.Add("TA8,TD2,TA9,TD3");
            }

            // The members of every exclusive group that is partly present are added, so each
            // combination assigns a value to the whole group.
            _sourceList = chkExclusivePtn(sourceList, exclusiveOptList).ToArray();
            _depth = _sourceList.Length;
            Prepare(); //이진트리 Leaf Node를 리스트에 저장
        }

        private List<string> chkExclusivePtn(List<string> sourceList, List<string> exclusiveOptList)
        {
            foreach (string s in exclusiveOptList)
            {
                string[] parts = s.Split(',');
                int chkCount = 0;

                foreach (string s1 in parts)
                {
                    if (sourceList.Contains(s1))
                    {
                        chkCount++;
                    }
                 }
                if (chkCount > 0)
                {
                    foreach (string s2 in parts)
                    {
                        if (!sourceList.Contains(s2))
                        {
                            sourceList.Add(s2);
                        }
                    }
                }
            }
            return sourceList;
        }

        /// <summary>
        /// 이진트리 Leaf Node 정의 함수
        /// </summary>
        private void Prepare()
        {
            // Two roots (option on, option off) for the first option; each level below doubles, so
            // _depth options give 2^_depth leaves, e.g. 3 options give 8.
            VisitElement(1, new optNode(null, 1));
            VisitElement(1, new optNode(null, 0));            
        }

        /// <summary>
        /// 이진트리 Leaf Node 리스트 등록 함수
        /// </summary>
        /// <param name="depth"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private void VisitElement(int depth, optNode node)
        {

            // With no options there are no leaves; getCases then returns a single empty PartList.
            if (_depth == 0) return;

            // Depth counts from 1 at the root, so leaves are stored only at the last option.
            if (depth == _depth)
            {
                _leafNodes.Add(node);
            }
            else
            {
                VisitElement(depth + 1, new optNode(node, 1));
                VisitElement(depth + 1, new optNode(node, 0));
            }
        }

        /// <summary>
        /// 옵션 조건 별 우선 순위 개체 정의 리스트 반환 함수
        /// </summary>
        /// <returns></returns>
        public List<PartList> getCases()
        {
            List <PartList> casesList = new List<PartList>();
            if (_depth == 0)
            {
                PartList cases = new PartList();                
                casesList.Add(cases);
                return casesList;
            }

            foreach (optNode node in _leafNodes)
            {
                optNode curr = node;
                List<string> optList = new List<string>();
                PartList cases = new PartList();

                // The walk goes from leaf to root, so index i = 0 maps the leaf's bit to
                // _sourceList[0] and the root's bit to the last entry.
                int i = 0;
                while(curr != null)
                {
                    if (curr.Index == 1)
                    {
                        optList.Add(_sourceList[i]);
                        
                    }
                    i++;
                    curr = curr.Parent;
                }

                List<Dictionary<string, bool>> temp = new List<Dictionary<string, bool>>();
                Dictionary<string, bool> opt = new Dictionary<string, bool>();

                foreach (string s in _sourceList)
                {
                    opt.Add(s, optList.Contains(s));                    
                }

                Boolean chkExclusive = ExclusiveChecker(opt);
                if (!chkExclusive)
                {
                    // Combinations that break an exclusive group are dropped and get no PartList.
                    continue;
                }
                temp.Add(opt);
                // Each case holds exactly one option dictionary, with every source option present
                // as true or false.
                cases.OptionFair = temp;


                casesList.Add(cases);
            }
            return casesList;
        }

        /// <summary>
        /// /옵션 조건 배타적 체크 Function
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        private Boolean ExclusiveChecker(Dictionary<string, bool> dic)
        {
            foreach (string s in exclusiveOptList)
            {
                string[] parts = s.Split(',');
                int chkCount = 0;
                int trueCount = 0;

                foreach (string s1 in parts)
                {
                    if (dic.ContainsKey(s1))
                    {
                        chkCount++;
                        if (dic[s1]) trueCount++;
                    }
                }
                // A group with only one present member is not checked; with two or more, exactly
                // one member must be on, so none-on and several-on both fail.
                if (chkCount > 1)
                {
                    if (trueCount == 0) return false;
                    else if (trueCount > 1) return false;
                }
            }
            return true;
        }
    }
}
