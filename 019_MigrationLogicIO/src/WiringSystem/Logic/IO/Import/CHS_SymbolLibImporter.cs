using ZenbeNex;
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using Migration.Logic.Container;
using ZenbeNex.Kernel;
// using Lemonade.Geometry; (no file declares this namespace)


using CXML = Migration.Logic.IO.CHS_XmlHelper;
using SS = Migration.Logic.IO;
using TG = Migration.Logic.IO;

// using WiringSystem.Logic.Cad; (no file declares this namespace)
using Migration.Logic.IO;
using Lemonade.Mathmatics;


namespace WiringSystem.Logic.IO.Import
{
    /// <summary>
    /// CHS 심볼 라이브러리 XML 파일을 파싱하여 CHS_Symbol 목록으로 변환하는 임포터.
    /// 한 개의 XML 파일에 여러 심볼이 들어있으므로 Symbol 노드를 스트리밍으로 하나씩 읽어들여 작업한다.
    /// </summary>
    public class CHS_SymbolLibImporter
    {
        
        /// <summary>
        /// Used only for its view handler, which measures text bounds when the label boxes are
        /// centred.
        /// </summary>
        CadControl _cad;
        L_Diagram _ld;
        /// <summary>임포트할 파일의 경로</summary>
        string _filePath;
        /// <summary>PartNum의 높이와 Parameter의 높이는 같다</summary>
        double H = 7.0;
        /// <summary>Parameter와 Name 텍스트의 높이 차이</summary>
        double NameHeightMargin = 1.5;


        /// <summary>파트 넘버 및 파라미터 텍스트의 기본 높이</summary>
        double TextHeight = 3.5;
        /// <summary>
        /// 임포터의 생성자. cad와 임포트할 파일의 경로를 받는다.
        /// </summary>
        /// <param name="cad"></param>
        /// <param name="filePath"></param>
        public CHS_SymbolLibImporter(CadControl cad, string filePath)
        {
            _cad = cad;
            _filePath = filePath;
            // Source coordinates are multiplied by this scale, 1/960, so 9600 file units become 10
            // drawing units.
            _ld = new L_Diagram { Scale = 0.0010416666666666667 }; //1/960
        }

        /// <summary>
        /// 변환을 수행.
        /// 반환값은 읽혀진 심볼 목록.
        /// </summary>
        /// <returns></returns>
        public List<CHS_Symbol> Do()
        {
            // The file holds many symbols, so it is streamed and only one symbol subtree is loaded
            // into a DOM at a time.
            XmlTextReader reader = new XmlTextReader(_filePath);
            reader.DtdProcessing = DtdProcessing.Ignore;
            List<CHS_Symbol> symbols = new List<CHS_Symbol>();
            while (!reader.EOF)
            {
                if (StartSymbolElement(reader))
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    // ReadOuterXml already moves the reader past the symbol's end tag, so the loop
                    // does not Read again and nested symbols are never visited separately.
                    xmlDoc.LoadXml(reader.ReadOuterXml());
                    CHS_Symbol s = ConvertSymbol(xmlDoc);
                    if (s != null)
                        symbols.Add(s);
                    xmlDoc = null;
                }
                else
                    reader.Read();
            }
            reader.Close();
            reader = null;
            return symbols;
        }

        /// <summary>
        /// reader의 현재 노드를 확인한다.
        /// Symbol 시작 Element 노드이면 true 리턴, 아니면 false를 리턴한다.
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        private bool StartSymbolElement(XmlTextReader reader)
        {
            // IsStartElement can move past whitespace, so NodeType is checked first to keep the
            // test on the current node only.
            if (reader.NodeType == XmlNodeType.Element && reader.IsStartElement() && reader.LocalName.Equals(TG.CHS_Elements.Symbol))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 심볼 노드 형식의 XML Document를 CHS_Symbol 형식으로 변환하여 return.
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        private CHS_Symbol ConvertSymbol(XmlDocument xmlDoc)
        {
            XmlNode symNode = xmlDoc.DocumentElement;
            if (symNode == null)
                return null;

            CHS_Symbol sb = new CHS_Symbol();
            List<IFigure> cavTexts = new List<IFigure>();

            // Id and name come from the symbol element's own attributes, before its children are
            // walked.
            ParseSymbolProperties(symNode, sb);
            foreach (var child in symNode.ChildNodes)
            {
                XmlNode chNode = child as XmlNode;
                if (chNode == null)
                    continue;
                string chName = chNode.Name;
                // Only datums carrying a ConnectorPin relation become cavity labels; other datum
                // elements are ignored.
                if (chName.Equals(TG.CHS_Elements.Datum) && IsCavityDatum(chNode))
                {
                    CHS_Cavity cavity = ParseCavity(chNode);
                    TextFigure cavTxt = CavityTextF(cavity);
                    // Cavity labels are held apart so they never enter the bounds or the
                    // body/frame split, and they are appended only at the end.
                    cavTexts.Add(cavTxt);
                }
                else if (chName.Equals(TG.CHS_GeomNodes.Graphics))
                {
                    List<IFigure> symGfx = ParseGfx(chNode);
                    sb.Figures.AddRange(symGfx);
                }
                else if (chName.Equals(TG.CHS_Elements.DatumRep))
                {
                    List<IFigure> repGfx = ParseDatumRepresentation(chNode);
                    sb.Figures.AddRange(repGfx);
                }
            }
            // This must run before SetAlignTexts, which reads the Bnd it sets.
            SetBndThenSeparateFigures(sb);
            SetAlignTexts(sb);
            sb.Figures.AddRange(cavTexts);
            return sb;
        }
        #region convert gfx
        /// <summary>
        /// TG.CHS_GeomNodes.Graphics의 자식 노드를 읽어 들이며 변환 작업.
        /// SS.CHS_SchemNodes.Propertiedgraphic이면 기하 변환 객체에게 변환 요청하고,
        /// TG.CHS_Elements.DatumRep이면 직접 파싱
        /// </summary>
        /// <param name="gfxNode"></param>
        /// <returns></returns>
        private List<IFigure> ParseGfx(XmlNode gfxNode)
        {
            //Graphics노드는 여러개의 하위 propertiedgraphic이나 datumrepresentation 노드를 가진다.
            List<IFigure> gfxs = new List<IFigure>();
            // Text inside graphics is ignored; cavity numbers are produced separately from the
            // datums.
            CHS_PropertiedGraphicConvertor gConv = new CHS_PropertiedGraphicConvertor(null, null, _ld, null) { IgnoreText = true };
            foreach (var child in gfxNode.ChildNodes)
            {
                XmlNode chNode = child as XmlNode;
                if (chNode == null)
                    continue;
                string chName = chNode.Name;
                if (chName.Equals(SS.CHS_SchemNodes.Propertiedgraphic))
                {
                    gfxs.AddRange(gConv.Convert(chNode));
                }
                else if (chName.Equals(TG.CHS_Elements.DatumRep))
                {
                    List<IFigure> repGfxs = ParseDatumRepresentation(chNode);
                    gfxs.AddRange(repGfxs);
                }
            }
            return gfxs;
        }

        private List<IFigure> ParseDatumRepresentation(XmlNode dtmRepNode)
        {
            List<IFigure> gfxs = new List<IFigure>();
            foreach (var child in dtmRepNode.ChildNodes)
            {
                XmlNode chNode = child as XmlNode;
                if (chNode == null)
                    continue;
                string chName = chNode.Name;
                // Only graphics groups are read, and they are parsed like a Graphics node, so
                // nesting can recurse through both methods.
                if (chName.Equals(CHS_GeomNodes.GraphicsGroup))
                {
                    List<IFigure> drGfxs = ParseGfx(chNode);
                    gfxs.AddRange(drGfxs);
                }
            }
            return gfxs;
        }
        #endregion
        #region symbol
        private void ParseSymbolProperties(XmlNode symNode, CHS_Symbol sb)
        {
            foreach (XmlAttribute attr in symNode.Attributes)
            {
                string attrName = attr.Name;
                string attrValue = attr.Value;
                // If an attribute repeats in a matching form, the last one read wins.
                if (CXML.IsId(attrName))
                {
                    sb.Id = attrValue;
                }
                else if (CXML.IsName(attrName))
                {
                    sb.Name = attrValue;
                }
            }
        }

        private bool IsCavityDatum(XmlNode datumNode)
        {
            foreach (var child in datumNode.ChildNodes)
            {
                XmlNode chNode = child as XmlNode;
                if (chNode == null)
                    continue;
                foreach (XmlAttribute attr in chNode.Attributes)
                {
                    string attrName = attr.Name;
                    string attrValue = attr.Value;
                    // Returns true on the first child with relation="ConnectorPin"; names and
                    // values are compared case-sensitively.
                    if (attrName.Equals(CHS_SymbolAttrs.Relation) && attrValue.Equals(CHS_SymbolVals.ConnectorPin))
                        return true;
                }
            }
            return false;
        }

        private CHS_Cavity ParseCavity(XmlNode datumNode)
        {
            CHS_Cavity cavity = new CHS_Cavity();
            double x = 0, y = 0;

            foreach (XmlAttribute attr in datumNode.Attributes)
            {
                string attrName = attr.Name;
                string value = attr.Value;
                if (attrName.Equals(CHS_Attrs.Name))
                {
                    cavity.Number = value;
                }
                else if (attrName.Equals(CHS_GeomAttrs.X))
                {
                    // If parsing fails, TryParse sets x to 0, so a bad coordinate places the
                    // cavity on that axis's origin instead of throwing.
                    double.TryParse(value, out x);
                    // Example: x="4800" gives 4800 / 960 = 5 drawing units.
                    cavity.X = x * _ld.Scale;
                }
                else if (attrName.Equals(CHS_GeomAttrs.Y))
                {
                    double.TryParse(value, out y);
                    cavity.Y = y * _ld.Scale;
                }
            }
            return cavity;
        }

        /// <summary>
        /// Cavity의 번호, x, y 값을 이용해 텍스트 피규어를 만든다.
        /// </summary>
        /// <param name="cvt"></param>
        /// <returns></returns>
        private TextFigure CavityTextF(CHS_Cavity cvt)
        {
            // For example "CAV12" becomes "12"; every "CAV" is removed, not just a leading one.
            string text = cvt.Number.Replace("CAV", "");
            // Cavity labels use a fixed height of 3.0, smaller than the 3.5 used for the label
            // boxes.
            TextFigure ret = new TextFigure(text, new PointD(cvt.X, cvt.Y), 3.0);
            return ret;
        }
        private void SetBndThenSeparateFigures(CHS_Symbol sb)
        {
            // 심볼의 전체 bnd 구하고 alignBox bnd와 그 나머지를 구한다.
            // 심볼 영역 안의 figure는 Figures로, 바깥 figure는 TemplateFigures로 나눈다
            Rectangle2D bnd = Bnd(sb.Figures);
            // The body is the overall bounds minus one label row of height H at the top and one at
            // the bottom. Example: bottom 0, height 40 gives y from 7 to 33. If the height is
            // under 14, the body height is negative.
            Rectangle2D onlySymBnd = new Rectangle2D(bnd.Left, bnd.Bottom + H, bnd.Width, bnd.Height - (2 * H));
            List<IFigure> templateGfxs = new List<IFigure>();
            List<IFigure> onlySymGfxs = new List<IFigure>();
            foreach (IFigure fig in sb.Figures)
            {
                IRectangle2D figBnd = fig.FitBox;
                // A figure stays in the body only if its whole fit box lies inside; anything
                // touching a label row is moved to the template figures.
                if (onlySymBnd.Contains(figBnd))
                    onlySymGfxs.Add(fig);
                else
                    templateGfxs.Add(fig);
            }
            sb.Bnd = bnd;
            sb.OnlySymbolBnd = onlySymBnd;
            // Figures is replaced by a new list, so cavity texts added later go to the body list.
            sb.Figures = onlySymGfxs;
            sb.TemplateFigures = templateGfxs;
        }

        /// <summary>
        /// figure list를 이용해 최소, 최대 범위를 구한다.
        /// </summary>
        /// <param name="figures"></param>
        private Rectangle2D Bnd(List<IFigure> figures)
        {
            //max, min값을 구한다
            double minX = double.MaxValue;
            // With an empty list these sentinels remain and the result spans from MaxValue to
            // MinValue, so callers get a rectangle with a negative size.
            double maxX = double.MinValue;
            double maxY = double.MinValue;
            double minY = double.MaxValue;
            foreach (IFigure fig in figures)
            {
                double left = fig.FitBox.Left;
                double right = fig.FitBox.Right;
                double bottom = fig.FitBox.Bottom;
                double top = fig.FitBox.Top;

                if (left < minX)
                    minX = left;
                if (right > maxX)
                    maxX = right;
                if (bottom < minY)
                    minY = bottom;
                if (top > maxY)
                    maxY = top;
            }
            
            return new Rectangle2D(minX, minY, maxX - minX, maxY - minY);
        }

        private List<IFigure> TemplateFigures(Rectangle2D bnd, List<IFigure> figures)
        {
            // Uses the same body rectangle as SetBndThenSeparateFigures, so the two must change
            // together.
            Rectangle2D onlySymBnd = new Rectangle2D(bnd.Left, bnd.Bottom + H, bnd.Width, bnd.Height - (2 * H));
            List<IFigure> templateGfxs = new List<IFigure>();
            foreach (IFigure fig in figures)
            {
                IRectangle2D figBnd = fig.FitBox;
                if (!onlySymBnd.Contains(figBnd))
                    templateGfxs.Add(fig);
            }
            return templateGfxs;
        }
        /// <summary>
        /// 파트넘버 Alignbox 영역 생성
        /// </summary>
        /// <param name="bnd"></param>
        /// <returns></returns>
        private Rectangle2D TopPartNumBnd(Rectangle2D bnd)
        {
            double width = bnd.Width;
            double height = H;
            double x = bnd.Left;
            // The top label row sits inside the bounds, against the top edge.
            double y = bnd.Top - height;

            return new Rectangle2D(x, y, width, height);
        }
        /// <summary>
        /// 파트 넘버 하단 왼쪽 영역 생성
        /// </summary>
        /// <param name="bnd"></param>
        /// <returns></returns>
        private Rectangle2D BottomLeftPartNumBnd(Rectangle2D bnd)
        {
            // The bottom row is split into two equal halves for customer and vendor numbers.
            double width = bnd.Width * 0.5;
            double height = H;
            double x = bnd.Left;
            double y = bnd.Bottom;

            return new Rectangle2D(x, y, width, height);
        }
        /// <summary>
        /// 파트 넘버 하단 오른쪽 영역 생성
        /// </summary>
        /// <param name="bnd"></param>
        /// <returns></returns>
        private Rectangle2D BottomRightPartNumBnd(Rectangle2D bnd)
        {
            double width = bnd.Width * 0.5;
            double height = H;
            double x = bnd.Left + width;
            double y = bnd.Bottom;

            return new Rectangle2D(x, y, width, height);
        }
        /// <summary>
        /// 네임 영역 생성
        /// </summary>
        /// <param name="bnd"></param>
        /// <returns></returns>
        private Rectangle2D NameBnd(Rectangle2D bnd)
        {
            double width = bnd.Width;
            double height = H;
            double x = bnd.Left;
            // The name row sits just above the bottom row, 1.5 higher than its top. Example:
            // bottom 0 gives y = 8.5, so it overlaps the body area.
            double y = bnd.Bottom + height + NameHeightMargin;

            return new Rectangle2D(x, y, width, height);
        }
        #endregion
        /// <summary>
        /// 파트넘버와 파라미터, 네임 영역 쌓기
        /// </summary>
        /// <param name="sb"></param>
        private void SetAlignTexts(CHS_Symbol sb)
        {
            //얼라인박스 영역 초기설정
            Rectangle2D bnd = sb.Bnd;

            Rectangle2D tPartBnd = TopPartNumBnd(bnd);
            Rectangle2D bPartLBnd = BottomLeftPartNumBnd(bnd);
            Rectangle2D bPartRBnd = BottomRightPartNumBnd(bnd);
            Rectangle2D nameBnd = NameBnd(bnd);

            sb.TopPartNumTxt = ABTF(tPartBnd, "Series");
            sb.BtmLeftPartNumTxt = ABTF(bPartLBnd, "Customer PN");
            sb.BtmRightPartNumTxt = ABTF(bPartRBnd, "Vendor PN");
            sb.NameTxt = ABTF(nameBnd, "Name");
        }
        /// <summary>
        /// 얼라인박스텍스트피규어를 조건에 맞게 조작하여 반환
        /// </summary>
        /// <param name="oBnd"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        private AlignBoxTextFigure ABTF(Rectangle2D oBnd, string text)
        {
            // The text is placed first at the box corner only so it can be measured; the move
            // below centres it.
            AlignBoxTextFigure fig = new AlignBoxTextFigure(text, new PointD(oBnd.Left, oBnd.Bottom), TextHeight) { AlignCategory=5};
            Rectangle2D bnd = FigureItemUtil.GetTextBoundBox(fig, _cad.View.ViewHandler);
            fig.SetBoundBoxes(bnd);
            // Example: box centre (50, 3.5) and measured text centre (10, 2) give a move of (40,
            // 1.5).
            Vector2D moveVec = new Vector2D(oBnd.CenterX - bnd.CenterX, oBnd.CenterY - bnd.CenterY);
            fig.Move(moveVec);
            // The align box keeps the target rectangle, not the measured text bounds.
            fig.AlignBoxX1=oBnd.X;
            fig.AlignBoxY1=oBnd.Y;
            fig.AlignBoxX2=oBnd.Right;
            fig.AlignBoxY2=oBnd.Top;
            return fig;
        }
    }
}
