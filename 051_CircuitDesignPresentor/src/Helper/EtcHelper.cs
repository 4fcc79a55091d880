/*
 * Builds drawable figures that show wire colours. DivideWireBlocks splits a cavity rectangle into
 * padded per-wire blocks. The drawing methods turn a colour code into a filled rectangle or circle
 * with centred labels. Each drawing method uses only the part of the code before the first
 * underscore and passes it to GetcolorRGBList. That method splits the code at uppercase letters
 * through GetSplitColorCodes, which caches results in _splitColors, and looks each part up in
 * _colorMap. The first resolved colour chooses black or white label text through _colors, and a
 * second colour adds corner triangles or a middle band.
 */
namespace CircuitDesignPresentor.Helper
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using System.Linq;
  using ZenbeNex;
  using ZenbeNex.Kernel;
  using ZenbeNex.Util;
  using ZenbeNex.View;
  using Lemonade.Mathmatics;
  using NetDataPkg;
  using Point = System.Drawing.Point;
  using Rectangle = ZenbeNex.Kernel.Rectangle2D;
  using WS = WiringSystem.Model;

  /// <summary>
  /// Holds per-instance state: the fixed contrast key set, the split-code cache, and the caller's
  /// code-to-colour map.
  /// </summary>
  public class EtcHelper
  {
    //Black color code, W as White color code, the rest are not.
    private readonly Dictionary<string, int> _colors;

    /// <summary>
    /// Maps a whole colour code to its uppercase-led parts. GetSplitColorCodes fills it, and a code
    /// that fails to parse is never stored.
    /// </summary>
    private readonly Dictionary<string, List<string>> _splitColors;
    /// <summary>
    /// Maps one colour-code part to its element; only the element's Argb is read.
    /// </summary>
    public Dictionary<string, ColorCodeElement> _colorMap;

    /// <summary>
    /// The map is kept by reference, so later changes to the caller's dictionary show up in
    /// lookups.
    /// </summary>
    public EtcHelper(Dictionary<string, ColorCodeElement> colorMap)
    {
      _colors = new Dictionary<string, int>
      {
        { "ffffffff",0 },
        { "ffe36c09",0 },
        { "ffffff00",0 },
        { "ffffd75b",0 },
        { "ff7cfc00",0 },
        { "ffc0c0c0",0 },
      };
      _splitColors = new Dictionary<string, List<string>>();
      _colorMap = colorMap;
    }
    /// <summary>
    /// 把矩形平均分割为numOfWires等份；并放到list中返回
    /// </summary>
    /// <param name="cavityTxt"></param>
    /// <param name="cavityRect"></param>
    /// <param name="numOfWires"></param>
    /// <returns></returns>
    public List<Rectangle> DivideWireBlocks(IFigure cavityTxt, IRect cavityRect, int numOfWires)
    {
      // A null rectangle gives an empty list rather than null, so callers can loop without a
      // check.
      if (cavityRect == null) return new List<Rectangle>();
      // This height is taken off the rectangle when no cavity text is given.
      double cavityTxtHeight = 2.3;  //cavity_text高度

      //如果cavity_text包含在rectangle内则修改rectangle的大小
      if (cavityTxt != null)
      {
        PointD cavityTxtCenter = new PointD(cavityTxt.FitBox.CenterX, cavityTxt.FitBox.CenterY);
        // If the text's centre lies inside the rectangle, the reserved height is the gap from the
        // text's bottom to Y2, clamped at zero. Text outside reserves nothing. Example: Y2 = 10
        // and text bottom 8 reserve 2.
        if (GeometryUtil.Contains(cavityRect, cavityTxtCenter))
        {
          cavityTxtHeight = cavityRect.Y2 - cavityTxt.FitBox.Bottom;
          if (cavityTxtHeight < 0) cavityTxtHeight = 0;
        }
        else
        {
          cavityTxtHeight = 0;
        }
      }

      // Keeps the X1/Y1 corner and the width and only lowers the height. Example: height 10 minus
      // 2 reserved gives 8.
      Rectangle newCavityRect = new Rectangle(cavityRect.X1, cavityRect.Y1, cavityRect.Width, cavityRect.Height - cavityTxtHeight);

      List<Rectangle> allWireBlocks = new List<Rectangle>();
      double rWidth = newCavityRect.Width;
      double rHeight = newCavityRect.Height;
      // Padding is 2.5% of each dimension and is used both at the edges and between blocks.
      double xPad = rWidth * 0.025;
      double yPad = rHeight * 0.025;
      // One wire gets a single block inset by padding on every side. A negative size returns the
      // empty list.
      if (numOfWires == 1)
      {
        double mWidth = newCavityRect.Width - 2 * xPad;
        double mHeight = newCavityRect.Height - 2 * yPad;

        if (mWidth < 0 || mHeight < 0) return allWireBlocks;

        allWireBlocks.Add(new Rectangle(newCavityRect.X + xPad, newCavityRect.Y + yPad, mWidth, mHeight));

        return allWireBlocks;
      }
      else
      {
        // Up to three wires are stacked as numOfWires full-width rows in one column.
        int row = numOfWires;
        int column = 1;

        //若导线数量大于3，按照行列最接近的方式划分
        if (numOfWires > 3)
        {
          // An odd count is first raised to even. Then column = floor(sqrt), row = ceiling
          // division, and the two are swapped so columns are at least rows. Example: 5 becomes 6,
          // sqrt gives 2, so column 2 and row 3, swapped to 3 columns by 2 rows. Example: 9
          // becomes 10, giving 4 columns by 3 rows. The list then holds row × column blocks, which
          // can be more than numOfWires.
          int tNumOfWires = numOfWires;
          if (tNumOfWires % 2 != 0) tNumOfWires++;

          int iSqrt = (int)Math.Sqrt(tNumOfWires);
          column = iSqrt;
          row = (tNumOfWires + column - 1) / column;
          if (row > column) Lemonade.UsefulUtil.Swap(ref row, ref column);
        }

        // Padding fills column + 1 gaps. Example: width 20, pad 0.5 and 3 columns give (20 − 2) /
        // 3 = 6 per block.
        double mWidth = (rWidth - xPad * (column + 1)) / column;
        double mHeight = (rHeight - yPad * (row + 1)) / row;

        if (mWidth < 0 || mHeight < 0) return allWireBlocks;

        //修改逻辑为行主方式
        double xL = cavityRect.X1;
        double yT = cavityRect.Y1;
        // Row-major order: each row adds a pad and then a block height to yT, and xL restarts at
        // X1. Blocks run left to right within a row and rows run in increasing Y. Starting from
        // cavityRect matches newCavityRect, because both share X1/Y1.
        for (int i = 0; i < row; i++)
        {
          yT += yPad;
          xL = cavityRect.X1;
          for (int j = 0; j < column; j++)
          {
            xL += xPad;
            allWireBlocks.Add(new Rectangle(xL, yT, mWidth, mHeight));
            xL += mWidth;
          }
          yT += mHeight;
        }
        return allWireBlocks;
      }
    }

    /// <summary>
    /// Returns null for an empty code or one that resolves to no colour. Otherwise returns a
    /// compound of a first-colour fill, optional second-colour corner triangles, a bold centred
    /// label, and optional gauge text.
    /// </summary>
    public IFigure GetRectColorBlock(IViewHandler vh, IRectangle2D rt, string color, string viewText, string wgi)
    {
      if (string.IsNullOrEmpty(color)) return null;

      // Only the part before the first underscore counts as the colour code.
      if (color.Contains('_'.ToString()))
      {
        int pos = color.IndexOf('_');
        color = color.Substring(0, pos);
      }

      List<Color> colors = GetcolorRGBList(color);
      if (colors == null || colors.Count == 0) return null;

      double x = rt.X;
      double y = rt.Y;
      // Label height scales with the block: a block 8 high gives text 2.6.
      double textHeight = rt.Height * 0.325;

      TextFigure colorText = new TextFigure(viewText, new PointD(x, y), textHeight) {FontStyle = FontStyle.Bold};
      // The text box is measured through the view handler, then the text is moved so the box
      // centre sits on the rectangle's centre.
      Rectangle colorTextBox = FigureItemUtil.GetTextBoundBox(colorText, vh);
      colorText.SetBoundBoxes(colorTextBox);

      Vector2D textOffset = new Vector2D(rt.CenterX - colorTextBox.CenterX, rt.CenterY - colorTextBox.CenterY);
 
      colorText.Move(textOffset);

      List<IFigure> compoundF = new List<IFigure>();

      // Label colour contrasts with the first colour only.
      if (_colors.ContainsKey(colors[0].Name))
      {
        colorText.FillColor = Color.Black;
      }
      else
      {
        colorText.FillColor = Color.White;
      }

      List<PointD> pts = new List<PointD>();
      pts.Add(new PointD(rt.Left, rt.Top));
      pts.Add(new PointD(rt.Right, rt.Top));
      pts.Add(new PointD(rt.Right, rt.Bottom));
      pts.Add(new PointD(rt.Left, rt.Bottom));
      FillPolylineFigure colorBG = new FillPolylineFigure(pts.ToArray(), colors[0]);
      compoundF.Add(colorBG);

      //如果导线使用的颜色有两色
      if (colors.Count > 1)
      {
        // Each right-angle triangle has legs 42.5% of the block height. One is anchored at (Left,
        // Bottom) and grows toward +X and +Y. The other is anchored at (Right, Top) and grows
        // toward −X and −Y.
        double offset = rt.Height * 0.425;  //三角形边长
        double xL = rt.Left;
        double yT = rt.Bottom;
        double xR = rt.Right;
        double yB = rt.Top;
        PointD[] outPts = new PointD[]
        {
          new PointD(xL,yT),
          new PointD(xL,yT+offset),
          new PointD(xL+offset,yT)
        };
        FillPolylineFigure tFigure = new FillPolylineFigure(outPts, colors[1]);
        compoundF.Add(tFigure);

        outPts = new PointD[]
        {
          new PointD(xR,yB),
          new PointD(xR,yB-offset),
          new PointD(xR-offset,yB)
        };
        tFigure = new FillPolylineFigure(outPts, colors[1]);
        compoundF.Add(tFigure);
      }
      // The label joins the list after the fill figures.
      compoundF.Add(colorText);
      //WireGauge标注
      if (!string.IsNullOrEmpty(wgi))
      {
        // Gauge text sits in a band starting at rt.Y whose height is 0.30796875 of the block, with
        // font height 91.25% of that band. It is centred in the band, shifted by 2.5% of its own
        // height in +Y, and copies the label's black or white colour.
        Rectangle wgiRt = new Rectangle(rt.X, rt.Y, rt.Width, rt.Height * 0.30796875);
        TextFigure wgiText = new TextFigure(wgi, new PointD(x, y), wgiRt.Height * 0.9125) { FontStyle = FontStyle.Bold };
        Rectangle wgiTextBox = FigureItemUtil.GetTextBoundBox(wgiText, vh);
        wgiText.SetBoundBoxes(wgiTextBox);
        wgiText.FillColor = colorText.FillColor;
        Vector2D wgiTextOffset = new Vector2D(wgiRt.CenterX - wgiTextBox.CenterX, wgiRt.CenterY - wgiTextBox.CenterY);
        wgiTextOffset.Y += wgiText.Height * 0.025;
        wgiText.Move(wgiTextOffset);
        compoundF.Add(wgiText);
      }
      CompoundFigure compoundFigure = new CompoundFigure(compoundF); //返回的Figure

      return compoundFigure;
    }
    /// <summary>
    /// 获取颜色块
    /// </summary>
    /// <param name="vh"></param>
    /// <param name="radius"></param>
    /// <param name="circuitColor">(符合国际标准的颜色代号)</param>
    /// <param name="sq"></param>
    /// <param name="mat"></param>
    /// <returns></returns>
    public IFigure GetColorBlock(IViewHandler vh, double radius, string circuitColor, string sq, string mat = "")
    {
      // An empty code returns null. Otherwise a CompoundFigure is always returned, and it is empty
      // when no colour resolves.
      if (string.IsNullOrEmpty(circuitColor)) return null;

      if (circuitColor.Contains("_"))
      {
        // Keeps only the part before the first underscore, as in the other drawing methods.
        string[] compound = circuitColor.Split('_');
        circuitColor = compound[0];
      }

      List<Color> colors = GetcolorRGBList(circuitColor);
      CompoundFigure compoundFigure = new CompoundFigure();
      // One colour is drawn as a filled circle at the origin. This also covers a two-part code
      // where only one part is in the map.
      if (colors.Count == 1)//只有一种颜色的话
      {
        FillCircleFigure color = new FillCircleFigure(0, 0, radius, colors[0]);
        // The outline is black for the literal code W, white for B, and the fill colour for any
        // other code.
        if (circuitColor == "W") color.StrokeColor = Color.Black;
        else if (circuitColor == "B") color.StrokeColor = Color.White;
        else color.StrokeColor = colors[0];

        // Both labels use height radius / 1.5, so radius 3 gives 2.
        TextFigure colorSQ = new TextFigure(sq, new PointD(color.CenterX, color.CenterY), radius / 1.5) { FontStyle = FontStyle.Bold };
        TextFigure colorNM = new TextFigure(mat, new PointD(color.CenterX, color.CenterY), radius / 1.5) { FontStyle = FontStyle.Bold };
        if (_colors.ContainsKey(colors[0].Name))
        {
          colorSQ.FillColor = Color.Black;
          colorNM.FillColor = Color.Black;
        }
        else
        {
          colorSQ.FillColor = Color.White;
          colorNM.FillColor = Color.White;
        }

        colorSQ.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorSQ, vh));
        colorNM.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorNM, vh));
        color.SetBoundBoxes();
        //文字框大于圆框开外面
        if (color.FitBox.Width < colorNM.FitBox.Width) colorNM.FillColor = Color.Cyan;
        if (color.FitBox.Width < colorSQ.FitBox.Width) colorSQ.FillColor = Color.Cyan;

        // The centre is read before moving. The sq text is centred on the circle and shifted −0.1
        // in Y. The mat text is moved so its bottom edge lies on the circle's centre line.
        double sqCenterX = colorSQ.FitBox.CenterX;
        double sqCenterY = colorSQ.FitBox.CenterY;

        color.Tag = "[ColorBlock]";
        colorSQ.Move(new Vector2D(color.CenterX - sqCenterX, color.CenterY - sqCenterY - 0.1));
        colorSQ.Tag = "[SqText]";
        colorNM.Move(new Vector2D(color.CenterX - colorNM.FitBox.CenterX, color.CenterY - colorNM.FitBox.Bottom));
        colorNM.Tag = "[NmText]";
        List<IFigure> compoundF = new List<IFigure>() { color, colorSQ, colorNM };
        compoundFigure = new CompoundFigure(compoundF); //返回的Figure
      }
      else if (colors.Count == 2)//有两种颜色
      {
        double cx = 0;
        double cy = 0;
        double r = radius;
        // 40° gaps centred on 0° and 180° split the circle. The first colour fills the 20°–160°
        // cap closed by its chord, and its mirror about cy gives the opposite cap.
        double pad = 40.0;  //角度差
        double halfPad = pad * 0.5;
        double startAngle = halfPad;

        double startAngle2 = 180 - halfPad;
        double endAngele2 = 180 + halfPad;
        double endAngle = 360 - halfPad;

        PointD sPt = GeometryUtil.GetRotatePoint(cx, cy, r, startAngle.DegreeToRadian());
        PointD sPtEnd = GeometryUtil.GetRotatePoint(cx, cy, r, endAngle.DegreeToRadian());

        PointD sPt2 = GeometryUtil.GetRotatePoint(cx, cy, r, startAngle2.DegreeToRadian());
        PointD sPtEnd2 = GeometryUtil.GetRotatePoint(cx, cy, r, endAngele2.DegreeToRadian());

        SegmentFigure lineSeg = new SegmentFigure(sPt2, sPt);

        ArcFigure firstColor = new ArcFigure(cx, cy, r, startAngle, startAngle2) { StrokeColor = Color.White };
        List<PointD> pathP = FigureItemUtil.GetPathPolygon(new IFigure[] { firstColor, lineSeg });
        FillPolylineFigure firstFigure = new FillPolylineFigure(pathP.ToArray(), colors[0]) { Tag = "[ColorBlock]" };
        firstFigure.StrokeColor = Color.White;
        // The mirrored cap keeps the first colour and the [ColorBlock] tag.
        var secondFigure = firstFigure.MirrorX(cy);

        endAngle = 360 - halfPad;
        startAngle = halfPad;
        ArcFigure firstColor2 = new ArcFigure(cx, cy, r, endAngle, startAngle);

        startAngle2 = 180 - halfPad;
        endAngele2 = 180 + halfPad;
        // The second colour fills the band between the two chords: arc 340°→20°, chord, arc
        // 160°→200°, chord.
        ArcFigure firstColor3 = new ArcFigure(cx, cy, r, startAngle2, endAngele2);

        SegmentFigure lineSeg1 = new SegmentFigure(sPt, sPt2);
        SegmentFigure lineSeg3 = new SegmentFigure(sPtEnd2, sPtEnd);
        // The start position cancels out, because both labels are later recentred from their
        // measured boxes.
        TextFigure colorSQ = new TextFigure(sq, new PointD(lineSeg1.CenterX - 1.9, -0.75), radius / 1.5) { FontStyle = FontStyle.Bold };
        TextFigure colorNM = new TextFigure(mat, new PointD(lineSeg1.CenterX - 1.9, -0.75), radius / 1.5) { FontStyle = FontStyle.Bold };
        colorSQ.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorSQ, vh));
        colorNM.SetBoundBoxes(FigureItemUtil.GetTextBoundBox(colorNM, vh));
        double sqCenterX = colorSQ.FitBox.CenterX;
        double sqCenterY = colorSQ.FitBox.CenterY;
        // Mat text contrasts with the first colour and sq text with the second colour.
        if (_colors.ContainsKey(colors[0].Name)) colorNM.FillColor = Color.Black;
        else
            colorNM.FillColor = Color.White;

        if (_colors.ContainsKey(colors[1].Name)) colorSQ.FillColor = Color.Black;
        else
            colorSQ.FillColor = Color.White;
        //路径类型的
        List<PointD> pathP2 = FigureItemUtil.GetPathPolygon(new IFigure[] { firstColor2, lineSeg1, firstColor3, lineSeg3 });
        FillPolylineFigure secondColorFigure = new FillPolylineFigure(pathP2.ToArray(), colors[1]) { Tag = "[ColorBlock]" };
        secondColorFigure.StrokeColor = Color.White;
        //文字框大于圆框开外面
        if (secondColorFigure.FitBox.Width < colorNM.FitBox.Width) colorNM.FillColor = Color.Cyan;
        if (secondColorFigure.FitBox.Width < colorSQ.FitBox.Width) colorSQ.FillColor = Color.Cyan;

        colorSQ.Move(new Vector2D(secondColorFigure.FitBox.CenterX - sqCenterX, secondColorFigure.FitBox.CenterY - sqCenterY - 0.1));
        colorSQ.Tag = "[SqText]";
        colorNM.Move(new Vector2D(secondColorFigure.FitBox.CenterX - colorNM.FitBox.CenterX, secondColorFigure.FitBox.CenterY - colorNM.FitBox.Bottom));
        colorNM.Tag = "[NmText]";
        // Order: both caps, then the band, then the two labels.
        List<IFigure> compoundF = new List<IFigure>() { firstFigure, secondFigure, secondColorFigure, colorSQ, colorNM };
        compoundFigure = new CompoundFigure(compoundF); //返回的Figure
      }
      return compoundFigure;
    }
    /// <summary>
    /// 把每个未知分开处理，通过符合国际标准的颜色代号分类和RGB色值获取
    /// </summary>
    /// <param name="circuitColor"></param>
    /// <returns></returns>
    public List<Color> GetcolorRGBList(string circuitColor)
    {
      // Never returns null. Codes with zero or more than two parts, or that fail to parse, give an
      // empty list. Parts missing from the map are skipped, so the list can be shorter than the
      // parts. Each colour is rebuilt from R, G and B, so the map's alpha is dropped and the
      // colour is opaque.
      List<Color> colorList = new List<Color>();
      List<string> ccList = GetSplitColorCodes(circuitColor);
      if (ccList == null) return colorList;
      if (ccList.Count == 1)//ccList只有一种颜色
      {
        if (_colorMap.ContainsKey(ccList[0]))
        {
          Color coli = Color.FromArgb(_colorMap[ccList[0]].Argb);
          colorList.Add(Color.FromArgb(coli.R, coli.G, coli.B));
        }
      }
      else if (ccList.Count == 2)//ccList有2种颜色
      {
        if (_colorMap.ContainsKey(ccList[0]))
        {
          Color coli1 = Color.FromArgb(_colorMap[ccList[0]].Argb);
          colorList.Add(Color.FromArgb(coli1.R, coli1.G, coli1.B));
        }
        if (_colorMap.ContainsKey(ccList[1]))
        {
          Color coli2 = Color.FromArgb(_colorMap[ccList[1]].Argb);
          colorList.Add(Color.FromArgb(coli2.R, coli2.G, coli2.B));
        }
      }
      return colorList;
    }
    /// <summary>
    /// 解析导线的颜色代号
    /// </summary>
    /// <param name="compoundColorCode"></param>
    /// <returns></returns>
    public List<string> GetSplitColorCodes(string compoundColorCode)
    {
      // A cached code returns the same list instance to every caller.
      if (_splitColors.ContainsKey(compoundColorCode)) return _splitColors[compoundColorCode];

      Dictionary<int, List<char>> colorSplitRes = new Dictionary<int, List<char>>();
      char[] codeChars = compoundColorCode.ToCharArray();
      int codeLen = codeChars.Length;

      //获得字母位置
      int lastUPosition = -1;
      // Each char from 65 to 90, 'A' to 'Z', starts a new part, and any other char joins the
      // current part. Example: "BRd" gives "B" and "Rd". A code that starts with another char
      // returns null, and an empty code gives an empty list.
      for (int i = 0; i < codeLen; i++)
      {
        int charNum = (int)codeChars[i];
        if (charNum >= 65 && charNum <= 90)
        {
          lastUPosition++;
          List<char> newCharList = new List<char>() { codeChars[i] };
          colorSplitRes.Add(lastUPosition, newCharList);
        }
        else
        {
          if (!colorSplitRes.ContainsKey(lastUPosition)) return null;
          List<char> value = colorSplitRes[lastUPosition];
          value.Add(codeChars[i]);
        }
      }
      List<string> resKeys = new List<string>();
      foreach (List<char> value in colorSplitRes.Values)
      {
        string key = new string(value.ToArray());
        resKeys.Add(key);
      }
      // The insert is rechecked under the lock, so callers parsing the same code at once add only
      // one entry.
      lock (_splitColors)
      {
        if (!_splitColors.ContainsKey(compoundColorCode)) _splitColors.Add(compoundColorCode, resKeys);
      }
      return resKeys;
    }
    /// <summary>
    /// Returns a list, not a CompoundFigure. With colorExist it draws the same background and
    /// corner triangles as GetRectColorBlock, tags every fill [ColorBlock] and sets its bounds.
    /// Without colorExist it returns only white wire text.
    /// </summary>
    public List<IFigure> GetConnCircuitColorBlock(IViewHandler vh, IRectangle2D rt, CircuitDesignPackage.Report.MFGWireData mfgwd, double textHeight, string circuitTextDataId = "", bool colorExist = true, bool colorText = false)
    {
      if (colorExist)
      {
        // Both the colour code and the wire text are required in this branch.
        if (string.IsNullOrEmpty(mfgwd.COL) || string.IsNullOrEmpty(mfgwd.WIRE)) return null;

        if (mfgwd.COL.Contains('_'.ToString()))
        {
          int pos = mfgwd.COL.IndexOf('_');
          // The trimmed code is assigned back to mfgwd.COL before the lookup.
          mfgwd.COL = mfgwd.COL.Substring(0, pos);
        }

        List<Color> colors = GetcolorRGBList(mfgwd.COL);
        if (colors == null || colors.Count == 0) return null;

        // The text is built at the origin, measured, and moved onto rt's centre. Its Tag and
        // DataId are set for identification.
        TextFigure wireText = new TextFigure(mfgwd.WIRE, new PointD(), textHeight);
        //添加任意字符的Bounding Box
        Rectangle wiretxBox = FigureItemUtil.GetTextBoundBox(wireText, vh);
        wireText.SetBoundBoxes(wiretxBox);
        wireText.Tag = "CircuitReference";
        wireText.Move(new Vector2D(rt.CenterX - wiretxBox.CenterX, rt.CenterY - wiretxBox.CenterY));

        List<IFigure> compoundF = new List<IFigure>();

        // Contrast follows the first colour, as in GetRectColorBlock.
        if (_colors.ContainsKey(colors[0].Name)) wireText.FillColor = Color.Black;
        else wireText.FillColor = Color.White;

        wireText.DataId = circuitTextDataId;
        List<PointD> pts = new List<PointD>();
        pts.Add(new PointD(rt.Left, rt.Top));
        pts.Add(new PointD(rt.Right, rt.Top));
        pts.Add(new PointD(rt.Right, rt.Bottom));
        pts.Add(new PointD(rt.Left, rt.Bottom));
        FillPolylineFigure wireBG = new FillPolylineFigure(pts.ToArray(), colors[0]) { Tag = "[ColorBlock]" };
        wireBG.SetBoundBoxes();
        compoundF.Add(wireBG);

        //如果导线使用的颜色有两色
        if (colors.Count > 1)
        {
          // The triangle geometry is identical to GetRectColorBlock's.
          double offset = rt.Height * 0.425;  //三角形边长
          double xL = rt.Left;
          double yT = rt.Bottom;
          double xR = rt.Right;
          double yB = rt.Top;
          PointD[] outPts = new PointD[]
          {
            new PointD(xL,yT),
            new PointD(xL,yT+offset),
            new PointD(xL+offset,yT)
          };
          FillPolylineFigure tFigure = new FillPolylineFigure(outPts, colors[1]) { Tag = "[ColorBlock]" };
          tFigure.SetBoundBoxes();
          compoundF.Add(tFigure);

          outPts = new PointD[]
          {
            new PointD(xR,yB),
            new PointD(xR,yB-offset),
            new PointD(xR-offset,yB)
          };
          tFigure = new FillPolylineFigure(outPts, colors[1]) { Tag = "[ColorBlock]" };
          tFigure.SetBoundBoxes();
          compoundF.Add(tFigure);
        }
        compoundF.Add(wireText);
        return compoundF;
      }
      else
      {
        // COL is ignored here; only WIRE is required.
        if (string.IsNullOrEmpty(mfgwd.WIRE)) return null;

        TextFigure wireText = new TextFigure(mfgwd.WIRE, new PointD(), textHeight);
        //添加任意字符的Bounding Box
        Rectangle wiretxBox = FigureItemUtil.GetTextBoundBox(wireText, vh);
        wireText.SetBoundBoxes(wiretxBox);
        wireText.Tag = "CircuitReference";
        // colorText moves the label +2.5 in Y from the centre, in absolute drawing units.
        if (colorText)
          wireText.Move(new Vector2D(rt.CenterX - wiretxBox.CenterX, rt.CenterY - wiretxBox.CenterY + 2.5));
        else
          wireText.Move(new Vector2D(rt.CenterX - wiretxBox.CenterX, rt.CenterY - wiretxBox.CenterY));

        List<IFigure> compoundF = new List<IFigure>();

        // Without a colour background the text is always white.
        wireText.FillColor = Color.White;


        wireText.DataId = circuitTextDataId;
        compoundF.Add(wireText);
        return compoundF;
      }
    }
  }
}
