using System;
using System.Linq;
using System.Collections.Generic;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using ZenbeNex;
// using Lemonade.Geometry; (no file declares this namespace)
// using Lemonade.WinFormsAdapter; (no file declares this namespace)
using System.Drawing;
// using Lemonade.Geometry.LinearAlgebra2D; (no file declares this namespace)
using MongoRepository;
// using ZenbeNex.Editors; (no file declares this namespace)
// using Lemonade.Geometry.PlanarGraph; (no file declares this namespace)
// using Lemonade.Diagram; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Math; (no file declares this namespace)
using MsgPack.Serialization;
// using CircuitDesignPackage.Centerstrip; (no file declares this namespace)
using System.Windows.Forms;
using LocalizationPackage;

namespace CircuitDesignPackage.Misc
{
    /// <summary>
    /// One option record. The constructor gives every instance a fresh GUID Id, an empty ParentId
    /// and Option, and Or set to true. Level is left at 0.
    /// </summary>
#if DUPLICATE_COPY // OptData builds from 009_CircuitDesignPackage/src/Misc/OptData.cs
    public class OptData
    {
        public string Option;
        public string Id;
        public string ParentId;
        public bool Or;
        public int Level;

        public OptData()
        {
            Id = Guid.NewGuid().ToString();
            ParentId = "";
            Option = "";
            Or = true;
        }
    }
#endif

        // 노드를 구현한 클래스입니다.
    public class optNode
    {
        // 부모 노드를 추후 활용하기 위해 기록하는 필드입니다.
        public readonly optNode Parent;

        // 조합시 템플릿의 경로를 잡기 위한 인덱스 값입니다.
        public readonly int Index;

        # region " Constructor "

        /// <summary>
        /// Parent is null only for the two roots made by Combination.Prepare. Index is 1 when the
        /// element is taken into the subset and 0 when it is left out.
        /// </summary>
        public optNode(optNode parent, int index)
        {
            Parent = parent;
            Index = index;
        }

        #endregion
    }


    /// <summary>
    /// Enumerates every subset of the given strings, 2^n of them, including the full set and the
    /// empty one. The whole tree is built up front, so memory grows as 2^n: 20 elements already
    /// mean over a million leaves.
    /// </summary>
    public class Combination
    {
        /// <summary>
        /// Depth를 기록합니다.
        /// </summary>
        private readonly int _depth;

        /// <summary>
        /// 조합을 수행할 원본 집합을 길이 순으로 보관하고 있습니다.
        /// </summary>
        private readonly string[] _sourceList;

        /// <summary>
        /// 최 하단 리프를 저장합니다.
        /// </summary>
        private List<optNode> _leafNodes = new List<optNode>();

        # region " Constructor "

        /// <summary>
        /// 입력된 집합을 기준으로 해당 인스턴스를 초기화합니다.
        /// </summary>
        /// <param name="elems"> 조합을 수행할 집합입니다 </param>
        public Combination(string[] elems)
        {
            // An empty array leaves _sourceList null and no leaves, so Combinations yields
            // nothing. A null array throws from Count().
            if (elems.Count() == 0)
                return;

            // Duplicates are kept, so two equal strings produce repeated subsets.
            _sourceList = elems.ToArray();
            _depth = _sourceList.Length;

            Prepare();
        }

        #endregion

        /// <summary>
        /// 모든 조합의 경우를 탐색합니다.
        /// 즉, Traverse 합니다.
        /// </summary>
        private void Prepare()
        {
            // The include branch is visited before the exclude branch at every level, and this
            // fixes the output order: the full set comes first and the empty set last.
            VisitElement(1, new optNode(null, 1));
            VisitElement(1, new optNode(null, 0));
        }

        /// <summary>
        /// depth counts from 1 at the roots, and a node at depth _depth is a leaf. Every path from
        /// a leaf to its root therefore holds exactly _depth decisions.
        /// </summary>
        private void VisitElement(int depth, optNode node)
        {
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
        /// 마지막 잎 갯수만큼 순환시켜 조합들
        /// </summary>
        public IEnumerable<string[]> Combinations()
        {
            // The walk starts at the leaf, so the leaf's Index decides _sourceList[0] and each
            // step to a parent decides the next element. Results keep source order. For {"A","B"}
            // the output is [A,B], [B], [A], [].
            foreach (var leaf in _leafNodes)
            {
                var node = leaf;
                var elems = new List<string>();
                var index = 0;

                while (node != null)
                {
                    if (node.Index == 1)
                    {
                        elems.Add(_sourceList[index]);
                    }

                    index++;
                    node = node.Parent;
                }

                yield return elems.ToArray();
            }
        }
    }


    public class SimpleProjectData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Rev { get; set; }

        public SimpleProjectData()
        {

        }
    }

#if DUPLICATE_COPY // StringSplitInfo builds from 009_CircuitDesignPackage/src/Misc/TextUtil.cs
    public class StringSplitInfo
    {
        public StringSplitInfo(string singleTxt, int nextNewLineCount)
        {
            SingleText = singleTxt;
            NextNewLineCount = nextNewLineCount;
        }

        public string SingleText { get; set; }
        public int NextNewLineCount { get; set; }
    }
#endif

#if DUPLICATE_COPY // SymbolXmlMatchTable builds from 009_CircuitDesignPackage/src/Misc/TextUtil.cs
    public class SymbolXmlMatchTable
    {
        public string XmlObjId;
        public string XmlSymbolId;
        public string LibraryId;
        public string Series;
        public string VendorPartnumber;
        public string CustomerPartnumber;
        public string Type;
        public string SubType;
    }
#endif

    /// <summary>
    /// One row of wire input. Both constructors leave every string non-null, which Equals relies on
    /// because it calls Equals on this instance's fields.
    /// </summary>
#if DUPLICATE_COPY // WireInputData builds from 009_CircuitDesignPackage/src/Misc/WireInputData.cs
    public class WireInputData
    {
        public WireInputData()
        {
            this.CavityId = string.Empty;
            this.CavityNum = string.Empty;
            this.Name = string.Empty;
            this.Material = string.Empty;
            this.Csa = string.Empty;
            this.Color = string.Empty;
            this.OptionExpression = string.Empty;
            this.AdjLen = 0;
            this.Direction = "◁";
            this.WireId = string.Empty;
        }

        /// <summary>
        /// Field-by-field copy. A null wid throws.
        /// </summary>
        public WireInputData(WireInputData wid)
        {
            this.CavityId = wid.CavityId;
            this.CavityNum = wid.CavityNum;
            this.Name = wid.Name;
            this.Material = wid.Material;
            this.Csa = wid.Csa;
            this.Color = wid.Color;
            this.OptionExpression = wid.OptionExpression;
            this.AdjLen = wid.AdjLen;
            this.Direction = wid.Direction;
            this.WireId = wid.WireId;
        }

        public string CavityId { get; set; }
        public string CavityNum { get; set; }
        public string Name { get; set; }
        public string OptionExpression { get; set; }
        public string Material { get; set; }
        public string Csa { get; set; }
        public string Color { get; set; }
        public int AdjLen { get; set; }
        public string Direction { get; set; }
        public string WireId { get; set; }

        /// <summary>
        /// Two rows are equal only when all nine strings match by ordinal, case-sensitive
        /// comparison and AdjLen matches. A null field on this instance throws instead of returning
        /// false.
        /// </summary>
        public override bool Equals(object obj)
        {
            WireInputData castObj = obj as WireInputData;
            if (castObj == null)
                return false;

            if (!CavityId.Equals(castObj.CavityId)) return false;

            if (!CavityNum.Equals(castObj.CavityNum)) return false;

            if (!Name.Equals(castObj.Name)) return false;

            if (!OptionExpression.Equals(castObj.OptionExpression)) return false;

            if (!Material.Equals(castObj.Material)) return false;

            if (!Csa.Equals(castObj.Csa)) return false;

            if (!Color.Equals(castObj.Color)) return false;

            if (!AdjLen.Equals(castObj.AdjLen)) return false;

            if (!Direction.Equals(castObj.Direction)) return false;

            if (!WireId.Equals(castObj.WireId)) return false;

            return true;
        }
    }
#endif

    /// <summary>
    /// Comparison for wire rows, in the shape List&lt;WireInputData&gt;.Sort expects. Rows order by
    /// numeric cavity number, then by the cavity's row position on the Others layer, higher Y
    /// first.
    /// </summary>
    public class WireInputDataSorter
    {
        private readonly CircuitDesignPackage.Document.ICircuitDesign _design;
        private readonly ZenbeNex.ILayer _lyr;
        public WireInputDataSorter(CircuitDesignPackage.Document.ICircuitDesign design)
        {
            _design = design;
            // Figures are looked up only on the layer named after MfgLayerCategory.Others.
            _lyr = AppHelper.GetLayer(design, CircuitDesignPackage.MfgLayerCategory.Others.ToString());
        }

        public int Sort(WireInputData wid1, WireInputData wid2)
        {
            int wid1CavityNum = 0;
            int wid2CavityNum = 0;

            // TryParse sets the value to 0 on failure, so an empty or non-numeric CavityNum sorts
            // together with "0".
            int.TryParse(wid1.CavityNum, out wid1CavityNum);
            int.TryParse(wid2.CavityNum, out wid2CavityNum);

            int result = wid1CavityNum.CompareTo(wid2CavityNum);

            if (result == 0)
            {
                var cavityS1 = FindQueries.Schm(_design, wid1.CavityId);
                var cavityS2 = FindQueries.Schm(_design, wid2.CavityId);

                double wid1RowBottomY = RowBottomY(cavityS1);
                double wid2RowBottomY = RowBottomY(cavityS2);

                // The order is descending on Y: a row at Y 50 comes before one at Y 10. Rows whose
                // cavity or figure is not found get double.MaxValue, so they come first among
                // equal cavity numbers.
                if (wid1RowBottomY > wid2RowBottomY)
                {
                    return -1;
                }
                else if (wid1RowBottomY < wid2RowBottomY)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Returns the lowest Y1 of the first child rectangles of the matched compound figures.
        /// With none, the result is double.MaxValue.
        /// </summary>
        private double RowBottomY(CircuitDesignPackage.Connectivity.SchmConn cavityS)
        {
            if (cavityS == null || cavityS.MatchIds.Count == 0)
                return double.MaxValue;

            double rowBottomY = double.MaxValue;
            foreach(string figId in cavityS.MatchIds.Keys)
            {
                var cavitySyms = _lyr.FindFigure(figId) as ZenbeNex.CompoundFigure;
                // Figures that are missing, not compound, or empty are skipped rather than failing
                // the comparison.
                if (cavitySyms == null || cavitySyms.Figures.Count == 0)
                    continue;

                var parentRect = cavitySyms.Figures[0] as ZenbeNex.Kernel.IRect;
                if(parentRect == null)
                    continue;

                rowBottomY = Math.Min(rowBottomY, parentRect.Y1);
            }

            return rowBottomY;
        }
    }

#if DUPLICATE_COPY // WireSpec builds from 009_CircuitDesignPackage/src/Misc/WireSpecs.cs
    public class WireSpec
    {
        public WireSpec()
        {
            Id = string.Empty;
            Material = string.Empty;
            CSA = string.Empty;
            Color = string.Empty;
        }

        public string Id { get; set; }

        public string Material { get; set; }

        public string CSA { get; set; }

        public string Color { get; set; }
    }
#endif

#if DUPLICATE_COPY // WireSpecs builds from 009_CircuitDesignPackage/src/Misc/WireSpecs.cs
    public class WireSpecs
    {
        public WireSpecs()
        {
            Id = string.Empty;
            csa = string.Empty;
            wirespec = string.Empty;
            wirusual = string.Empty;
        }

        public string Id { get; set; }
        public string csa { get; set; }
        public string wirespec { get; set; }
        public string wirusual { get; set; }
    }
#endif

#if DUPLICATE_COPY // AutoCompleteName builds from 009_CircuitDesignPackage/src/Misc/AutoCompleteName.cs
    public class AutoCompleteName
    {
        public AutoCompleteName(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }
#endif

    #region CVTreeNode

    /// <summary>
    /// A category tree node, serialized with MessagePack by the member numbers below. Changing a
    /// number breaks reading data written with the old one.
    /// </summary>
#if DUPLICATE_COPY // CVTreeNode builds from 009_CircuitDesignPackage/src/Misc/CVTreeNode.cs
    public class CVTreeNode : ICircuitEntity, IEntity
    {
        public CVTreeNode()
        {
            Id = ZenbeNex.Generator.NewId();
            ParentId = string.Empty;
            Name = string.Empty;
            Level = 0;
            // Catg starts at -1, not 0.
            Catg = -1;
            Attrs = new Dictionary<string, string>();
        }

        /// <summary>
        /// Chains to the default constructor so Attrs and Catg are set up. The generated Id is then
        /// replaced by the given one.
        /// </summary>
        public CVTreeNode(string id, string parentId, string name, int level)
            : this()
        {
            Id = id;
            ParentId = parentId;
            Name = name;
            Level = level;
        }

        /// <summary>
        /// Keeps the source Id; Copy() gives a new one. This node keeps its own Attrs dictionary,
        /// filled from the source by DictionaryUtil.Copy, so the two do not share one.
        /// </summary>
        public CVTreeNode(CVTreeNode node)
            : this(node.Id, node.ParentId, node.Name, node.Level)
        {
            Catg = node.Catg;
            Lemonade.DictionaryUtil.Copy(node.Attrs, Attrs);
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string ParentId { get; set; }

        [MessagePackMember(3)]
        public string Name { get; set; }
        [MessagePackMember(4)]
        public int Catg { get; set; }

        [MessagePackMember(5)]
        public Dictionary<string, string> Attrs { get; set; }

        [MessagePackMember(6)]
        public int Level { get; set; }

        public CVTreeNode Copy()
        {
            CVTreeNode copyNode = new CVTreeNode(this);
            // A fresh Id keeps the copy from overwriting the source when both go into a
            // CVTreeStructure, whose Nodes are keyed by Id.
            copyNode.Id = Generator.NewId();

            return copyNode;
        }

        /// <summary>
        /// Inserts or overwrites. A null key throws.
        /// </summary>
        public void AttributeAdder(string key, string val)
        {
            if (Attrs.ContainsKey(key))
                Attrs[key] = val;
            else
                Attrs.Add(key, val);
        }

        /// <summary>
        /// Returns null for a missing key, so a stored null value and absence look the same.
        /// </summary>
        public string FindAttribute(string key)
        {
            if (Attrs.ContainsKey(key))
                return Attrs[key];
            else
                return null;
        }
    }
#endif

    #endregion

    #region CVTreeStructure

    /// <summary>
    /// Nodes are keyed by node Id. Id and Nodes carry MessagePack member numbers; FirstCreate
    /// carries none.
    /// </summary>
#if DUPLICATE_COPY // CVTreeStructure builds from 009_CircuitDesignPackage/src/Misc/CVTreeStructure.cs
    public class CVTreeStructure : IEntity
    {
        public CVTreeStructure()
        {
            Id = string.Empty;
            Nodes = new Dictionary<string, CVTreeNode>();
            FirstCreate = false;
        }

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public Dictionary<string, CVTreeNode> Nodes { get; set; }

        public bool FirstCreate { get; set; }

        /// <summary>
        /// Each node goes through RemoveNode, so nodes with a null or empty Id are skipped. Only
        /// the given nodes go: entries whose ParentId points at them stay in Nodes.
        /// </summary>
        public void RemoveNodes(IEnumerable<CVTreeNode> nodes)
        {
            foreach (var node in nodes)
            {
                RemoveNode(node.Id);
            }
        }

        /// <summary>
        /// A null list is ignored, and ids not present are ignored by Dictionary.Remove. A null id
        /// inside the list throws.
        /// </summary>
        public void RemoveNodes(List<string> nodeIds)
        {
            if (nodeIds == null)
                return;

            foreach (var nodeId in nodeIds)
            {
                Nodes.Remove(nodeId);
            }
        }

        public void RemoveNode(string nodeId)
        {
            if (string.IsNullOrEmpty(nodeId))
                return;

            RemoveNodes(new List<string>() { nodeId });
        }

        /// <summary>
        /// Insert or replace by Id. Within one list, the later of two nodes with the same Id wins.
        /// Null nodes are skipped; a node with a null Id throws.
        /// </summary>
        public void AddNodes(List<CVTreeNode> nodes)
        {
            if (nodes == null)
                return;

            foreach (var node in nodes)
            {
                if (node == null)
                    continue;

                if (Nodes.ContainsKey(node.Id))
                {
                    Nodes[node.Id] = node;
                }
                else
                {
                    Nodes.Add(node.Id, node);
                }
            }
        }

        public void AddNode(CVTreeNode node)
        {
            if (node == null)
                return;

            AddNodes(new List<CVTreeNode>() { node });
        }

        /// <summary>
        /// Returns null when Id is absent. A null Id throws.
        /// </summary>
        public CVTreeNode FindNode(string Id)
        {
            if (!Nodes.ContainsKey(Id))
                return null;

            return Nodes[Id];
        }
    }
#endif
    #endregion

    #region OpenProject

#if DUPLICATE_COPY // OpenProjectList builds from 009_CircuitDesignPackage/src/Misc/OpenProjectList.cs
    public class OpenProjectList
    {
        public OpenProjectList()
        {
            Projects = new Dictionary<string, string>();
        }

        [MessagePackMember(1)]
        public Dictionary<string, string> Projects { get; set; }
    }
#endif
    #endregion

    public class SearchOptions
    {
        public SearchOptions()
        {
            SeparateUpperLowerChar = false;
            EntireMatch = false;
            SearchKeyword = string.Empty;
            SearchLocation = Misc.SearchLocation.CurrentDiagram;
            PreFindSearchKeywords = new Dictionary<string, int>();
        }

        public bool SeparateUpperLowerChar { get; set; }

        public bool EntireMatch { get; set; }

        public string SearchKeyword { get; set; }

        public SearchLocation SearchLocation { get; set; }

        public Dictionary<string, int> PreFindSearchKeywords { get; set; }

        /// <summary>
        /// Returns true only when the keyword was not yet recorded; its count starts at 0 and is
        /// not changed here. Keys compare ordinally and case-sensitively, and a null keyword
        /// throws.
        /// </summary>
        public bool AddPreFindSearchKeyword(string keyword)
        {
            if (!PreFindSearchKeywords.ContainsKey(keyword))
            {
                PreFindSearchKeywords.Add(keyword, 0);
                return true;
            }

            return false;
        }
    }

#if DUPLICATE_COPY // Settings builds from 009_CircuitDesignPackage/src/Misc/Settings.cs
    public class Settings
    {
        public Settings()
        {
            Tolerence = 0.001d;
            TextGlowStep = 0.2d;
            AtLeastOnceOpenProject = false;
        }

        public double Tolerence { get; set; }

        public double TextGlowStep { get; set; }

        public bool AtLeastOnceOpenProject { get; set; }
    }
#endif
}
