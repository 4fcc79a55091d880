/*
 * Builds layout figures for harness drawings from stored templates and from a DXF drawing.
 * GetLayOutMaterialFigure loads a material template, either a GridFS image or a JSON symbol. It
 * moves the template to the origin, tiles whole copies from FPoint towards TPoint, and adds a
 * partial copy cut by GetLayOutMaterialTrimFigure. That method works on the leaf figures that
 * GetFigureListByCompoundFigure collects. GetLocationAndHousingCodeMap pairs connector-id texts in
 * a drawing with nearby label texts, using the axis-aligned lines around them.
 * GetTerminalInsertDirection builds a small coloured direction symbol placed against a cavity
 * figure.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Lemonade;
using Lemonade.Mathmatics;
using WiringSystem.Presentor.Controller.CompositeAction;
using ZenbeNex;
using ZenbeNex.Kernel;
using ZenbeNex.Util;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Presentor.Management;
using Newtonsoft.Json;

namespace WiringSystem.Presentor.Helper
{
    public partial class FBDHelper
    {
        /// <summary>
        /// Returns null when MaterialName is empty, when no tube matches, or when no template is
        /// found. Otherwise it returns one compound strip, placed at fPoint and rotated towards
        /// tPoint. Equals is called on tapemat, so it must not be null. If tapemat matches none of
        /// the four tags, the strip is returned at the origin without rotation.
        /// </summary>
        public static IFigure GetLayOutMaterialFigure(string MaterialName, FBDTubeCreationInfo ftc,string tapemat,double yValue,double imageheight)
        {
            IFigure resultFigure = null;

            if (string.IsNullOrEmpty(MaterialName))
                return null;

            PointD fPoint = ftc.FPoint;
            PointD tPoint = ftc.TPoint;

            #region Get Standard Material

            // The loop never breaks, so the last tube whose FBDName matches wins. If none match,
            // newSymbolId and id stay empty and the chosen branch below returns null.
            IList<Tube> tubeList = HarnessAppSettings.PartDB.Parts<Tube>();
            string newSymbolId = "";
            string id = "";
            foreach (Tube tubeObj in tubeList)
            {
                if (tubeObj.FBDName == MaterialName)
                {
                    newSymbolId = tubeObj.FBDSymbolid;
                    id = tubeObj.Id;
                }
            }

            IFigure containsFigure = null;
            // The layout flag picks the template source. The image path needs the tube id to find
            // a GridFileMatcher. The symbol path needs FBDSymbolid to find a symbol manager and
            // then its symbol.
            if (ftc.LayoutInfo.ImageFigure)
            {
                if (string.IsNullOrEmpty(id))
                    return null;
                //GridFile파일 조회.
                GridFileMatcher gfm = HarnessAppSettings.BlobManagerDB.Find<GridFileMatcher>(id);
                if (gfm != null)
                {
                    string fileid = gfm.FileId;
                    // The matcher's FileId is parsed as a MongoDB ObjectId and looked up by _id in
                    // GridFS. A missing file leaves containsFigure null, so the method returns
                    // null below.
                    var blobInfo = HarnessAppSettings.BlobDB.GridFS.FindOne(MongoDB.Driver.Builders.Query.EQ("_id", new MongoDB.Bson.ObjectId(fileid)));
                    if (blobInfo != null)
                    {
                        System.Drawing.Image img = null;
                        using (MongoDB.Driver.GridFS.MongoGridFSStream mgfs = blobInfo.OpenRead())
                        {
                            byte[] imgData = IO.StreamHelper.ReadToLength(mgfs);
                            img = ImageUtil.ByteArrayToImage(imgData);
                            
                            // The image is anchored at fPoint. The cast after RotateAt relies on
                            // the rotated result still being an ImageFigure.
                            ImageFigure imgFigure = new ImageFigure(img, "", img.Width, img.Height, fPoint.X, fPoint.Y,12,imageheight);
                            imgFigure = imgFigure.RotateAt(0, new PointD(fPoint.X, fPoint.Y)) as ImageFigure;
                            imgFigure.SetBoundBoxes();

                            // This tag and the matcher id identify full image tiles. Cropped tiles
                            // made by the trim method get their own resource id instead.
                            imgFigure.Tag = "TappingMaterialImage";
                            imgFigure.ImgResourceID = gfm.Id;
                            List<IFigure> iflist = new List<IFigure>();
                            iflist.Add(imgFigure);
                            
                            // The single image is wrapped in a CompoundFigure so both branches
                            // produce the same shape. The tiling loop below casts every copy to
                            // CompoundFigure and reads its Figures.
                            CompoundFigure cFigure = new CompoundFigure(iflist);
                            cFigure.SetBoundBoxes();
                            containsFigure = cFigure;
                        }
                    }
                }                
            }
            else
            {
                if (string.IsNullOrEmpty(newSymbolId))
                    return null;
                HarnessDesignSymbolManager symbolMgr = HarnessAppSettings.HarnessSymbolManagerDB.Find<HarnessDesignSymbolManager>(newSymbolId);
                if (symbolMgr != null)
                {
                    HarnessSymbol symbol = HarnessAppSettings.SymbolDB.Find<HarnessSymbol>(symbolMgr.SymbolId);
                    if (symbol != null)
                    {
                        //조회된 값/
                        IFigureContainer container = JsonConvert.DeserializeObject<IFigureContainer>(symbol.Content,
                            new JsonSerializerSettings
                            {
                                TypeNameHandling = TypeNameHandling.Objects
                            });
                        var loadFigures = container.AllFigures;
                        CompoundFigure cFigure = new CompoundFigure(loadFigures);
                        cFigure.SetBoundBoxes();
                        containsFigure = cFigure;
                    }
                }
            }


            //아무것도 없으면 return.
            if (containsFigure == null)
                return null;

            #endregion

            #region CompoundFigure 를 시작점으로 이동.


            //origin - 원점
            double moveX = 0 - containsFigure.FitBox.Left;
            // After this move the template's left edge is at x = 0 and its vertical centre is at y
            // = 0. The tile offsets of width * i and the trim cut at x = remainder both assume
            // this origin.
            double moveY = 0 - containsFigure.FitBox.CenterY;

            //무조건 왼쪽 중간으로 오도록 수정.
            containsFigure.Move(new Vector2D(moveX, moveY));

            #endregion

            // The strip is built horizontally along +x, then rotated by this angle about fPoint.
            // The distance sets how long the strip must be.
            double variousDistance = GeometryUtil.GetDistance(fPoint , tPoint);

            double angle = GeometryUtil.GetAngle(fPoint.X, fPoint.Y, tPoint.X, tPoint.Y);

            // scale is the number of template widths that fit, and toInteger is the leftover
            // length. Example: distance 105 and width 20 give scale 5.25, so iScale is 5 with a
            // remainder of 5.
            double scale = variousDistance / containsFigure.FitBox.Width;

            double toInteger = variousDistance % containsFigure.FitBox.Width;

            // Truncation means a path shorter than one template width gives no full tiles, and
            // only the trim piece is drawn.
            int iScale = (int)scale;
           
            List<IFigure> ifigures = new List<IFigure>();

            // toRight keeps the right edge of the last full tile, so the trim piece starts there.
            // With no full tiles it stays 0, and the trim piece starts at the origin.
            double toRight = 0d;
            for (int i = 0; i < iScale; i++)
            {
                // Each tile starts from a copy. The template itself stays at the origin because
                // the offsets and the trim below still read its FitBox.
                IFigure figure = containsFigure.Copy();
                var indraw = (figure as CompoundFigure).Figures;
                if (indraw.Count > 0)
                {
                    foreach (IFigure indrawfigure in indraw)
                    {
                        // In each tile, only the first white FillRectFigure with no tag is marked
                        // "[StandardMaterial]". The break stops the scan after one match, and
                        // rectangles that are already tagged are passed over.
                        if (indrawfigure is FillRectFigure)
                        {
                            FillRectFigure fillFigure = indrawfigure as FillRectFigure;
                            if (!string.IsNullOrEmpty(fillFigure.FillColor.Name) && fillFigure.FillColor.Name == "White" && fillFigure.Tag == null)
                            {
                                fillFigure.Tag = "[StandardMaterial]";
                                break;
                            }
                        }
                    }
                }
                figure = figure as CompoundFigure;
                // Tile i is shifted by i widths. With width 20, the tiles start at x = 0, 20, 40
                // and so on, so they sit edge to edge.
                figure.Move(new Vector2D(containsFigure.FitBox.Width * i, 0));
                figure.SetBoundBoxes();
                toRight = figure.FitBox.Right;
                ifigures.Add(figure);
            }

            // The remainder is rounded to a whole unit before trimming. Example: 5.25 becomes 5. A
            // remainder below 0.5 rounds to 0, and then the trim cut keeps nothing.
            if (toInteger > 0)
            {
                double trimWidthValue = Math.Round(toInteger, 0);

                IFigure lastFigure = GetLayOutMaterialTrimFigure(containsFigure, trimWidthValue, MaterialName);
                if (lastFigure != null)
                {
                    //기준위치 이동
                    lastFigure.Move(new Vector2D(toRight, 0));
                    lastFigure.SetBoundBoxes();
                    ifigures.Add(lastFigure);
                }
            }

            // All tiles and the optional trim piece become one compound, so they are placed and
            // rotated together.
            resultFigure = new CompoundFigure(ifigures);
            resultFigure.SetBoundBoxes();

            // Each branch moves the strip's left edge to fPoint.X and its centre to fPoint.Y plus
            // yValue, then rotates about fPoint. The strip therefore runs from fPoint towards
            // tPoint, with yValue as a sideways offset.
            if (tapemat.Equals(HarnessTags.BaseTape))
            {
                resultFigure.Move(new Vector2D(fPoint.X - resultFigure.FitBox.Left, fPoint.Y - resultFigure.FitBox.CenterY + yValue));
                resultFigure = resultFigure.RotateAt(angle, fPoint);
            }
            else if (tapemat.Equals(HarnessTags.Tape1mat))
            {
                resultFigure.Move(new Vector2D(fPoint.X - resultFigure.FitBox.Left, fPoint.Y - resultFigure.FitBox.CenterY + yValue));
                resultFigure = resultFigure.RotateAt(angle, fPoint);
            }
            else if (tapemat.Equals(HarnessTags.Tape2mat))
            {
                //+값이면 y축을 반대로해줌. - 값이면 정상 표시.
                if (angle > 90 && angle <= 270)
                    yValue = Math.Abs(yValue);

                // Example: angle 180 with yValue -3 becomes an offset of +3 before rotation. This
                // keeps the strip on the same visual side of the path after it is turned around.
                resultFigure.Move(new Vector2D(fPoint.X - resultFigure.FitBox.Left, fPoint.Y - resultFigure.FitBox.CenterY + yValue));
                resultFigure = resultFigure.RotateAt(angle, fPoint);

            }
            else if (tapemat.Equals(HarnessTags.Tape3mat))
            {
                //+값이면 y축을 반대로해줌. - 값이면 정상 표시.
                if (angle > 90 && angle <= 270)
                    yValue = Math.Abs(yValue);

                resultFigure.Move(new Vector2D(fPoint.X - resultFigure.FitBox.Left, fPoint.Y - resultFigure.FitBox.CenterY + yValue));
                resultFigure = resultFigure.RotateAt(angle, fPoint);

            }

            // Bounds are refreshed after the rotation, so callers get a FitBox that matches the
            // final geometry.
            resultFigure.SetBoundBoxes();

            return resultFigure;
        }

        /// <summary>
        /// Keeps only the part of matF that lies from x = 0 to x = xValue. matF itself is moved so
        /// its left edge and vertical centre sit at the origin. Its leaf figures are then sorted in
        /// three ways: those wholly to the right are dropped, those wholly to the left are kept as
        /// the same objects, and those that straddle the cut are clipped by category. Returns null
        /// if nothing is kept.
        /// </summary>
        public static IFigure GetLayOutMaterialTrimFigure(IFigure matF, double xValue,string matName)
        {
            matF.SetBoundBoxes();

            matF.Move(new Vector2D(0 - matF.FitBox.Left, 0 - matF.FitBox.CenterY));
            matF.SetBoundBoxes();
            List<IFigure> lstf = new List<IFigure>();
            // Nested compounds are flattened, so the clipping works on primitive figures only.
            FBDHelper.GetFigureListByCompoundFigure(matF, ref lstf);

            List<IFigure> resultFigures = new List<IFigure>();
            foreach (IFigure item in lstf)
            {
                // Edges are rounded before the test. Example with xValue 5: an item from 6 to 10
                // is dropped, and an item from 0 to 4.6 rounds its right edge to 5 and is kept
                // whole.
                if (Math.Round(item.FitBox.Left) >= xValue)
                {
                    continue;
                }

                if (Math.Round(item.FitBox.Right) <= xValue)
                {
                    resultFigures.Add(item);
                    continue;
                }

                // A straddling segment is changed in place. Its endpoint past the cut is replaced
                // by the point GetOrthogonalPoint returns for (xValue, 0) on that line. If p1 lies
                // left of the cut, p2 is replaced; otherwise p1 is.
                if (item.Category == (int)FigureCategory.LineSegment) //라인
                {
                    SegmentFigure sf = item as SegmentFigure;
                    if (sf == null)
                        continue;
                    PointD p1 = new PointD(sf.X1, sf.Y1);
                    PointD p2 = new PointD(sf.X2, sf.Y2);

                    PointD orthoP = GeometryUtil.GetOrthogonalPoint(p1, p2, new PointD(xValue, 0));

                    if (Math.Round(p1.X) < xValue)
                    {
                        //기준선보다 왼쪽에있는게 1번
                        sf.X2 = orthoP.X;
                        sf.Y2 = orthoP.Y;
                    }
                    else
                    {
                        sf.X1 = orthoP.X;
                        sf.Y1 = orthoP.Y;
                    }

                    resultFigures.Add(item);
                    continue;
                }

                // Every vertex past the cut is clamped to x = xValue and keeps its y. Example: (8,
                // 2) with xValue 5 becomes (5, 2). The figure is rebuilt with the original stroke
                // settings and closed flag.
                if (item.Category == (int)FigureCategory.Polyline) // 폴리라인인
                {
                    PolylineFigure pf = item as PolylineFigure;
                    List<PointD> pList = new List<PointD>();
                    foreach (PointD p in pf.Points)
                    {
                        PointD temp = new PointD(0, 0);
                        if (Math.Round(p.X) > xValue)
                        {
                            temp.X = xValue;
                            temp.Y = p.Y;
                        }
                        else
                        {
                            temp.X = p.X;
                            temp.Y = p.Y;
                        }
                        pList.Add(temp);
                    }

                    // A polyline needs at least two points, so shorter results are dropped.
                    if (pList.Count < 2)
                        continue;

                    PolylineFigure pfresult = new PolylineFigure(pList.ToArray(), pf.IsClosed);
                    pfresult.StrokeColor = pf.StrokeColor;
                    pfresult.StrokeDashStyle = pf.StrokeDashStyle;
                    pfresult.StrokeThickness = pf.StrokeThickness;
                    pfresult.SetStrokeStyle(pf.StrokeStyle);

                    resultFigures.Add(pfresult);
                    continue;

                }

                // Filled polylines are clamped the same way as polylines, and the new figure also
                // copies the fill colour.
                if (item.Category == (int)FigureCategory.FillPolyline)
                {
                    FillPolylineFigure pf = item as FillPolylineFigure;
                    List<PointD> pList = new List<PointD>();
                    foreach (PointD p in pf.Points)
                    {
                        PointD temp = new PointD(0, 0);
                        if (Math.Round(p.X) > xValue)
                        {
                            temp.X = xValue;
                            temp.Y = p.Y;
                        }
                        else
                        {
                            temp.X = p.X;
                            temp.Y = p.Y;
                        }
                        pList.Add(temp);
                    }

                    //2개의 포인트값이 넘어오지 않을때 
                    if (pList.Count < 2)
                        continue;

                    FillPolylineFigure pfresult = new FillPolylineFigure(pList.ToArray(), pf.FillColor);
                    pfresult.StrokeColor = pf.StrokeColor;
                    pfresult.StrokeDashStyle = pf.StrokeDashStyle;
                    pfresult.StrokeThickness = pf.StrokeThickness;
                    pfresult.SetStrokeStyle(pf.StrokeStyle);
                    pfresult.FillColor = pf.FillColor;
                    resultFigures.Add(pfresult);
                    continue;


                }

                // Both x corners are clamped to the cut while the y values stay. Example: X1 0 and
                // X2 20 with xValue 5 give a rectangle from 0 to 5.
                if (item.Category == (int)FigureCategory.FillRectangle)
                {
                    FillRectFigure ff = item as FillRectFigure;
                    double ff_x1 = ff.X1;
                    double ff_x2 = ff.X2;

                    if (ff_x1 > xValue)
                        ff_x1 = xValue;
                    if (ff_x2 > xValue)
                        ff_x2 = xValue;

                    FillRectFigure fff = new FillRectFigure(ff_x1, ff.Y1, ff_x2, ff.Y2, item.StrokeColor);
                    fff.Category = (int)FigureCategory.FillRectangle;
                    fff.StrokeDashStyle = item.StrokeDashStyle;
                    fff.StrokeThickness = item.StrokeThickness;
                    fff.SetStrokeStyle(item.StrokeStyle);
                    resultFigures.Add(fff);
                    continue;
                }

                // Outline rectangles are clamped like filled ones, and stroke colour, dash,
                // thickness and style are copied.
                if (item.Category == (int)FigureCategory.Rectangle)
                {
                    RectangleFigure ff = item as RectangleFigure;
                    double ff_x1 = ff.X1;
                    double ff_x2 = ff.X2;

                    if (ff_x1 > xValue)
                        ff_x1 = xValue;
                    if (ff_x2 > xValue)
                        ff_x2 = xValue;

                    RectangleFigure fff = new RectangleFigure(ff_x1, ff.Y1, ff_x2, ff.Y2);
                    fff.Category = (int)FigureCategory.FillRectangle;
                    fff.StrokeDashStyle = item.StrokeDashStyle;
                    fff.StrokeThickness = item.StrokeThickness;
                    fff.StrokeColor = item.StrokeColor;
                    fff.SetStrokeStyle(item.StrokeStyle);
                    resultFigures.Add(fff);
                    continue;
                }

                // The bitmap is cropped in proportion to the share of the figure's width that is
                // kept. Example: figure width 20, bitmap 200 px and xValue 5 give a crop of 50 px.
                // The new figure is xValue wide and keeps the original height.
                if (item.Category == (int)FigureCategory.Image)
                {
                    ImageFigure ff = item as ImageFigure;
                    if (ff == null)
                        continue;

                    Bitmap copyBitmap = ff.ImgSrc.Clone() as Bitmap;
                    
                    int changeImageWid = Convert.ToInt32((xValue / ff.Width) * copyBitmap.Width);

                    Bitmap copy_copyBitmap = copyBitmap.Clone(new Rectangle(0,0, changeImageWid,copyBitmap.Height), ff.ImgSrc.PixelFormat);
//                      새로 받아온 이미지.
                    ImageFigure ffff = new ImageFigure(copy_copyBitmap, "",
                        copy_copyBitmap.Width,copy_copyBitmap.Height, ff.X1, ff.Y1, xValue, ff.Height);
                    
                    resultFigures.Add(ffff);

                    // The resource id joins the material name and the crop width in pixels, so
                    // each crop width gets its own id.
                    string customResourceId = matName + "_" + changeImageWid;

                    ffff.ImgResourceID = customResourceId;
                    
                    continue;
                }
                // Straddling skip and connect lines are left out. Straddling items of any other
                // category also fall out, because the loop adds nothing for them.
                if (item.Category == HarnessFigureCategory.SkipLine) { continue; }
                if (item.Category == HarnessFigureCategory.ConnectLine) { continue; }
            }
            if (resultFigures.Count == 0)
                return null;
            CompoundFigure result = new CompoundFigure(resultFigures);
            result.SetBoundBoxes();

            return result;
        }

        /// <summary>
        /// Walks compounds depth-first and appends every non-compound leaf to result in drawing
        /// order. Polylines and all other leaves are added in the same way.
        /// </summary>
        public static void GetFigureListByCompoundFigure(IFigure figure, ref List<IFigure> result)
        {
            CompoundFigure cFigure = figure as CompoundFigure;

            if (cFigure == null)
            {
                PolylineFigure pFigure = figure as PolylineFigure;
                if (pFigure != null)
                {
                    result.Add(pFigure);
                }
                else
                {

                    result.Add(figure);
                }

            }
            else
            {
                foreach (IFigure item in cFigure.Figures)
                {
                    GetFigureListByCompoundFigure(item, ref result);
                }
            }
        }
        /// <summary>
        /// Maps each connector-id text in the drawing to a Pair of two label texts. The first is
        /// the label nearest the midpoint between the lower ends of the bounding left and right
        /// lines. The second is the rightmost label inside a band near the lower-right corner.
        /// Returns an empty map when dwgFileName is empty. circuitTable is iterated, so it must not
        /// be null.
        /// </summary>
        public static Dictionary<string, Pair<string, string>> GetLocationAndHousingCodeMap(IList<WireList> circuitTable, string dwgFileName)
        {
            Dictionary<string, string> cavityNoKeyMap = new Dictionary<string, string>();
            Dictionary<string, Pair<string, string>> helpMap = new Dictionary<string, Pair<string, string>>();
            if (string.IsNullOrEmpty(dwgFileName))
                return helpMap;

            // Gathers the distinct From and To connector ids of all wires, skipping empty ones.
            // Text figures are matched against this list by exact string.
            List<string> cavityNos = new List<string>();

            foreach (WireList circuitRow in circuitTable)
            {
                string cavityNoTo = circuitRow.ToConnectorId;
                if (!string.IsNullOrEmpty(cavityNoTo))
                {
                    if (!cavityNos.Contains(cavityNoTo))
                        cavityNos.Add(cavityNoTo);
                }

                string cavityNoFrom = circuitRow.FromConnectorId;
                if (!string.IsNullOrEmpty(cavityNoFrom))
                {
                    if (!cavityNos.Contains(cavityNoFrom))
                        cavityNos.Add(cavityNoFrom);
                }
            }

            List<IFigure> dwgFigures = FindHelper.GetDxfFiguresByFileNames(dwgFileName);

            // The CadControl holds only segments and texts from the DXF file. Its view handler is
            // needed below to measure text bounds.
            CadControl cc = new CadControl();

            foreach (IFigure ifigure in dwgFigures)
            {
                SegmentFigure sf = ifigure as SegmentFigure;
                TextFigure tf = ifigure as TextFigure;

                if (sf == null && tf == null)
                    continue;

                cc.FigureContainer.AddFigure(ifigure);
            }
            IEnumerable<IFigure> all = cc.FigureContainer.AllFigures;

            List<IFigure> searchLineList = new List<IFigure>();
            List<IFigure> searchTextList1 = new List<IFigure>();
            List<IFigure> searchTextList2 = new List<IFigure>();
            List<string> matchs = new List<string>();
            foreach (IFigure ifigure in all)
            {
                TextFigure tFigure = ifigure as TextFigure;
                if (tFigure != null)
                {
                    // Text bounds are measured through the view, so the FitBox centres used for
                    // ray casting and distances are valid.
                    FigureItemUtil.SetTextBoundBoxes(tFigure, cc.View.ViewHandler);
                    if (!string.IsNullOrEmpty(tFigure.Text))
                    {
                        // A text equal to a connector id becomes a location to resolve. Every
                        // other non-empty text except "-" becomes a candidate label.
                        if (cavityNos.Contains(tFigure.Text))
                        {
                            searchTextList1.Add(tFigure);
                            if (!matchs.Contains(tFigure.Text))
                            {
                                matchs.Add(tFigure.Text);
                            }
                        }
                        else
                        {
                            if (tFigure.Text != "-")
                                searchTextList2.Add(tFigure);
                        }
                    }
                }

                SegmentFigure sFigure = ifigure as SegmentFigure;
                if (sFigure != null)
                {
                    ifigure.SetBoundBoxes();
                    // Only near-axis lines are kept, within 5 degrees of 0, 90, 180 or 270.
                    // Example: 3 or 358 degrees is kept, 10 degrees is dropped.
                    sFigure.RotationAngle = GeometryUtil.GetAngle(sFigure.X1, sFigure.Y1, sFigure.X2, sFigure.Y2);
                    if (0 <= sFigure.RotationAngle && sFigure.RotationAngle < 5
                        || 355 < sFigure.RotationAngle && sFigure.RotationAngle < 361
                        || 175 < sFigure.RotationAngle && sFigure.RotationAngle < 185
                        || 85 < sFigure.RotationAngle && sFigure.RotationAngle < 95
                        || 265 < sFigure.RotationAngle && sFigure.RotationAngle < 275)
                    {
                        searchLineList.Add(sFigure);
                    }
                }
            }

            // For each location, rays go left, right and along (0, -1) from the text centre. For
            // each direction the nearest line the ray hits is kept.
            foreach (IFigure location in searchTextList1)
            {
                double jcdX = location.FitBox.CenterX;
                double jcdY = location.FitBox.CenterY;
                PointD jgs = new PointD(jcdX, jcdY);
                Vector2D direction = new Vector2D(jcdX, jcdY);
                Vector2D leftDirection = new Vector2D(-1, 0);
                Vector2D rightDirection = new Vector2D(1, 0);
                Vector2D towardDirection = new Vector2D(0, -1);

                SegmentFigure leftLine = null;
                SegmentFigure rightLine = null;
                SegmentFigure towardLine = null;

                double hapedLeftDistance = double.MaxValue;
                double hapedRightDistance = double.MaxValue;
                double hapedTowardDistance = double.MaxValue;

                foreach (IFigure line in searchLineList)
                {
                    SegmentFigure sf = line as SegmentFigure;

                    //왼쪽 광선
                    PointD pointD = IntersectionAlgorithm.RayLineSegment(direction, leftDirection, sf.X1, sf.Y1, sf.X2, sf.Y2);
                    // A line counts only if the ray hits it. Lines are ranked by the distance from
                    // the text centre to the whole segment, not to the hit point.
                    if (!pointD.IsEmpty)
                    {
                        double distance = GeometryUtil.GetDistancePointToSegment(jgs, sf);
                        if (distance < hapedLeftDistance)
                        {
                            hapedLeftDistance = distance;
                            leftLine = sf;
                        }
                    }

                    //오른쪽 광선
                    PointD pointD1 = IntersectionAlgorithm.RayLineSegment(direction, rightDirection, sf.X1, sf.Y1, sf.X2, sf.Y2);
                    if (!pointD1.IsEmpty)
                    {
                        double distance = GeometryUtil.GetDistancePointToSegment(jgs, sf);
                        if (distance < hapedRightDistance)
                        {
                            hapedRightDistance = distance;
                            rightLine = sf;
                        }
                    }

                    //아랫쪽 광선
                    PointD pointD2 = IntersectionAlgorithm.RayLineSegment(direction, towardDirection, sf.X1, sf.Y1, sf.X2, sf.Y2);
                    if (!pointD2.IsEmpty)
                    {
                        double distance = GeometryUtil.GetDistancePointToSegment(jgs, sf);
                        if (distance < hapedTowardDistance)
                        {
                            hapedTowardDistance = distance;
                            towardLine = sf;
                        }
                    }
                }

                // All three bounding lines must be found. Otherwise this location gets no entry in
                // the map.
                if (leftLine != null && rightLine != null && towardLine != null)
                {
                    // The corner of the left and lower lines is taken from a segment intersection.
                    // If the segments do not meet, a leftward ray from the lower line's centre is
                    // used instead.
                    PointD csp = IntersectionAlgorithm.SegmentSegment(leftLine.X1, leftLine.Y1, leftLine.X2, leftLine.Y2,
                    towardLine.X1, towardLine.Y1, towardLine.X2, towardLine.Y2);
                    if (csp.Equals(PointD.Empty))
                    {
                        csp = IntersectionAlgorithm.RayLineSegment(new Vector2D(towardLine.CenterX, towardLine.CenterY), leftDirection,
                            leftLine.X1, leftLine.Y1, leftLine.X2, leftLine.Y2);
                    }
                    // The corner of the right and lower lines is found the same way, with a
                    // rightward ray as the fallback. This corner limits the label search below.
                    PointD csp2 = IntersectionAlgorithm.SegmentSegment(rightLine.X1, rightLine.Y1, rightLine.X2, rightLine.Y2,
                        towardLine.X1, towardLine.Y1, towardLine.X2, towardLine.Y2);

                    if (csp2.Equals(PointD.Empty))
                    {
                        csp2 = IntersectionAlgorithm.RayLineSegment(new Vector2D(towardLine.CenterX, towardLine.CenterY), rightDirection,
                           rightLine.X1, rightLine.Y1, rightLine.X2, rightLine.Y2);
                    }
                    ///csp1, csp2 두개의 포인트가 있을때 location 와 가장 가까운 tFigure를 찾아준다.

                    IFigure wantPointFigure = null;
                    // Candidates whose centre lies in the rectangle bounded by jcdX + 9, csp2.X,
                    // csp2.Y and csp2.Y - 9 qualify. Because the start value is MinValue, the
                    // first one wins and any with a larger centre X replaces it.
                    double saveDistance = double.MinValue;
                    foreach (IFigure item in searchTextList2)
                    {
                        bool isInCheck = GeometryUtil.IsPointInRectangle(item.FitBox.CenterX, item.FitBox.CenterY, jcdX + 9, csp2.X, csp2.Y, csp2.Y - 9);

                        if (isInCheck)
                        {
                            if (saveDistance < item.FitBox.CenterX)
                            {
                                saveDistance = item.FitBox.CenterX;
                                wantPointFigure = item;
                            }
                        }
                    }

                    if (wantPointFigure != null)
                    {
                        TextFigure convert_TextfigureA = ((TextFigure)location);
                        TextFigure convert_TextfigureB = ((TextFigure)wantPointFigure);

                        double leftLineStartX = leftLine.X1;
                        double leftLineStartY = leftLine.Y1;
                        double leftLineEndX = leftLine.X2;
                        double leftLineEndY = leftLine.Y2;

                        // Each side line is oriented so its end point has the larger Y. middleLine
                        // then joins the larger-Y ends of the left and right lines.
                        if (leftLine.Y1 > leftLine.Y2)
                        {
                            UsefulUtil.Swap(ref leftLineStartX, ref leftLineEndX);
                            UsefulUtil.Swap(ref leftLineStartY, ref leftLineEndY);
                        }

                        PointD leftLineStartPoint = new PointD(leftLineStartX, leftLineStartY);
                        PointD leftLineEndPoint = new PointD(leftLineEndX, leftLineEndY);

                        double rightLineStartX = rightLine.X1;
                        double rightLineStartY = rightLine.Y1;
                        double rightLineEndX = rightLine.X2;
                        double rightLineEndY = rightLine.Y2;

                        if (rightLine.Y1 > rightLine.Y2)
                        {
                            UsefulUtil.Swap(ref rightLineStartX, ref rightLineEndX);
                            UsefulUtil.Swap(ref rightLineStartY, ref rightLineEndY);
                        }

                        PointD rightLineStartPoint = new PointD(rightLineStartX, rightLineStartY);
                        PointD rightLineEndPoint = new PointD(rightLineEndX, rightLineEndY);

                        SegmentFigure middleLine = new SegmentFigure(leftLineEndPoint, rightLineEndPoint);

                        // The nearest candidate label to middleLine's centre is chosen from all
                        // candidates, not only the rectangle ones. Only labels closer than 1000000
                        // can be picked.
                        double lowPointDistance = 1000000;

                        //타겟 txtfigure.를 쩾아냄 
                        TextFigure low_targetFigure = null;
                        foreach (TextFigure nextitem in searchTextList2)
                        {
                            PointD nextPointd = new PointD(nextitem.FitBox.CenterX, nextitem.FitBox.CenterY);
                            double distance = Math.Abs(GeometryUtil.GetDistance(new PointD(middleLine.FitBox.CenterX, middleLine.FitBox.CenterY), nextPointd));

                            if (distance < lowPointDistance)
                            {
                                lowPointDistance = distance;
                                low_targetFigure = nextitem as TextFigure;
                            }
                        }

                        // The first resolution of a connector text wins, and later duplicates of
                        // the same text are ignored.
                        if (!helpMap.ContainsKey(convert_TextfigureA.Text))
                            helpMap.Add(convert_TextfigureA.Text, new Pair<string, string>(low_targetFigure.Text, convert_TextfigureB.Text));
                    }
                }
            }

            return helpMap;
        }

        /// <summary>
        /// direction 1 to 4 selects the fill colour, the rotation angle and an x offset. Any other
        /// value returns null. The symbol is built at the origin, rotated, and moved so its right
        /// edge and top line up with the cavity figure's right edge (shifted by heightGap - 6) and
        /// top. It is then shrunk and tagged.
        /// </summary>
        public static IFigure GetTerminalInsertDirection(int direction, double radius, IFigure cavityF)
        {
            System.Drawing.Color fillColor;
            double rotateAt = 0;
            double heightGap = 0;
            if (direction == 1) //상
            {
                fillColor = System.Drawing.Color.Red;
                rotateAt = 0;
                heightGap = 0.3;
            }
            else if (direction == 2) //하
            {
                fillColor = System.Drawing.Color.Blue;
                rotateAt = 180;
                heightGap = 0.3;
            }
            else if (direction == 3) //좌
            {
                fillColor = System.Drawing.Color.White;
                rotateAt = 90;
                heightGap = -1.2;
            }
            else if (direction == 4) //우
            {
                fillColor = System.Drawing.Color.Green;
                rotateAt = 270;
                heightGap = -1.2;
            }
            else
            {
                return null;
            }
            FillPolylineFigure fff = GetBindTerminalSymbol(new PointD(0, 0), radius, fillColor, System.Drawing.Color.White);
            IFigure rotated = fff.RotateAt(rotateAt, new PointD(0, 0));
            List<IFigure> ifigures = new List<IFigure>();
            ifigures.Add(rotated);
            CompoundFigure c = new CompoundFigure(ifigures);
            c.SetBoundBoxes();
            IFigure symbol = c;
            // Example: heightGap 0.3 puts the right edge 5.7 units left of the cavity's right
            // edge, and -1.2 puts it 7.2 units left. The tops are aligned.
            Vector2D v2d = new Vector2D(cavityF.FitBox.Right - symbol.FitBox.Right + heightGap - 6, cavityF.FitBox.Top - symbol.FitBox.Top);
            symbol.Move(v2d);
            // Scaling by 0.7 about its own centre keeps the centre where the move put it. Each
            // edge pulls inward by 15 percent of the symbol's size, so the edge alignment above no
            // longer holds exactly.
            symbol = symbol.ScaleAt(0.7, new PointD(symbol.FitBox.CenterX, symbol.FitBox.CenterY));
            symbol.SetBoundBoxes();
            symbol.Tag = HarnessTags.TerminalDirection;
            return symbol;
        }
    }
}
