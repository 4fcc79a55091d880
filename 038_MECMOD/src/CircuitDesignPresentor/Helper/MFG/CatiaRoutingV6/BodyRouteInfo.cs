/*
 * Reads harness routing from the running CATIA session and turns it into segment and connector
 * lists in JSON. The constructor does all the work. It collects connector occurrences that carry
 * publications from the active editor's occurrence tree. Then, for each part document that
 * contains a rib, it builds routes from the spline wires and the named points they pass through,
 * splits routes where another route begins or ends mid-way, and measures each route's length.
 * Finally it matches route ends to the nearest unused connector, or else to adjoining routes.
 * Result() may be called only after construction, since it reads the route list the constructor
 * fills.
 */
namespace CircuitDesignPresentor.Helper.MFG.CatiaRoutingV6
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using INFITF;
    using MECMOD;
    using PARTITF;
    using ProductStructureClientIDL;
    using System.Runtime.InteropServices;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// All results are held in private lists filled once by the constructor. Callers should check
    /// hasCatiaError before calling Result().
    /// </summary>
    public class BodyRouteInfo
    {
        /// <summary>
        /// Connector occurrences found under the active editor's object. Each one can be claimed by
        /// at most one route end, through its isRoutingUsed flag.
        /// </summary>
        private List<ProdPartInfo> TerminalObjects;
        /// <summary>
        /// Routes from every scanned part document, in document order. Split routes sit where the
        /// route they replace used to be.
        /// </summary>
        private List<RouteInfo> RouteInfos;
        /// <summary>
        /// Passed through unchanged as the "WireList" entry of Result().
        /// </summary>
        private JArray WireListJson;
        /// <summary>
        /// Input connector rows. MergeConnectorList emits one output row per entry, in this order.
        /// </summary>
        private JArray ConnListJson;
        /// <summary>
        /// Set to true when CATIA cannot be reached or has no open document. In both cases the
        /// constructor returns before anything is collected.
        /// </summary>
        public bool hasCatiaError { get; set; }
        public BodyRouteInfo(JArray WireListJson, JArray ConnListJson)
        {
            TerminalObjects = new List<ProdPartInfo>();
            RouteInfos = new List<RouteInfo>();
            this.WireListJson = new JArray();
            this.ConnListJson = new JArray();
            this.WireListJson = WireListJson;
            this.ConnListJson = ConnListJson;
            // A running CATIA instance is attached through COM. If none is registered, the call
            // throws, and the catch reports the problem and stops.
            INFITF.Application CatiaApp = null;
            try
            {
                CatiaApp = (INFITF.Application)Marshal.GetActiveObject("CATIA.Application");
            }
            catch
            {
                Console.WriteLine("CATIA is not running.");
                System.Windows.Forms.MessageBox.Show("CATIA is not running.");
                hasCatiaError = true;
                return;
            }
            // With no open document there is nothing to scan. The lists stay empty, so Result()
            // would give an empty SegmentList.
            if (CatiaApp.Documents.Count == 0)
            {
                Console.WriteLine("No Opened Document In CATIA");
                System.Windows.Forms.MessageBox.Show("No Opened Document In CATIA");
                hasCatiaError = true;
                return;
            }
            Editor Editor = CatiaApp.ActiveEditor;
            Part BodyDocPart = Editor.ActiveObject as Part;
            // Connectors are collected only when the active object is an occurrence collection.
            // Otherwise TerminalObjects stays empty and no route end can match a connector.
            VPMOccurrences TargetBodyDocPart = Editor.ActiveObject as VPMOccurrences;
            if (TargetBodyDocPart != null)
            {
                // The occurrence collection is indexed from 1, as COM collections are.
                for (int i = 1; i <= TargetBodyDocPart.Count; i++)
                {
                    List<VPMOccurrence> VPMOccurrenceList = new List<VPMOccurrence>();
                    VPMOccurrence OccurrenceItem = TargetBodyDocPart.Item(i);
                    // Only leaf occurrences that have publications and a representation are
                    // gathered. The full subtree is searched, however deep it is.
                    getLeafProd(OccurrenceItem, VPMOccurrenceList);
                    foreach (VPMOccurrence CurrentOccurence in VPMOccurrenceList)
                    {
                        VPMInstance Instance = CurrentOccurence.InstanceOccurrenceOf;
                        List<string> pubList = PubcationList(CurrentOccurence);

                        if (pubList.Count > 0)
                        {
                            // GetAbsComponents fills a 12-slot object array of boxed doubles,
                            // which is why each slot below is cast.
                            Array axisArray = Array.CreateInstance(typeof(object), 12);
                            CurrentOccurence.Position.GetAbsComponents(axisArray);
                            ProdPartInfo prodPartInfo = new ProdPartInfo();
                            prodPartInfo.prodName = CurrentOccurence.Name;
                            prodPartInfo.fullName = getProd3DShapeName(CurrentOccurence);
                            // Slots 9 to 11 become the position that getClosestConnector compares
                            // with route end points. Slots 0 to 8 are kept in three 3-element
                            // arrays.
                            prodPartInfo.x = (double)((object[])axisArray)[9];
                            prodPartInfo.y = (double)((object[])axisArray)[10];
                            prodPartInfo.z = (double)((object[])axisArray)[11];
                            double[] oriPoint = new double[3];
                            double[] angle = new double[3];
                            double[] axis = new double[3];
                            oriPoint[0] = (double)((object[])axisArray)[0];
                            oriPoint[1] = (double)((object[])axisArray)[1];
                            oriPoint[2] = (double)((object[])axisArray)[2];
                            prodPartInfo.oriPoint = oriPoint;
                            angle[0] = (double)((object[])axisArray)[3];
                            angle[1] = (double)((object[])axisArray)[4];
                            angle[2] = (double)((object[])axisArray)[5];
                            prodPartInfo.angle = angle;
                            axis[0] = (double)((object[])axisArray)[6];
                            axis[1] = (double)((object[])axisArray)[7];
                            axis[2] = (double)((object[])axisArray)[8];
                            prodPartInfo.axis = axis;

                            // PartNumber starts empty. It reaches the connector JSON as
                            // "partNumber" unless MergeConnectorList takes a non-empty "Vendor
                            // Part Number" from the input instead.
                            prodPartInfo.PartNumber = "";
                            prodPartInfo.publicationList = pubList;
                            TerminalObjects.Add(prodPartInfo);
                        }
                    }
                }
            }
            // Documents are indexed from 1. Each part document is handled on its own. Other
            // document types are only logged.
            for (int docIndex = 1; docIndex <= CatiaApp.Documents.Count; docIndex++)
            {
                if (CatiaApp.Documents.Item(docIndex) is PartDocument)
                {
                    PartDocument MainBodyDoc = CatiaApp.Documents.Item(docIndex) as PartDocument;
                    string searchPartName = SearchPartName(MainBodyDoc.Part);
                    // The part name without the "3D Shape" text is the key used to find the
                    // connector that this document's geometry belongs to.
                    string FileName = MainBodyDoc.Part.Name.Replace("3D Shape", "");
                    double MaxValue = -1;
                    // Only the first connector whose PartFileName matches gets a boundary limit
                    // computed, because of the break below. Connectors that match no document keep
                    // their default limit.
                    foreach (ProdPartInfo prod in TerminalObjects)
                    {
                        if (prod.PartFileName.Equals(FileName))
                        {
                            // MaxValue collects the largest absolute 2D coordinate over the part's
                            // points, line ends and circle ends. It cannot end below 1 once any
                            // coordinate is read, because MoreHigherVal starts from -1 and
                            // compares absolute values.
                            MaxValue = -1;
                            foreach (GeometricElement gelm in MainBodyDoc.Part.GeometricElements)
                            {
                                if (gelm is Point2D)
                                {
                                    Point2D point = gelm as Point2D;
                                    Array coords = Array.CreateInstance(typeof(object), 2);
                                    point.GetCoordinates(coords);
                                    MaxValue = MaxValue < MoreHigherVal(coords) ? MoreHigherVal(coords) : MaxValue;
                                }
                                else if (gelm is Line2D)
                                {
                                    // The elements named HDirection and VDirection are skipped, as
                                    // are Axis2D elements, so the reference axes do not widen the
                                    // extent. A line whose end points cannot be read is skipped
                                    // silently.
                                    if (gelm.Name.Equals("HDirection") || gelm.Name.Equals("VDirection"))
                                    {
                                        continue;
                                    }
                                    try
                                    {
                                        Line2D line = gelm as Line2D;
                                        Point2D startPoint = line.StartPoint;
                                        Point2D endPoint = line.EndPoint;
                                        Array coords = Array.CreateInstance(typeof(object), 2);
                                        startPoint.GetCoordinates(coords);
                                        MaxValue = MaxValue < MoreHigherVal(coords) ? MoreHigherVal(coords) : MaxValue;
                                        coords = Array.CreateInstance(typeof(object), 2);
                                        endPoint.GetCoordinates(coords);
                                        MaxValue = MaxValue < MoreHigherVal(coords) ? MoreHigherVal(coords) : MaxValue;
                                    }
                                    catch (Exception) { }
                                }
                                else if (gelm is Axis2D)
                                {
                                    continue;
                                }
                                else if (gelm is Circle2D)
                                {
                                    Circle2D circle = gelm as Circle2D;
                                    Point2D startPoint = circle.StartPoint;
                                    Point2D endPoint = circle.EndPoint;
                                    Array coords = Array.CreateInstance(typeof(object), 2);
                                    startPoint.GetCoordinates(coords);
                                    MaxValue = MaxValue < MoreHigherVal(coords) ? MoreHigherVal(coords) : MaxValue;
                                    coords = Array.CreateInstance(typeof(object), 2);
                                    endPoint.GetCoordinates(coords);
                                    MaxValue = MaxValue < MoreHigherVal(coords) ? MoreHigherVal(coords) : MaxValue;
                                }
                            }
                            // The limit is the diagonal of a square whose side is the rounded
                            // extent, plus half that extent, which is r·(√2 + 0.5). For example,
                            // MaxValue 9.6 rounds to 10, giving 14.142 + 5 = 19.142. If no
                            // geometry was read, MaxValue stays -1 and the limit is about 1.414 -
                            // 0.5 = 0.914.
                            double length = Math.Sqrt(Math.Round(MaxValue) * Math.Round(MaxValue) + Math.Round(MaxValue) * Math.Round(MaxValue));
                            length = length + (Math.Round(MaxValue) / 2);
                            prod.MaxBoundaryLimit = length;
                            break;
                        }
                    }

                    // A document is taken as a routed harness only if some body has a rib. Without
                    // one, no routes are built from it.
                    bool isNurbsSpline = false;
                    List<PointInfo> externalPointInfos = new List<PointInfo>();
                    List<PointInfo> pointInfos = new List<PointInfo>();
                    // Index of the first route added for this document. Splitting and linking work
                    // only on RouteInfos from this index on, so routes from earlier documents are
                    // left alone.
                    int docRouteStart = RouteInfos.Count;

                    foreach (Body body in MainBodyDoc.Part.Bodies)
                    {
                        if (body.Shapes.Count > 0)
                        {
                            foreach (Shape shape in body.Shapes)
                            {
                                if (shape == null)
                                {
                                    continue;
                                }
                                else if (shape is PARTITF.Rib)
                                {
                                    isNurbsSpline = true;
                                    break;
                                }
                            }
                        }
                        if (isNurbsSpline)
                            break;
                    }

                    if (isNurbsSpline == true)
                    {

                        // Each rib's center curve display name marks a wire. Hybrid shapes with
                        // these names later become routes.
                        List<string> wireNames = new List<string>();
                        foreach (Body body in MainBodyDoc.Part.Bodies)
                        {
                            Console.WriteLine("body: " + body.Name);
                            foreach (var shape in body.Shapes)
                            {
                                if (shape == null)
                                {
                                    continue;
                                }
                                else if (shape is PARTITF.Rib)
                                {
                                    PARTITF.Rib rib = shape as PARTITF.Rib;
                                    Reference reference = rib.CenterCurveElement;
                                    // CenterCurveElement is read without a null check, so a rib
                                    // with no center curve would throw here.
                                    wireNames.Add(reference.DisplayName);
                                }
                            }
                            // Points found directly in bodies, whether as hybrid shapes or as
                            // shapes, are internal points. Their coordinates are read now so that
                            // spline control points can be resolved by name later.
                            if (body.HybridShapes != null)
                            {
                                foreach (HybridShape hybridShape in body.HybridShapes)
                                {
                                    Console.WriteLine(hybridShape.Name);

                                    if (hybridShape is HybridShapeTypeLib.Point)
                                    {
                                        HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                        if (point == null)
                                        {
                                            continue;
                                        }
                                        Array coords = Array.CreateInstance(typeof(object), 3);
                                        point.GetCoordinates(coords);
                                        PointInfo pointInfo = new PointInfo();
                                        pointInfo.name = hybridShape.Name;
                                        pointInfo.x = (double)((object[])coords)[0];
                                        pointInfo.y = (double)((object[])coords)[1];
                                        pointInfo.z = (double)((object[])coords)[2];
                                        pointInfo.isExternal = false;
                                        pointInfo.notSet = false;
                                        pointInfos.Add(pointInfo);
                                    }
                                }
                            }

                            foreach (Shape shape in body.Shapes)
                            {
                                Console.WriteLine(shape.Name);

                                if (shape is HybridShapeTypeLib.Point)
                                {
                                    HybridShapeTypeLib.Point point = shape as HybridShapeTypeLib.Point;
                                    if (point == null)
                                    {
                                        continue;
                                    }
                                    Array coords = Array.CreateInstance(typeof(object), 3);
                                    point.GetCoordinates(coords);
                                    PointInfo pointInfo = new PointInfo();
                                    pointInfo.name = shape.Name;
                                    pointInfo.x = (double)((object[])coords)[0];
                                    pointInfo.y = (double)((object[])coords)[1];
                                    pointInfo.z = (double)((object[])coords)[2];
                                    pointInfo.isExternal = false;
                                    pointInfo.notSet = false;
                                    pointInfos.Add(pointInfo);
                                }
                            }
                        }

                        foreach (HybridBody hybridBody in MainBodyDoc.Part.HybridBodies)
                        {
                            // Points in hybrid bodies whose names start with "External References"
                            // go to a separate list flagged isExternal. Lines, planes, explicit
                            // curves and surfaces, and points on surfaces there are ignored.
                            if (hybridBody.Name.StartsWith("External References"))
                            {
                                foreach (HybridShape hybridShape in hybridBody.HybridShapes)
                                {
                                    if (hybridShape is HybridShapeTypeLib.Point)
                                    {
                                        HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                        if (point == null)
                                        {
                                            continue;
                                        }
                                        string outputStr = hybridShape.Name;
                                        Array coords = Array.CreateInstance(typeof(object), 3);
                                        point.GetCoordinates(coords);
                                        PointInfo pointInfo = new PointInfo();
                                        pointInfo.name = hybridShape.Name;
                                        pointInfo.x = (double)((object[])coords)[0];
                                        pointInfo.y = (double)((object[])coords)[1];
                                        pointInfo.z = (double)((object[])coords)[2];
                                        pointInfo.isExternal = true;
                                        pointInfo.notSet = false;
                                        // outputStr and the explicit-shape casts around here are
                                        // not read later.
                                        externalPointInfos.Add(pointInfo);
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.Line)
                                    {
                                        continue;
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.Plane)
                                    {
                                        continue;
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.HybridShapeCurveExplicit)
                                    {
                                        HybridShapeTypeLib.HybridShapeCurveExplicit crvExplicit = hybridShape as HybridShapeTypeLib.HybridShapeCurveExplicit;
                                        continue;
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.HybridShapePointOnSurface)
                                    {
                                        continue;
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.HybridShapeSurfaceExplicit)
                                    {
                                        HybridShapeTypeLib.HybridShapeSurfaceExplicit sufExplicit = hybridShape as HybridShapeTypeLib.HybridShapeSurfaceExplicit;
                                        continue;
                                    }
                                    else
                                    {
                                        Console.WriteLine("         " + hybridShape.Name);
                                        continue;
                                    }
                                }
                            }
                            else
                            {
                                // In other hybrid bodies, a point whose name is already in
                                // pointInfos is skipped. The first coordinates recorded for a name
                                // therefore win, and body points take priority over these.
                                foreach (HybridShape hybridShape in hybridBody.HybridShapes)
                                {
                                    if (hybridShape is HybridShapeTypeLib.Point)
                                    {
                                        HybridShapeTypeLib.Point point = hybridShape as HybridShapeTypeLib.Point;
                                        if (point == null)
                                        {
                                            continue;
                                        }
                                        bool isExists = false;
                                        foreach (PointInfo pointInfo in pointInfos)
                                        {
                                            if (pointInfo.name.Equals(hybridShape.Name))
                                            {
                                                isExists = true;
                                                break;
                                            }
                                        }
                                        if (isExists)
                                        {
                                            continue;
                                        }
                                        Array coords = Array.CreateInstance(typeof(object), 3);
                                        point.GetCoordinates(coords);
                                        PointInfo pointInfo2 = new PointInfo();
                                        pointInfo2.name = hybridShape.Name;
                                        pointInfo2.x = (double)((object[])coords)[0];
                                        pointInfo2.y = (double)((object[])coords)[1];
                                        pointInfo2.z = (double)((object[])coords)[2];
                                        pointInfo2.isExternal = false;
                                        pointInfo2.notSet = false;
                                        pointInfos.Add(pointInfo2);
                                    }
                                    else if (hybridShape is HybridShapeTypeLib.HybridShapeSpline)
                                    {
                                        HybridShapeTypeLib.HybridShapeSpline spline = hybridShape as HybridShapeTypeLib.HybridShapeSpline;

                                    }
                                }
                            }
                        }

                        // Routes are built only when at least one rib wire exists and some point,
                        // internal or external, was found.
                        if (wireNames.Count > 0 && (pointInfos.Count > 0 || externalPointInfos.Count > 0))
                        {

                            // Only hybrid shapes in bodies are matched against wire names. A shape
                            // that matches but is not a spline becomes a route with an empty point
                            // list.
                            foreach (Body body in MainBodyDoc.Part.Bodies)
                            {
                                foreach (HybridShape hybridShape in body.HybridShapes)
                                {
                                    Console.WriteLine(hybridShape.Name);
                                    bool isExists = false;
                                    foreach (string wireName in wireNames)
                                    {
                                        if (wireName.Equals(hybridShape.Name))
                                        {
                                            isExists = true;
                                            break;
                                        }
                                    }
                                    if (isExists)
                                    {
                                        RouteInfo routeInfo = new RouteInfo();
                                        routeInfo.name = hybridShape.Name;
                                        if (hybridShape is HybridShapeTypeLib.HybridShapeSpline)
                                        {
                                            HybridShapeTypeLib.HybridShapeSpline spline = hybridShape as HybridShapeTypeLib.HybridShapeSpline;
                                            // Spline control points are indexed from 1. Each one
                                            // is stored by display name only and marked notSet,
                                            // and its coordinates are filled in later from the
                                            // point lists.
                                            int totalPoints = spline.GetNbControlPoint();
                                            Reference reference = spline.GetPoint(totalPoints);
                                            try
                                            {
                                                // If reading a control point throws, the route keeps
                                                // the points read so far and is still added.
                                                for (int i = 1; i <= totalPoints; i++)
                                                {
                                                    reference = spline.GetPoint(i);
                                                    PointInfo pointInfo = new PointInfo();
                                                    pointInfo.name = reference.DisplayName;
                                                    pointInfo.isExternal = false;
                                                    pointInfo.notSet = true;
                                                    routeInfo.Points.Add(pointInfo);
                                                }
                                            }
                                            catch (Exception ex)
                                            {
                                                Console.WriteLine(ex.Message.ToString());
                                            }
                                        }
                                        RouteInfos.Add(routeInfo);
                                    }
                                }
                            }
                        }

                        // This document's routes. RouteInfos is not changed by the two loops that
                        // use this copy; the split further down inserts and so walks by index.
                        List<RouteInfo> docRoutes = RouteInfos.Skip(docRouteStart).ToList();

                        // Each placeholder is resolved by name, first against internal points and
                        // then against external ones, and takes that point's coordinates and
                        // isExternal flag. A name found in neither list keeps notSet true and its
                        // default coordinates.
                        foreach (RouteInfo routeInfo in docRoutes)
                        {
                            foreach (PointInfo pointInfo in routeInfo.Points)
                            {
                                if (pointInfo.notSet)
                                {
                                    foreach (PointInfo testPoint in pointInfos)
                                    {
                                        if (pointInfo.name.Equals(testPoint.name))
                                        {
                                            pointInfo.x = testPoint.x;
                                            pointInfo.y = testPoint.y;
                                            pointInfo.z = testPoint.z;
                                            pointInfo.notSet = false;
                                            pointInfo.isExternal = false;
                                            break;
                                        }
                                    }
                                    if (pointInfo.notSet)
                                    {
                                        foreach (PointInfo testPoint in externalPointInfos)
                                        {
                                            if (pointInfo.name.Equals(testPoint.name))
                                            {
                                                pointInfo.x = testPoint.x;
                                                pointInfo.y = testPoint.y;
                                                pointInfo.z = testPoint.z;
                                                pointInfo.notSet = false;
                                                pointInfo.isExternal = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                        }

                        // Links every point to each other route that has a point of the same name.
                        // Routes with the same name never link to each other. A route that repeats
                        // the name is added once per repeat. These links later supply From and To
                        // when no connector is near.
                        foreach (RouteInfo routeInfo3 in docRoutes)
                        {
                            foreach (PointInfo pointInfo in routeInfo3.Points)
                            {
                                foreach (RouteInfo routeInfo4 in docRoutes)
                                {
                                    if (routeInfo3.name.Equals(routeInfo4.name))
                                    {
                                        continue;
                                    }
                                    foreach (PointInfo pointInfo2 in routeInfo4.Points)
                                    {
                                        if (pointInfo.name.Equals(pointInfo2.name))
                                        {
                                            pointInfo.connectedRoute.Add(routeInfo4);
                                        }
                                    }
                                }
                            }
                        }

                        if (RouteInfos.Count > 0)
                        {
                            // Runs by index because splitting inserts into the list. After a
                            // split, i is moved back one so that the next pass re-examines the new
                            // front piece, which may need further splits.
                            for (int i = docRouteStart; i < RouteInfos.Count; i++)
                            {
                                RouteInfo splitRouteInfo = RouteInfos.ElementAt(i);
                                if (splitRouteInfo.Points.Count > 2)
                                {
                                    bool isSplitted = false;
                                    // Only interior points are tested, from index 1 to Count - 2.
                                    // A split at an end point would leave an empty piece, so
                                    // routes with two or fewer points are never split.
                                    for (int pointLp = 1; pointLp < splitRouteInfo.Points.Count - 1; pointLp++)
                                    {
                                        PointInfo pointInfo = splitRouteInfo.Points.ElementAt(pointLp);

                                        for (int j = docRouteStart; j < RouteInfos.Count; j++)
                                        {
                                            if (i == j)
                                            {
                                                continue;
                                            }
                                            RouteInfo RouteInfoOther = RouteInfos.ElementAt(j);
                                            // A route with no points, which can happen when a
                                            // wire is not a spline, is skipped.
                                            if (RouteInfoOther.Points.Count == 0)
                                            {
                                                continue;
                                            }
                                            PointInfo FirstPointInfoTemp = RouteInfoOther.Points.First();
                                            PointInfo LastPointInfoTemp = RouteInfoOther.Points.Last();
                                            // The split happens at the first interior point, in
                                            // route order, that is the first or last point of
                                            // another route in this document.
                                            if (pointInfo.name.Equals(FirstPointInfoTemp.name) || pointInfo.name.Equals(LastPointInfoTemp.name))
                                            {
                                                RouteInfo F_splitRouteInfo = new RouteInfo();
                                                F_splitRouteInfo.name = splitRouteInfo.name + "_F_SPLIT_BY_EVLANIA";
                                                F_splitRouteInfo.OriginName = splitRouteInfo.OriginName;
                                                // Both pieces keep the shared point. For example,
                                                // with points A, B, C, D and another route starting
                                                // at C, pointLp is 2, so the front piece gets A, B,
                                                // C and the back piece gets C, D.
                                                for (int index = 0; index <= pointLp; index++)
                                                {
                                                    F_splitRouteInfo.Points.Add(splitRouteInfo.Points.ElementAt(index));
                                                }

                                                RouteInfo T_splitRouteInfo = new RouteInfo();
                                                T_splitRouteInfo.name = splitRouteInfo.name + "_T_SPLIT_BY_EVLANIA";
                                                T_splitRouteInfo.OriginName = splitRouteInfo.OriginName;
                                                for (int index = pointLp; index < splitRouteInfo.Points.Count; index++)
                                                {
                                                    T_splitRouteInfo.Points.Add(splitRouteInfo.Points.ElementAt(index));
                                                }
                                                // Inserting the back piece and then the front piece
                                                // at i leaves the order front, back, original.
                                                // Remove then drops the original object, now at i +
                                                // 2, so the two pieces take its place.
                                                RouteInfos.Insert(i, T_splitRouteInfo);
                                                RouteInfos.Insert(i, F_splitRouteInfo);
                                                RouteInfos.Remove(splitRouteInfo);
                                                isSplitted = true;
                                                break;
                                            }
                                        }
                                        if (isSplitted)
                                            break;
                                    }
                                    if (isSplitted)
                                    {
                                        i = i - 1;
                                        continue;
                                    }
                                }
                            }
                            foreach (RouteInfo routeInfo3 in RouteInfos)
                            {
                                // Length is computed only once per route. Each call adds a
                                // dimension and a formula to the part document. A route with no
                                // points has no ends to measure between and is skipped.
                                if (routeInfo3.Length == null && routeInfo3.Points.Count > 0)
                                    routeInfo3.Length = getLengthPointToPoint(MainBodyDoc, routeInfo3);
                            }
                        }

                    }
                }
                else
                {
                    // Documents that are not part documents are only logged.
                    Document TargetDOc = CatiaApp.Documents.Item(docIndex);
                    Console.WriteLine("DocName            " + TargetDOc.Name + "," + TargetDOc.FullName);
                }

            }
            bool hasExternalPoint = false;
            foreach (RouteInfo routeInfo in RouteInfos)
            {
                if (routeInfo.Points.Count > 1)
                {
                    PointInfo firstPoint = routeInfo.Points.First();
                    PointInfo lastPoint = routeInfo.Points.Last();
                    if (firstPoint.isExternal || lastPoint.isExternal)
                    {
                        hasExternalPoint = true;
                        break;
                    }
                }
            }
            // Routes claim connectors in list order, first-point end before last-point end. A
            // claimed connector is marked used and skipped by every later search, so earlier
            // routes win when two ends are near the same connector.
            foreach (RouteInfo routeInfo in RouteInfos)
            {
                double minimum = 0;
                ProdPartInfo connectedPart = null;
                ProdPartInfo connectedPart2 = null;
                if (routeInfo.Points.Count > 1)
                {
                    PointInfo firstPoint = routeInfo.Points.First();
                    // Only routes with at least two points take part. Their From and To are typed
                    // object, and hold either a ProdPartInfo or, in the next loop, a
                    // List<RouteInfo>.
                    connectedPart = getClosestConnector(TerminalObjects, firstPoint);
                    if (connectedPart != null)
                    {
                        connectedPart.isRoutingUsed = true;
                        routeInfo.From = connectedPart;
                    }

                    PointInfo LastPoint = routeInfo.Points.Last();
                    connectedPart2 = getClosestConnector(TerminalObjects, LastPoint);
                    if (connectedPart2 != null)
                    {
                        connectedPart2.isRoutingUsed = true;
                        routeInfo.To = connectedPart2;
                    }
                }
            }
            // This runs only after all connector matching is done, so an end gets linked routes
            // only if no connector claimed it.
            foreach (RouteInfo routeInfo in RouteInfos)
            {
                if (routeInfo.Points.Count > 1)
                {
                    PointInfo firstPoint = routeInfo.Points.First();
                    PointInfo lastPoint = routeInfo.Points.Last();
                    if (routeInfo.From == null)
                    {
                        // An unmatched start links to each connected route that ends at this
                        // route's first point, so From becomes the list of routes that feed into
                        // it.
                        foreach (RouteInfo routeInfo2 in firstPoint.connectedRoute)
                        {
                            if (routeInfo2.Points.Count > 0)
                            {
                                PointInfo tmpPoint = routeInfo2.Points.Last();
                                if (firstPoint.name.Equals(tmpPoint.name))
                                {
                                    if (routeInfo.From == null)
                                        routeInfo.From = new List<RouteInfo>();
                                    ((List<RouteInfo>)routeInfo.From).Add(routeInfo2);
                                }
                            }
                        }
                    }

                    if (routeInfo.To == null)
                    {
                        // An unmatched end links to each connected route that starts at this
                        // route's last point. This is the mirror of the From case.
                        foreach (RouteInfo routeInfo2 in lastPoint.connectedRoute)
                        {
                            if (routeInfo2.Points.Count > 0)
                            {
                                PointInfo tmpPoint = routeInfo2.Points.First();
                                if (lastPoint.name.Equals(tmpPoint.name))
                                {
                                    if (routeInfo.To == null)
                                        routeInfo.To = new List<RouteInfo>();
                                    ((List<RouteInfo>)routeInfo.To).Add(routeInfo2);
                                }
                            }
                        }
                    }
                }
            }


            Console.WriteLine("END Part");
        }

        /// <summary>
        /// Depth-first collection of leaf occurrences. A leaf is kept only if its reference has at
        /// least one publication and at least one representation instance. Inner nodes are never
        /// kept themselves.
        /// </summary>
        private void getLeafProd(VPMOccurrence occurrence, List<VPMOccurrence> occurrenceList)
        {
            if (occurrence.Occurrences.Count == 0)
            {
                List<string> pubList = PubcationList(occurrence);
                VPMInstance Instance = occurrence.InstanceOccurrenceOf;
                VPMReference Reference = Instance.ReferenceInstanceOf;

                if (pubList.Count > 0 && Reference.RepInstances.Count > 0)
                    occurrenceList.Add(occurrence);
            }
            else
            {
                for (int i = 1; i <= occurrence.Occurrences.Count; i++)
                {
                    getLeafProd(occurrence.Occurrences.Item(i), occurrenceList);
                }
            }
        }

        /// <summary>
        /// Returns the name of the last representation reference whose name starts with "3sh-".
        /// Returns "" when there is none.
        /// </summary>
        private string getProd3DShapeName(VPMOccurrence occurrence)
        {
            string shapeName = "";
            VPMInstance Instance = occurrence.InstanceOccurrenceOf;
            VPMReference Reference = Instance.ReferenceInstanceOf;
            if (Reference.RepInstances.Count > 0)
            {
                for (int i = 1; i <= Reference.RepInstances.Count; i++)
                {
                    var obj = Reference.RepInstances.Item(i);
                    VPMRepInstance repInstance = obj as VPMRepInstance;
                    VPMRepReference RepReference = repInstance.ReferenceInstanceOf;
                    string name = RepReference.Name;
                    if (name.StartsWith("3sh-"))
                    {
                        shapeName = name;
                    }
                }
            }
            return shapeName;
        }

        /// <summary>
        /// Lists the names of the publications on the occurrence's reference, with the
        /// "VPMReference " text removed. The list is empty when there are none, and callers use
        /// that to exclude the occurrence.
        /// </summary>
        private List<string> PubcationList(VPMOccurrence occurrence)
        {
            List<string> nameList = new List<string>();
            VPMInstance Instance = occurrence.InstanceOccurrenceOf;
            VPMReference Reference = Instance.ReferenceInstanceOf;
            VPMPublications pubs = Reference.Publications;
            for (int j = 1; j <= pubs.Count; j++)
            {
                string name = pubs.Item(j).Name.Replace("VPMReference ", "");
                nameList.Add(name);
            }
            return nameList;
        }

        /// <summary>
        /// Builds the output object with SegmentList, ConnectorList and WireList. It uses only
        /// state set by the constructor, so repeated calls give the same content.
        /// </summary>
        public JObject Result()
        {
            JArray SegmentListJson = new JArray();
            JArray ConnectorListJson = new JArray();
            JObject Res = new JObject();
            foreach (RouteInfo routeInfo in RouteInfos)
            {
                // A route with From or To set always has at least two points, because both are
                // assigned only inside Points.Count > 1 checks. That makes First and Last safe
                // here.
                if (routeInfo.From != null || routeInfo.To != null)
                {
                    PointInfo firstPointInfo = routeInfo.Points.First();
                    PointInfo lastPointInfo = routeInfo.Points.Last();
                    JObject _objectType = new JObject();
                    _objectType.Add("fromNodeId", firstPointInfo == null ? "" : firstPointInfo.name);
                    _objectType.Add("toNodeId", lastPointInfo == null ? "" : lastPointInfo.name);
                    // Length is expected as a number followed by "mm", so "1250.5mm" gives 1250.5.
                    // If Length is null or cannot be parsed, the "length" key is left out.
                    try { _objectType.Add("length", Double.Parse(routeInfo.Length.Replace("mm", ""))); }
                    catch (Exception) { }
                    _objectType.Add("name", routeInfo.name);
                    SegmentListJson.Add(_objectType);
                }
            }

            foreach (RouteInfo routeInfo in RouteInfos)
            {
                // A route with connectors at both ends yields both its From and To entries.
                if (routeInfo.From is ProdPartInfo)
                {
                    ProdPartInfo prodPart = routeInfo.From as ProdPartInfo;
                    PointInfo firstPointInfo = routeInfo.Points.First();
                    JObject type = new JObject();
                    type.Add("nodeId", firstPointInfo.name);
                    type.Add("connectorName", prodPart.name);
                    type.Add("partNumber", prodPart.PartNumber);
                    ConnectorListJson.Add(type);
                }
                if (routeInfo.To is ProdPartInfo)
                {
                    ProdPartInfo prodPart = routeInfo.To as ProdPartInfo;
                    PointInfo lastPointInfo = routeInfo.Points.Last();
                    JObject type = new JObject();
                    type.Add("nodeId", lastPointInfo.name);
                    type.Add("connectorName", prodPart.name);
                    type.Add("partNumber", prodPart.PartNumber);
                    ConnectorListJson.Add(type);
                }
            }

            Res.Add("SegmentList", SegmentListJson);

            // The CATIA-side connector entries are folded into the input connector rows. Entries
            // whose connectorName matches no input row do not appear in the output.
            ConnectorListJson = MergeConnectorList(ConnectorListJson);
            Res.Add("ConnectorList", ConnectorListJson);

            Res.Add("WireList", WireListJson);

            return Res;
        }

        /// <summary>
        /// Produces one row per input connector. Each row carries the four copied input columns and
        /// connectorName, taken from the input "Name". It also has nodeId and partNumber from the
        /// first CATIA entry with the same connectorName. Without a match, both stay "".
        /// </summary>
        private JArray MergeConnectorList(JArray catiaConnector)
        {
            JArray result = new JArray();
            string[] colNames = { "nodeId", "partNumber" };
            string[] catiaColNames = { "Harness","Series","QUARIREN Part Number","Vendor Part Number" };

            foreach (JObject cadConnector in ConnListJson)
            {


                JObject tresult = new JObject();
                // nodeId and partNumber are added first as "" so that every row has both keys,
                // matched or not.
                foreach (string cn in colNames)
                    tresult.Add(cn, "");

                foreach (string cn in catiaColNames)
                    tresult.Add(cn, cadConnector.GetValue(cn));
                tresult.Add("connectorName", cadConnector.GetValue("Name"));
                string connectorName = (string)tresult.GetValue("connectorName");
                foreach (JObject tcon in catiaConnector)
                {
                    string tConName = (string)tcon.GetValue("connectorName");
                    // Only the first matching CATIA entry is used. A connector reached by several
                    // route ends keeps just one nodeId.
                    if (tConName.Equals(connectorName))
                    {
                        foreach (string cn in colNames)
                        {
                            // A non-null, non-empty "Vendor Part Number" from the input is
                            // preferred over the CATIA-side part number.
                            if (cn.Equals("partNumber"))
                                tresult[cn] = !(cadConnector.GetValue("Vendor Part Number")==null || cadConnector.GetValue("Vendor Part Number").Equals(""))?cadConnector.GetValue("Vendor Part Number"):tcon.GetValue(cn);
                            else
                                tresult[cn] = tcon.GetValue(cn);

                        }
                        break;
                    }
                }
                result.Add(tresult);
            }
            return result;
        }

        /// <summary>
        /// Returns the largest absolute value in a boxed-double array. The -1 start is compared by
        /// absolute value, so the result is at least 1. For example, (0.2, 0.5) gives 1, and (-3,
        /// 2) gives 3. An empty array returns -1.
        /// </summary>
        private double MoreHigherVal(Array tx)
        {
            double largestVal = -1;
            foreach (double tx2 in (Object[])tx)
            {
                largestVal = Math.Abs(largestVal) < Math.Abs(tx2) ? Math.Abs(tx2) : Math.Abs(largestVal);
            }
            return largestVal;
        }

        /// <summary>
        /// Finds parameter paths that name the route's origin, first point and last point. It then
        /// adds a LENGTH dimension driven by a length formula over those three, and returns the
        /// dimension's value as a string. If any of the three cannot be found, it returns "".
        /// </summary>
        private string getLengthPointToPoint(PartDocument partDoc, RouteInfo RouteInfo)
        {
            string formulaOfOriginName = "";
            string formulaOfFirstPoint = "";
            string formulaOfLastPoint = "";
            string formula = "";
            string dimName = "";

            PointInfo firstPointInfo = RouteInfo.Points.First();
            PointInfo lastPointInfo = RouteInfo.Points.Last();
            foreach (KnowledgewareTypeLib.Parameter param in partDoc.Part.Parameters)
            {
                // The part-name prefix is stripped, so the path starts at the first feature under
                // the part.
                string paramName = param.Name.Replace(partDoc.Part.Name + "\\", "");
                if (paramName.Contains("Spline"))
                    Console.WriteLine("ttt");
                // Each name must appear between backslashes, so it matches a whole path segment.
                // The first parameter to match fixes the value, and later matches are ignored.
                if (formulaOfOriginName.Equals("") && paramName.Contains("\\" + RouteInfo.OriginName + "\\"))
                {
                    formulaOfOriginName = ExtractNameFromParam(paramName, RouteInfo.OriginName);
                    Console.WriteLine("Parameter Name: " + param.Name + ", Value: " + param.ValueAsString());
                }
                if (formulaOfFirstPoint.Equals("") && paramName.Contains("\\" + firstPointInfo.name + "\\"))
                {
                    formulaOfFirstPoint = ExtractNameFromParam(paramName, firstPointInfo.name);
                    Console.WriteLine("Parameter Name: " + paramName + ", Value: " + param.ValueAsString());
                }
                if (formulaOfLastPoint.Equals("") && paramName.Contains("\\" + lastPointInfo.name + "\\"))
                {
                    formulaOfLastPoint = ExtractNameFromParam(paramName, lastPointInfo.name);
                    Console.WriteLine("Parameter Name: " + param.Name + ", Value: " + param.ValueAsString());
                }
                // The scan stops as soon as all three paths are known, so later parameters are
                // never read.
                if (!formulaOfOriginName.Equals("") && !formulaOfFirstPoint.Equals("") && !formulaOfLastPoint.Equals(""))
                {
                    break;
                }
                Console.WriteLine("Parameter Name: " + param.Name + ", Value: " + param.ValueAsString());

            }
            if (!formulaOfOriginName.Equals("") && !formulaOfFirstPoint.Equals("") && !formulaOfLastPoint.Equals(""))
            {
                KnowledgewareTypeLib.Parameters todoPara = partDoc.Part.Parameters;
                string type = "";
                string dimensionType = "LENGTH";
                // CreateDimension is given an empty name. Rename then gives it a name built from
                // the route and its end point names, and the formula name is built the same way.
                KnowledgewareTypeLib.Dimension dim = todoPara.CreateDimension(ref type, ref dimensionType, 0);
                dim.Rename("LENGTH_" + RouteInfo.name + "_" + firstPointInfo.name + "_" + lastPointInfo.name);
                KnowledgewareTypeLib.Relations relations = partDoc.Part.Relations;
                formula = "Formula_" + RouteInfo.name + "_" + firstPointInfo.name + "_" + lastPointInfo.name;
                string comment = "EVLANIA";
                KnowledgewareTypeLib.Formula relFor = relations.CreateFormula(ref formula, ref comment, dim, "length(" + formulaOfOriginName + " ," + formulaOfFirstPoint + " ," + formulaOfLastPoint + " ) ");
                // The value comes from the dimension that the new formula drives. Result() strips
                // "mm" from this string before parsing it.
                return dim.ValueAsString();
            }
            else
                return "";
        }

        /// <summary>
        /// Rebuilds the path up to and including the first segment equal to searchStr. For example,
        /// "Geo\Curve\P3\X" with "P3" gives "Geo\Curve\P3". With no matching segment, the whole
        /// path is returned. An empty path returns searchStr.
        /// </summary>
        private string ExtractNameFromParam(string paramStr, string searchStr)
        {
            string result = "";
            string[] Params = paramStr.Split('\\');
            foreach (string param in Params)
            {
                if (!result.Equals(""))
                    result += "\\";
                result += param;
                if (searchStr.Equals(param))
                {
                    break;
                }
            }
            if (result.Equals(""))
                return searchStr;
            else
                return result;
        }

        /// <summary>
        /// Returns the unused connector nearest to the point by the sum of axis distances. Only
        /// connectors within their own MaxBoundaryLimit on every axis count. Returns null when none
        /// is in range.
        /// </summary>
        private ProdPartInfo getClosestConnector(List<ProdPartInfo> connectors, PointInfo checkPoint)
        {
            ProdPartInfo result = null;
            double diff = 0;
            foreach (ProdPartInfo connector in connectors)
            {
                if (connector.isRoutingUsed)
                { continue; }

                // The first connector in range seeds the result. For example, a connector at (10,
                // 0, 0) with limit 5 and a point at (12, 1, 0) gives distances 2, 1 and 0, all
                // within 5, so diff is 3.
                if (result == null && diff == 0)
                {
                    if (Math.Abs(connector.x - checkPoint.x) <= connector.MaxBoundaryLimit &&
                           Math.Abs(connector.y - checkPoint.y) <= connector.MaxBoundaryLimit &&
                           Math.Abs(connector.z - checkPoint.z) <= connector.MaxBoundaryLimit)
                    {
                        diff = Math.Abs(connector.x - checkPoint.x) + Math.Abs(connector.y - checkPoint.y) + Math.Abs(connector.z - checkPoint.z);
                        result = connector;
                    }
                    continue;
                }

                if (Math.Abs(connector.x - checkPoint.x) <= connector.MaxBoundaryLimit &&
                       Math.Abs(connector.y - checkPoint.y) <= connector.MaxBoundaryLimit &&
                       Math.Abs(connector.z - checkPoint.z) <= connector.MaxBoundaryLimit)
                {
                    double tmpDiff = Math.Abs(connector.x - checkPoint.x) + Math.Abs(connector.y - checkPoint.y) + Math.Abs(connector.z - checkPoint.z);
                    // Only a strictly smaller sum replaces the current best, so on a tie the
                    // earlier connector in the list is kept.
                    if (tmpDiff < diff)
                    {
                        result = connector;
                        diff = tmpDiff;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns the name of the part's parent, which is expected to be a representation
        /// reference.
        /// </summary>
        private string SearchPartName(Part Part1)
        {
            VPMRepReference RepRef = Part1.Parent as VPMRepReference;
            return RepRef.Name;
        }
    }
}
