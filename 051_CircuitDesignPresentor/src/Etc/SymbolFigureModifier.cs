/*
 * Helpers that adjust symbol figure containers, plus a lookup of symbol tree nodes stored in a
 * database. FindNodes reads a tree document and keeps the level 2 nodes of one category. The Cvt
 * methods set hole categories and tags on outer-rim figures and hole-number texts.
 * RmvIncorrectText deletes texts whose content is a lone dash or underscore. Each container method
 * returns false for a null container and otherwise reports whether it changed anything.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Network;
using ZenbeNex;
using ZenbeNex.Kernel;
using MongoDB.Driver;
using NetDataPkg;
using System.Collections.Generic;
using System.Linq;

namespace CircuitDesignPresentor.Etc
{
    public partial class SymbolFigureModifier
    {
        private readonly IApp _app;
        public SymbolFigureModifier(IApp app)
        {
            _app = app;
            ShowOutputText = false;
            DoNotUpdateDB = false;
        }

        public bool ShowOutputText { get; set; }
        public bool DoNotUpdateDB { get; set; }

        private Dictionary<string,CVTreeNode> FindNodes(int symbolNodeCatg)
        {
            var nodes = new Dictionary<string, CVTreeNode>();

            // The database name comes from the access configuration's domain and the admin tool
            // app name. The "SymbolTree" document is read from the DatabaseConfig collection with
            // no field projection.
            var dbName = NetDataPkg.DatabaseNames.GetName(AccessConfigService.AccessConfiguration.Domain, CommPackage.Apps.AdminTool.ToString());
            var tree = NetObjGetter.FindDocument<CVTreeStructure>(dbName, CollectionNames.DatabaseConfig, "SymbolTree", (IMongoFields)null);
            // If the tree document is missing, an empty map is returned.
            if (tree == null) return nodes;

            foreach (var node in tree.Nodes.Values)
            {
                //검색대상 노드 선택
                if (node.Level != 2) continue;
                //범주 체크
                if (node.Catg != symbolNodeCatg) continue;
                // Add throws if two matching nodes share an Id.
                nodes.Add(node.Id, node);
            }

            return nodes;
        }

        private bool CvtHoleBoundaryCategory(IFigureContainer fc)
        {
            if (fc == null) return false;
            var areaLayer = fc.GetLayer(SymbolLayerCategory.OutRim.ToString());
            if (areaLayer == null) return false;
            // A missing or empty OutRim layer returns false, so the caller sees no change.
            if (areaLayer.Figures.Count() == 0) return false;
            foreach (var figure in areaLayer.Figures)
            {
                figure.Category = -4000;
                figure.Tag = "SymbolHoleArea";
            }
            // Returns true whenever the layer has figures, even if they already had this category
            // and tag.
            return true;
        }

        private bool CvtCavityCategory(IFigureContainer fc)
        {
            if (fc == null) return false;

            var figures = new List<IFigure>();
            // result becomes true only when a figure actually changes. A SymbolHoleNum text
            // already at -3999 does not count, but every CircuitHole text does.
            var result = false;
            foreach (var figure in fc.DefaultFigures)
            {
                var txt = figure as IText;
                if (txt == null) continue;

                if (figure.Tag == null) continue;
                const int catg = -3999;
                if (figure.Tag.ToString() == "SymbolHoleNum")
                {
                    if (!figure.Category.Equals(catg))
                    {
                        figure.Category = catg;
                        result = true;
                    }
                }
                //공백심볼 심볼에디터 포맷에 맞게 수정 - tag CircuitHole
                if (figure.Tag.ToString() == "CircuitHole")
                {
                    figure.Category = catg;
                    figure.Tag = "SymbolHoleNum";
                    result = true;
                }
            }

            return result;
        }

        //구 심볼의 '-', '_' 텍스트 제거
        private bool RmvIncorrectText(IFigureContainer fc)
        {
            if (fc == null) return false;
            // Matches are collected by UniqueName, so each one is deleted once. Deletion waits
            // until after the scan, so DefaultFigures is not changed while it is being enumerated.
            var txts = new Dictionary<string,IFigure>();
            foreach (var figure in fc.DefaultFigures)
            {
                var txt = figure as IText;
                if (txt == null) continue;

                // Surrounding whitespace is ignored, so " - " also counts as a dash.
                var val = txt.Text.Trim();
                if (val.Equals("-") || val.Equals("_"))
                {
                    if (!txts.ContainsKey(figure.UniqueName))
                        txts.Add(figure.UniqueName , figure);
                }
            }

            if (txts.Count == 0) return false;

            foreach (var txt in txts)
            {
                fc.DeleteFigure(txt.Value);
            }

            return true;
        }
    }
}
