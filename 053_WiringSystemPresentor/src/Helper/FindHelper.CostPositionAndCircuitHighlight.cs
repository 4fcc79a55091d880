/*
 * Helpers over a harness design and its view that locate, filter and highlight items. The
 * cost-position lookup climbs a figure's parent relations to topology nodes, then uses PathFinder
 * to find the nearest node carrying a start-box connector. It returns that connector's name with a
 * hop count. The circuit helpers turn selected figures, typed circuit names or chosen options into
 * circuit names and widen them through wire connection chains. They draw thick coloured overlays
 * into the view's highlight list, and each overlay's Tag holds bracketed circuit names such as
 * "[CIR1][CIR2]". The existence check and the removal method read and edit those same Tag strings,
 * so they only find overlays that the add method created earlier.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
// using WiringSystem.Model.Design; (no file declares this namespace)
using System.Collections;
using WiringSystem.Model.Connectivity;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using ZenbeNex;
using WiringSystem.Model;
using Lemonade.Core;
// using WiringSystem.Model.Bom; (no file declares this namespace)
using WiringSystem.Presentor.Bom;
using Lemonade;
using WiringSystem.Presentor.Gui;
using WiringSystem.Presentor.Management;
using Lemonade.Mathmatics;
using DevExpress.XtraBars.Docking2010.Views.Tabbed;
using DevExpress.XtraBars.Docking2010.Views;


namespace WiringSystem.Presentor.Helper
{
    public partial class FindHelper
    {
         #region 找图元位置距离（起线盒、点、外被、保护材、护套、胶带、固定点）

      /// <summary>
      /// Returns "connectorName&lt;hops&gt;" for the start-box connector nearest to the figure's
      /// topology position, or "NotFound" when no StartBox connector assignment is reached; the
      /// figure is first resolved to one or more topology nodes, then each node is path-searched
      /// against every connector node.
      /// </summary>
      public static string GetCostPositionByFigureId(IHarnessDesign design, string figureId)
       {
           string posText = "NotFound";
           // The relation map is keyed by child id, and ParentRelationId names the item the child
           // is attached to; the rest of the method climbs this map.
           var Relations = design.RelationContainer.OneToOneRelations;
           // Collects the distinct topology nodes that start-box connectors hang on; connectors
           // with no relation, or whose parent is not a Node, are skipped, so they can never be
           // the answer.
           IList<ConnectorAssignment> allStartBoxs = design.Document.PartAssignments.GetItems<ConnectorAssignment>();
           List<Node> StartAssNodes = new List<Node>();
           foreach(var startBox in allStartBoxs){
               if(!Relations.ContainsKey(startBox.Id))continue;
               string asslinkNodeId = Relations[startBox.Id].ParentRelationId;
               Node asslinkNode = design.Document.Topologies.FindItem<Node>(asslinkNodeId);
               if(asslinkNode == null)continue;
               if(!StartAssNodes.Contains(asslinkNode))StartAssNodes.Add(asslinkNode);
           }

           List<Node> nodes = new List<Node>(); 

           // Climbs from the figure through successive parents until an ancestor is a Node (the
           // node itself is kept) or a Segment (both end nodes are kept); the climb also ends when
           // the current id has no relation entry.
           bool isDesignContain = false;
           string nowLinkId = figureId;
           while (!isDesignContain)
           {
                if (!Relations.ContainsKey(nowLinkId)){
                    break;
                }

                string parentId = Relations[nowLinkId].ParentRelationId;
                // One parent id is tried both as a Node and as a Segment, and either match stops
                // the climb after this pass.
                Node snode = design.Document.Topologies.FindItem<Node>(parentId); 
                if (snode != null)
                {
                    isDesignContain = true;
                    nodes.Add(snode);
                }
                Segment ssegment = design.Document.Topologies.FindItem<Segment>(parentId); 
                if (ssegment != null)
                {
                    isDesignContain = true; 

                    Node curStartNode = design.Document.Topologies.FindItem<Node>(ssegment.StartNodeId);
                    Node curEndNode = design.Document.Topologies.FindItem<Node>(ssegment.EndNodeId);
                    if (curStartNode != null) nodes.Add(curStartNode);
                    if (curEndNode != null) nodes.Add(curEndNode);
                }

                // Moves one level up so the next pass looks at the grandparent.
                nowLinkId = parentId; 
            }
                // No ancestor was a node or segment, so the figure id itself is matched directly
                // against a node, a segment, or a protection, grommet or tape assignment whose
                // referenced segments supply end nodes.
                if(!isDesignContain)
                {
                    Node snode = design.Document.Topologies.FindItem<Node>(figureId);
                    if (snode != null)
                    {
                        nodes.Add(snode);
                    }
                    Segment ssegment = design.Document.Topologies.FindItem<Segment>(figureId); 
                    if (ssegment != null)
                    {
                        Segment wire = design.Document.Topologies.FindItem<Segment>(ssegment.Id); 
                        if (wire != null)
                        {
                            isDesignContain = true;

                            Node curStartNode = design.Document.Topologies.FindItem<Node>(wire.StartNodeId);
                            Node curEndNode = design.Document.Topologies.FindItem<Node>(wire.EndNodeId);
                            if (curStartNode != null) nodes.Add(curStartNode);
                            if (curEndNode != null) nodes.Add(curEndNode);
                        }
                    }
                    ///Protection
                    ProtectionAssignment pro = design.Document.PartAssignments.FindItem<ProtectionAssignment>(figureId);
                    // A protection contributes both end nodes of each segment it references, so
                    // nodes can repeat when segments share an end.
                    if (pro != null)
                    {
                        foreach (var segId in pro.ReferenceSegments)
                        {
                            Segment wire1 = design.Document.Topologies.FindItem<Segment>(segId); 
                            if (wire1 != null)
                            {
                                isDesignContain = true;

                                Node curStartNode = design.Document.Topologies.FindItem<Node>(wire1.StartNodeId);
                                Node curEndNode = design.Document.Topologies.FindItem<Node>(wire1.EndNodeId);
                                if (curStartNode != null) nodes.Add(curStartNode);
                                if (curEndNode != null) nodes.Add(curEndNode);
                            }
                        }
                    }
                    ///Grommet
                    GrommetAssignment grommet = design.Document.PartAssignments.FindItem<GrommetAssignment>(figureId);
                    // Grommets are resolved in the same way as protections, through their
                    // referenced segments.
                    if (grommet != null)
                    {
                        foreach (var segId in grommet.ReferenceSegments)
                        {
                            Segment wire1 = design.Document.Topologies.FindItem<Segment>(segId); 
                            if (wire1 != null)
                            {
                                isDesignContain = true;

                                Node curStartNode = design.Document.Topologies.FindItem<Node>(wire1.StartNodeId);
                                Node curEndNode = design.Document.Topologies.FindItem<Node>(wire1.EndNodeId);
                                if (curStartNode != null) nodes.Add(curStartNode);
                                if (curEndNode != null) nodes.Add(curEndNode);
                            }
                        }
                    }
                    //胶带
                    OptionTapeAssignment tape = design.Document.PartAssignments.FindItem<OptionTapeAssignment>(figureId);
                    // Tapes are resolved in the same way, through their referenced segments.
                    if (tape != null)
                    {
                        foreach (var segId in tape.ReferenceSegments)
                        {
                            Segment wire1 = design.Document.Topologies.FindItem<Segment>(segId); 
                            if (wire1 != null)
                            {
                                isDesignContain = true;

                                Node curStartNode = design.Document.Topologies.FindItem<Node>(wire1.StartNodeId);
                                Node curEndNode = design.Document.Topologies.FindItem<Node>(wire1.EndNodeId);
                                if (curStartNode != null) nodes.Add(curStartNode);
                                if (curEndNode != null) nodes.Add(curEndNode);
                            }
                        }
                    }
                    //固定点
                    EtcAssignment fixPoint = design.Document.PartAssignments.FindItem<EtcAssignment>(figureId);
                    if (fixPoint != null)
                    {

                    }
                }

            

            // 1000 is a starting ceiling that any real path length replaces; if no path is ever
            // found it survives into the text (1001 when more than one candidate node exists).
            int dis = 1000;
            bool isFind = false;

            // Starts as a new Node rather than null, so the final lookup always runs; it is
            // replaced only by a connector node that was reached.
            Node distanceConnectorNode = new Node();

            // The outer loop checks isFind only at the top of each pass, so a direct hit ends the
            // whole search before any further candidate node is tried.
            foreach (Node snode in nodes)
            {
                if (isFind)
                {
                    break;
                }
                foreach(Node startNode in StartAssNodes)
                {
                    // A candidate that is itself a connector node gives distance 0 and wins at
                    // once, whatever paths earlier candidates found.
                    if (snode.Id == startNode.Id)
                    {
                        dis = 0; 
                        distanceConnectorNode = startNode;
                        isFind = true;
                        break;
                    }

                    // The Count of the first list returned by PathFinder is used as the distance;
                    // a null result means no path exists and that connector is skipped.
                    IList<IList> analysisResult = PathFinder.FindPath(snode, startNode, design);
                    if (analysisResult == null)  
                    {
                        continue;
                    }
                    // Keeps the strictly shorter path, so on a tie the connector found first is
                    // kept.
                    if (dis > analysisResult[0].Count)
                    {
                        dis = analysisResult[0].Count; 
                        distanceConnectorNode = startNode;
                    }

                }

            }

            // With several candidate nodes (for example both ends of a segment) one is added; a
            // segment whose end N1 carries connector X gives dis 0 at N1, then 1, so the text is
            // "X<1>".
            if (nodes.Count > 1) dis++;
            if (distanceConnectorNode != null)
            {
                // Uses the first StartBox entry on the chosen node that is a ConnectorAssignment;
                // if none qualifies the method falls through to "NotFound".
                foreach (AssignmentInfo info in distanceConnectorNode.AssignmentMap.Values)
                {
                    if (info.Category == PartsAssignmentType.StartBox)
                    {
                        ConnectorAssignment connAss = info.AssignmentItem as ConnectorAssignment;
                        if (connAss != null)
                        {
                            posText = connAss.Name + "<" + dis.ToString() + ">"; 
                            return posText;
                        }
                    }
                }
            }

           
            return posText;

        }
#endregion

        #region 找Option组合过滤的字典列表 （）
       /// <summary>
       /// Returns one dictionary per subset of the option names, and each dictionary maps every
       /// option to true if it is in the subset and false otherwise; n options yield subsets of
       /// every size from 0 to n.
       /// </summary>
       public static List<Dictionary<string,bool>> GetOptionCombinationList(List<string>  OptionElementList)
       {

           List<Dictionary<string, bool>> Combs = new List<Dictionary<string, bool>>();

           // Only the first empty entry is removed, and the caller's list itself is changed here
           // and by the sort below.
           if (OptionElementList.Contains("")) OptionElementList.Remove("");
           foreach (string option in OptionElementList)
           {
               option.Replace("-", "^");
           }
           // Sorts in place with string.CompareTo, so every dictionary is filled in the same
           // sorted key order.
           OptionElementList.Sort((p1, p2) => p1.CompareTo(p2));
           // The bound is Count + 1 so the final pass asks for the subset holding all options; for
           // A and B the sizes asked for are 0, 1 and 2.
           for (int i = 0; i < OptionElementList.Count + 1; i++)
           {
               Facet.Combinatorics.Combinations<string> comb = new Facet.Combinatorics.Combinations<string>(OptionElementList, i); 
               foreach (IList<string> item in comb)
               { 
                   Dictionary<string, bool> option = new Dictionary<string, bool>(); 
                   // Every option is first set to false so that each dictionary holds all keys; a
                   // duplicate option name makes Dictionary.Add throw here.
                   foreach (string s in OptionElementList)
                   {
                       option.Add(s, false);
                   }
                   // Only the members of this subset are set to true, for example {A: true, B:
                   // false} for the subset {A}.
                   foreach (string s in item)
                   {
                       option[s] = true;
                   } 
                   Combs.Add(option);
               }
           }
            
           return Combs;
       }
        #endregion

       #region 找TabbedView中的HarnessDesign 根据ID

       /// <summary>
       /// Returns the design whose id equals designId, but only when a docked or floating tab holds
       /// a CadControl whose Name equals that id; returns null for an empty id or when no tab and
       /// design both match.
       /// </summary>
       public static IHarnessDesign GetHarnessDesignInTabbedViewById(List<IHarnessDesign> designs, TabbedView tabbedView, string designId)
       {
           if (string.IsNullOrEmpty(designId)) return null;

           foreach (BaseDocument doc in tabbedView.Documents)
           {
               ZenbeNex.CadControl cadCtrl = doc.Control as ZenbeNex.CadControl; 
               if (cadCtrl == null) continue;
               // A matching tab whose design is missing from the list does not end the search; the
               // remaining tabs are still checked.
               if (cadCtrl.Name == designId)
               {
                   foreach (IHarnessDesign im in designs)
                   {
                       if (im.Id == designId)
                       {
                           return im;
                       }
                   }
               }
           }

           // Floating documents are searched only after every docked document has failed to match.
           foreach (BaseDocument doc in tabbedView.FloatDocuments)
           {
               ZenbeNex.CadControl cadCtrl = doc.Control as ZenbeNex.CadControl;
               if (cadCtrl == null) continue;
               if (cadCtrl.Name == designId)
               {
                   foreach (IHarnessDesign im in designs)
                   {
                       if (im.Id == designId)
                       {
                           return im;
                       }
                   }
               }
           }

           return null;
       }

       #endregion

        #region 找与某线相连接或绑定的回路 并入 参数中

       /// <summary>
       /// Returns the circuit names chained to circuitName through its wire connection chain, plus
       /// twin-bound wires when containTwinBindWire is set; an unknown name gives an empty list,
       /// and a wire with no chain gives just its own name.
       /// </summary>
       public static List<string> GetLinkedCircuitNameListByCircuitName(Dictionary<string, WireConnectionInfo> wireConnectionInfoMapByDesign, string circuitName, bool containTwinBindWire)
       {
           List<string> addCircuitNames = new List<string>();
           if (!wireConnectionInfoMapByDesign.ContainsKey(circuitName)) return addCircuitNames;

           WireConnectionInfo wireConn = wireConnectionInfoMapByDesign[circuitName];
           //WireName node chain
           DoubleLinkNode<string> node = wireConn.FirstNode;
           if (node == null)
           {
               addCircuitNames.Add(circuitName);
               return addCircuitNames;
           }
           // Records wires whose bind partners were already expanded, which stops the recursion
           // when two wires bind each other.
           Dictionary<string, string> preFindTwinBindWireMap = new Dictionary<string, string>();
           AddAssociateCircuitNameRecursive(addCircuitNames, node, wireConnectionInfoMapByDesign, preFindTwinBindWireMap, containTwinBindWire); 
           return addCircuitNames;
       }

       /// <summary>
       /// Appends the Data of every node met by enumerating the chain from currNode, then, when
       /// asked, recurses into each wire bound to this one; duplicates can be appended, and callers
       /// filter them.
       /// </summary>
       private static void AddAssociateCircuitNameRecursive(List<string> addCircuitNames, DoubleLinkNode<string> currNode, Dictionary<string, WireConnectionInfo> wireConnMap, Dictionary<string, string> preFindTwinBindWireMap, bool containTwinBindWire)
       {
           // A wire already expanded is skipped entirely, which breaks cycles such as A bound to B
           // and B bound back to A.
           if (preFindTwinBindWireMap.ContainsKey(currNode.Data)) return;

           foreach (DoubleLinkNode<string> chainNode in currNode)
           {
               addCircuitNames.Add(chainNode.Data);
           }
           if (!containTwinBindWire) return;
           WireConnectionInfo wireInfo = currNode as WireConnectionInfo;
           if (wireInfo.BindTogetherWireNameMap.Count > 0)
           {
               // Marked before recursing, so a partner that points back here stops at the check at
               // the top of the method.
               preFindTwinBindWireMap.Add(currNode.Data, currNode.Data);
               foreach (string bindWireName in wireInfo.BindTogetherWireNameMap.Values)
               {
                   // The dictionary indexer throws KeyNotFoundException when a bound wire name has
                   // no entry in the map.
                   WireConnectionInfo bindWireInfo = wireConnMap[bindWireName];
                   AddAssociateCircuitNameRecursive(addCircuitNames, bindWireInfo.FirstNode, wireConnMap,preFindTwinBindWireMap, containTwinBindWire);
               }
           } 
       }

       #endregion

        #region 判断 CircuitQuery中双击的CircuitNO 是否 已经展示在 高亮选择区了

       /// <summary>
       /// Reports whether any highlight figure's Tag holds the circuit name in brackets; the
       /// brackets keep "CIR1" from matching a tag of "[CIR10]".
       /// </summary>
       public static bool isEsxistCircuitInHilightableFigures(IHarnessDesign design, string circuitName)
       {
           bool result = false;
           if (design.Presentor.View.HilightableFigures == null) return result;
           if (design.Presentor.View.HilightableFigures.Count == 0) return result;


           foreach (IFigure fig in design.Presentor.View.HilightableFigures)
           {
               if(fig.Tag != null && fig.Tag.ToString().Contains("[" + circuitName + "]"))
               {
                       return true;
               }
           }
           return result;
       }
        #endregion


       #region 选中某个回路。与其连接的回路。路径上的线。和？组的线选中
       /// <summary>
       /// Highlights circuits and their segment paths from one of three sources: the current
       /// selection, names typed by the user when nothing is selected, or circuits whose option
       /// expressions pass the options the user picks when isOcir is set.
       /// </summary>
       public static void AddSelectCircuitPathHilightView(IHarnessDesign design, Dictionary<string, WireConnectionInfo> wireConnectionInfoMapByDesign, bool isOcir=false, bool isContainJointLinkCircuit = true)
       {
           List<string> selectionCircuitNames = new List<string>();
           // Circuits found from typed names or options are added straight into the dictionary the
           // selection service returns, and the names are later read back from it.
           IDictionary<string, IFigure> seledFigures = design.Presentor.SelectionService.SelectionFigures;
           bool isInputCir = false;
           if (!isOcir)
           {
               if (seledFigures.Count == 0)
               {
                   // Marks the selection as temporary so that it is cleared after highlighting.
                   isInputCir = true;
                   Insert_Text dialog = new Insert_Text();
                   dialog.checkEditCompleteMatch.Hide();
                   dialog.labelControlNote.Show();
                   dialog.labelControlNote.Text = "Ex> CIR1,CIR2";
                   dialog.Text = "FCIR (Find circuit)";
                   if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                   {
                       string cirs = dialog.InputString;
                       // An empty entry ends the method; a cancelled dialog leaves the selection
                       // empty, and the method then stops at the empty-name check below.
                       if (string.IsNullOrEmpty(cirs)) return;
                       // Names are upper-cased and split on commas only, so a space typed after a
                       // comma stays part of the next name.
                       cirs = cirs.ToUpper();
                       List<string> Cirnames = cirs.Split(',').ToList();

                       foreach (string cirname in Cirnames)
                       {
                           Dictionary<string, IFigure> matchfigs = FindHelper.GetCircuitFigureMapByCircuitName(design, cirname);
                           foreach (var item in matchfigs)
                           {
                               if (!seledFigures.ContainsKey(item.Key)) seledFigures.Add(item.Key, item.Value);
                           }
                       }

                   }
               }
           }
           else
           {
               // Option mode replaces any existing selection with the circuits that pass the
               // chosen options.
               seledFigures.Clear();
               isInputCir = true;
               List<string> allOptions = new List<string>();
               var circuitModels = design.Document.Connectivities.GetItems<CircuitReference>();
               foreach (CircuitReference item in circuitModels)
               {
                   // Gathers the option names used by every circuit that has an option expression,
                   // and these fill the selection dialog.
                   if (!string.IsNullOrEmpty(item.OptionExpression.Content))
                   {
                       OptHelper.GetOptionListByOptionStr(ref allOptions, item.OptionExpression.Content);
                   }
               }
               allOptions.Sort();


               Select_Option op = new Select_Option(allOptions);

               op.Text = "VCIR (Find option)";
               if (op.ShowDialog() == System.Windows.Forms.DialogResult.OK)
               {
                   List<string> selOptions = op.m_result;

                   List<string> seledOptionCircuitNames = new List<string>();
                   // Choosing STD selects only circuits with no option expression, and any other
                   // choice made alongside it is ignored.
                   if (selOptions.Contains("STD"))
                   {
                       foreach (var cir in circuitModels)
                       {
                           string option = cir.OptionExpression.Content;
                           if (string.IsNullOrEmpty(option)) seledOptionCircuitNames.Add(cir.CircuitName);
                       }
                   }
                   else
                   {
                       // Builds an on/off map of every known option from the user's choice, so
                       // PartList.Pass can evaluate each circuit's option expression against it.
                       Dictionary<string, bool> selOptioMap = new Dictionary<string, bool>();
                       foreach (string o in allOptions)
                       {
                           if (selOptions.Contains(o)) selOptioMap.Add(o, true);
                           else selOptioMap.Add(o, false);
                       }
                       Presentor.Management.PartList pa = new PartList();
                       pa.OptionFair.Add(selOptioMap);

                       foreach (var cir in circuitModels)
                       {
                           string option = cir.OptionExpression.Content;
                           // Circuits with no option expression are left out when specific options
                           // are chosen.
                           if (string.IsNullOrEmpty(option)) { continue; };

                           bool ispass = pa.Pass(option, false);

                           if (ispass)
                           {
                               if(!seledOptionCircuitNames.Contains(cir.CircuitName))seledOptionCircuitNames.Add(cir.CircuitName);
                           }
                       } 
                   }

                   foreach (string cirname in seledOptionCircuitNames)
                   {
                       Dictionary<string, IFigure> matchfigs = FindHelper.GetCircuitFigureMapByCircuitName(design, cirname);
                       foreach (var item in matchfigs)
                       {
                           if (!seledFigures.ContainsKey(item.Key)) seledFigures.Add(item.Key, item.Value);
                       }
                   }
               }
           }

           // A circuit counts as selected when its CircuitReference id is a key in the selection;
           // its name and, when requested, the names chained to it by wire connections are
           // collected without duplicates.
           IList<CircuitReference> circuits = design.Document.Connectivities.GetItems<CircuitReference>();
           foreach (var item in circuits)
           {
               if (seledFigures.ContainsKey(item.Id))
               {
                   if (!selectionCircuitNames.Contains(item.CircuitName))
                   {
                       selectionCircuitNames.Add(item.CircuitName);
                   }

                   if (isContainJointLinkCircuit)
                   {

                       if (wireConnectionInfoMapByDesign != null)
                       {
                           List<string> egs = GetLinkedCircuitNameListByCircuitName(wireConnectionInfoMapByDesign, item.CircuitName, false);
                           foreach (string eg in egs)
                           {
                               if (!selectionCircuitNames.Contains(eg))
                               {
                                   selectionCircuitNames.Add(eg);
                               }
                           }
                       }
                   }


               }
           }
           // Stops before the view is touched when no circuit name was found.
           if (selectionCircuitNames.Count == 0) return;
           List<IFigure> renderedFigures = new List<IFigure>();

           //先处理有事否已经有高亮图元，有则先置灰
           if (design.Presentor.View.HilightableFigures != null)
           {
               // Existing highlight figures whose tags name none of the current circuits are
               // turned gray and collected; the figures of the current circuits keep their colour.
               List<IFigure> tempfigures = new List<IFigure>();
               foreach (IFigure fig in design.Presentor.View.HilightableFigures)
               {
                   string circuitInTagstr = fig.Tag == null ? string.Empty : fig.Tag.ToString();
                   // Splitting "[CIR1][CIR2]" on brackets and spaces gives empty pieces around
                   // "CIR1" and "CIR2", and the empty pieces are skipped below.
                   string[] strs = circuitInTagstr.Split(new[] { '[', ']', ' ' });
                   bool isCurSelect = false;

                   foreach (var str in strs)
                   {
                       if (string.IsNullOrEmpty(str))
                       {
                           continue;
                       }
                       if (selectionCircuitNames.Contains(str))
                       {
                           isCurSelect = true;
                           break;
                       }
                   }
                   if (!isCurSelect)
                   {
                       //不在选中中，置灰，并入临时要添加高亮的图元中
                       fig.StrokeColor = System.Drawing.Color.Gray;
                       tempfigures.Add(fig);
                   }
               }
               renderedFigures.AddRange(tempfigures);
           }

           // Circuits that IsMainJointCircuit reports as main joint circuits get the related
           // colour on both rings and segment overlays.
           List<string> CombinedCircuits = new List<string>();
           Color newSelectColor = System.Drawing.Color.Gold;
           Color newSelectRelateColor = System.Drawing.Color.MediumVioletRed;//新选中的，相关上下游的颜色

           // Figures of all chosen circuits are merged by id, and the first figure kept for an id
           // wins.
           Dictionary<string, IFigure> selectedNodeIdFigureMap = new Dictionary<string,IFigure>();
           foreach (string cirName in selectionCircuitNames)
           { 
                Dictionary<string, IFigure> circuitNodeFigMap = GetCircuitFigureMapByCircuitName(design, cirName);
                foreach (var item in circuitNodeFigMap)
                {
                    if (!selectedNodeIdFigureMap.ContainsKey(item.Key))
                    { 
                        selectedNodeIdFigureMap.Add(item.Key, item.Value);
                    }
                }
                if (FindHelper.IsMainJointCircuit(design, cirName))
                {
                    if (!CombinedCircuits.Contains(cirName)) CombinedCircuits.Add(cirName);
                }
            }
           foreach (KeyValuePair<string, IFigure> kv in selectedNodeIdFigureMap)
           {
               // The ring fits the shorter side of the figure's box: a box 40 wide and 10 high has
               // halves 20 and 5, so half is 5 and the circle is created with size 10 at the box
               // centre.
               double half = 0;
               if (kv.Value.VisibleBox.HalfHeight < kv.Value.VisibleBox.HalfWidth)
               {
                   half = kv.Value.VisibleBox.HalfHeight;
               }
               else
               {
                   half = kv.Value.VisibleBox.HalfWidth;
               }

               CircleFigure cir = new CircleFigure(new PointD(kv.Value.VisibleBox.CenterX, kv.Value.VisibleBox.CenterY), half * 2);
               cir.StrokeColor = newSelectColor;
               cir.StrokeThickness = 7;
               // Only text-figure rings get a "[text]" tag, so the existence check and the removal
               // method never see rings around other figures.
               if (kv.Value as TextFigure != null)
               {
                   cir.Tag = "[" + ((TextFigure)kv.Value).Text + "]";
                   if (CombinedCircuits.Contains(((TextFigure)kv.Value).Text))
                   {
                       // Main joint circuits take the related colour, otherwise circuits that
                       // IsSameBoxCircuit reports get blue, and the rest keep gold.
                       cir.StrokeColor = newSelectRelateColor;
                   }
                   else
                   {
                       if (FindHelper.IsSameBoxCircuit(design, ((TextFigure)kv.Value).Text)) cir.StrokeColor = Color.Blue; //以下的。箱子连接。
                   } 
               }
               renderedFigures.Add(cir);

           }

           //添加新的选中
           Color newColor = System.Drawing.Color.Gold;
           Color newRelateColor = System.Drawing.Color.MediumVioletRed;//新选中的，相关上下游的颜色
           // Maps each segment id to the bracketed names of every chosen circuit that runs through
           // it; if CIR1 and CIR2 share segment S, S maps to "[CIR1][CIR2]".
           Dictionary<string, string> renderedSelectedSegmentIdCircuitMap = new Dictionary<string, string>();
           foreach (string cirName in selectionCircuitNames)
           {
               //获取高亮Circuit的相关Node，Segment
               Dictionary<string, Node> CirNodes = GetNodeModelMapByCircuitName(design, cirName);
               // Gets the circuit's nodes first and then the segments found from that node map.
               Dictionary<string, Segment> segments = GetSegmentModelMapByNodeModelMap_TEST(design, CirNodes);
               foreach (KeyValuePair<string, Segment> kv in segments)
               {
                   if (!renderedSelectedSegmentIdCircuitMap.ContainsKey(kv.Key))
                   {
                       renderedSelectedSegmentIdCircuitMap.Add(kv.Key, "[" + cirName + "]");
                   }
                   else
                   {
                       renderedSelectedSegmentIdCircuitMap[kv.Key] = renderedSelectedSegmentIdCircuitMap[kv.Key] + "[" + cirName + "]";
                   }
               }
           }

           // Overlays are built from figures on the segment layer, and a segment with no figure
           // there is skipped.
           ILayer segmentLayer = AppHelper.GetLayer(design, HarnessLayerType.Segment);  
           foreach (KeyValuePair<string, string> kv in renderedSelectedSegmentIdCircuitMap)
           {
               IFigure fr = segmentLayer.FindFigure(kv.Key);
               if (fr == null)
               {
                   continue;
               }

               // Straight segment figures are redrawn as a plain SegmentFigure over the same
               // endpoints, tagged with the circuit names and drawn gold at thickness 7.
               SegmentFigure sg = fr as SegmentFigure;
               if (sg != null)
               {
                   SegmentFigure sh = new SegmentFigure(sg.X1, sg.Y1, sg.X2, sg.Y2);
                   sh.Tag = kv.Value;
                   sh.StrokeColor = newColor;
                   sh.StrokeThickness = 7;
                   //判断自身高亮色
                   string[] strs = kv.Value.Split(new[] { '[', ']', ' ' });
                   foreach (string s in strs)
                   {
                       if (CombinedCircuits.Contains(s))
                       {
                           sh.StrokeColor = newRelateColor;
                           break;
                       } 
                   }
                   renderedFigures.Add(sh);
               }

               // Rich straight segments are handled like plain ones, through their endpoints.
               RichSegmentFigure sg1 = fr as RichSegmentFigure;
               if (sg1 != null)
               {
                   SegmentFigure sh = new SegmentFigure(sg1.X1, sg1.Y1, sg1.X2, sg1.Y2);
                   sh.Tag = kv.Value;
                   sh.StrokeColor = newColor;
                   sh.StrokeThickness = 7;
                   //判断自身高亮色
                   string[] strs = kv.Value.Split(new[] { '[', ']', ' ' });
                   foreach (string s in strs)
                   {
                       if (CombinedCircuits.Contains(s))
                       {
                           sh.StrokeColor = newRelateColor;
                           break;
                       }
                   }
                   renderedFigures.Add(sh);
               }

               // Polylines are copied so that the overlay follows the same bends; the tag, colour
               // and thickness are then set on the copy.
               PolylineFigure poly = fr as PolylineFigure;
               if (poly != null)
               {
                   IFigure sh = poly.Copy();
                   sh.Tag = kv.Value;
                   sh.StrokeColor = newColor;
                   sh.StrokeThickness = 7;
                   //判断自身高亮色
                   string[] strs = kv.Value.Split(new[] { '[', ']', ' ' });
                   foreach (string s in strs)
                   {
                       if (CombinedCircuits.Contains(s))
                       {
                           sh.StrokeColor = newRelateColor;
                           break;
                       }
                   }
                   renderedFigures.Add(sh);
               }

               // Rich polylines are copied in the same way.
               RichPolylineFigure poly1 = fr as RichPolylineFigure;
               if (poly1 != null)
               {
                   IFigure sh = poly1.Copy();
                   sh.Tag = kv.Value;
                   sh.StrokeColor = newColor;
                   sh.StrokeThickness = 7;
                   //判断自身高亮色
                   string[] strs = kv.Value.Split(new[] { '[', ']', ' ' });
                   foreach (string s in strs)
                   {
                       if (CombinedCircuits.Contains(s))
                       {
                           sh.StrokeColor = newRelateColor;
                           break;
                       }
                   }
                   renderedFigures.Add(sh);
               }
           }

           // Clears the selection only when this method filled it from typed names or options, so
           // a selection made in the view by the user is kept.
           if (isInputCir) design.Presentor.SelectionService.SelectionFigures.Clear();

           // Gray figures and new overlays are handed to the view together, then everything is
           // redrawn.
           design.Presentor.View.AddHilightableFigures(renderedFigures);
           design.Presentor.View.RenderAll(true);
       }

       /// <summary>
       /// Removes highlighting for the selected circuits and their chained circuits, and for
       /// selected part figures, by editing the bracketed names in the highlight figures' tags.
       /// </summary>
       public static void RemoveSelectCircuitPathHilightView(IHarnessDesign design, Dictionary<string, WireConnectionInfo> wireConnectionInfoMapByDesign)
       {
           //选中图元
           IDictionary<string, IFigure> seledFigures = design.Presentor.SelectionService.SelectionFigures;

           List<string> selectionCircuitNames = new List<string>();
           IList<CircuitReference> circuits = design.Document.Connectivities.GetItems<CircuitReference>();
           foreach (var item in circuits)
           {
               if (seledFigures.ContainsKey(item.Id))
               {
                   // Chained circuits are always included here, whatever setting the add method
                   // was called with.
                   if (!selectionCircuitNames.Contains(item.CircuitName)) selectionCircuitNames.Add(item.CircuitName);

                   if (wireConnectionInfoMapByDesign != null)
                   {
                       List<string> egs = GetLinkedCircuitNameListByCircuitName(wireConnectionInfoMapByDesign, item.CircuitName, false);
                       foreach (string eg in egs)
                       {
                           if (!selectionCircuitNames.Contains(eg)) selectionCircuitNames.Add(eg);
                       }
                   } 
               }
           }

           List<string> selectionPartUnames = new List<string>();
           foreach (KeyValuePair<string, IFigure> kv in seledFigures)
           {
               // Only harness part figures count, and their UniqueName is matched against
               // bracketed tag entries.
               if (kv.Value.Category != (int)FigureCategory.HarnessPartFigure) continue;

               selectionPartUnames.Add(kv.Value.UniqueName); 

           }

           if (selectionCircuitNames.Count == 0 && selectionPartUnames.Count == 0) return;
            
           // This is the list the view returns, so the removals below act on it directly.
           List<IFigure> renderedFigures = design.Presentor.View.HilightableFigures;

           List<IFigure> removeFigures = new List<IFigure>();
           foreach (IFigure fig in renderedFigures)
           {
               // Untagged figures, such as rings around non-text figures, are never removed here.
               if (fig.Tag == null) continue;
               foreach (string str in selectionCircuitNames)
               {
                   string tagStr = fig.Tag.ToString();
                   // Strips each selected circuit from the tag: "[CIR1][CIR2]" with CIR1 selected
                   // becomes "[CIR2]" and stays shown, and if CIR2 is also selected it becomes
                   // empty and the figure is removed.
                   if (tagStr.Contains("[" + str + "]"))
                   {
                       string newStr = tagStr.Replace("[" + str + "]", "");
                       fig.Tag = newStr;
                   } 
               }
               string circuitInTagstr = fig.Tag.ToString();
               if (string.IsNullOrEmpty(circuitInTagstr))
               {
                   removeFigures.Add(fig);
               }


               // A figure tagged with a selected part's unique name is removed whatever circuits
               // its tag still names.
               foreach (string str in selectionPartUnames)
               {
                   string tagStr = fig.Tag.ToString();
                   if (tagStr.Contains("[" + str + "]"))
                   {
                       removeFigures.Add(fig);
                   }
               }
           }
           // Removal waits until the loop has ended because changing a List while enumerating it
           // throws InvalidOperationException; a figure queued twice is harmless, as Remove
           // returns false when the item is already gone.
           foreach (IFigure fig in removeFigures)
           {
               renderedFigures.Remove(fig);
           }
           // Redraws so that removed overlays disappear.
           design.Presentor.View.RenderAll(true);
       }

       #endregion
    }
}
