/*
 * Builds a multi-line tooltip string for a drawing figure by finding the design model item it
 * stands for and listing that item's properties. GetToolTipText starts with a category line, then
 * runs a chain of independent category checks. The check that matches the figure's Category finds
 * the model by the figure's UniqueName in the document's topology, connectivity or part-assignment
 * collection, and part-based items also fetch library details through PartLibHelper. Text figures
 * are handled by their tag instead of a model. Several diagnostic lines, and a closing
 * UniqueName/Tag/FitBox block, appear only when no user is given or the user's team is "CAD".
 */
using System;
using System.Linq;
using WiringSystem.Model.Connectivity;
using ZenbeNex;
using WiringSystem.Model;
using WiringSystem.Model.Topology;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Bom;
using WiringSystem.Presentor.Management.UserAuthMgr;

namespace WiringSystem.Presentor.Helper
{
    /// <summary>
    /// Stateless holder for the single static tooltip builder, so no instance is needed.
    /// </summary>
    public class ToolTipText
    {
        /// <summary>
        /// Returns the tooltip text for one figure. A null userInfo shows the same extra detail
        /// lines as a CAD team user, while a user of any other team sees them left out.
        /// </summary>
        public static string GetToolTipText(IFigure figure, IHarnessDesign design, UserMgr_M userInfo = null)
        {
            // A null design or figure yields an empty string rather than a partial tooltip, since
            // every later step reads from both.
            if (design == null)
                return "";

            if (figure == null)
                return "";


            // The tag is turned into a string once, and is empty when absent, so the Text-tag
            // comparisons and the closing Tag line never touch a null.
            string tag = figure.Tag == null ? "" : figure.Tag.ToString();


            // The first line shows the category both as the ItemCategory enum name and as the raw
            // integer, so a value with no enum member still prints its number.
            string result = "Category : " + (ItemCategory)figure.Category + ", " + figure.Category + "\n";

            //Topology Itme
            if (figure.Category == (int)ItemCategory.Segment)
            {

                // Every branch follows the same pattern: look the model up by the figure's
                // UniqueName, and if it is not found return only what has been built so far, which
                // also skips the closing UniqueName/Tag/FitBox block.
                var model = design.Document.Topologies.FindItem<Segment>(figure.UniqueName);
                if (model == null) return result;
                // A segment can carry several property sets, and each one adds its own
                // Length/Option line.
                for (int i = 0; i < model.Properties.Count; i++)
                {
                    // The index suffix appears only when there is more than one property set: two
                    // sets give "Length[0]" and "Length[1]", while a single set gives plain
                    // "Length".
                    string itempText = model.Properties.Count > 1 ? "[" + i + "]" : "";

                    result +=  "\nLength"+ itempText +" : " + model.Properties[i].VirtualLength.Value.Component + "    Option" + itempText + " : " + model.Properties[i].OptionExpression.Content;
                }

                // Node ids and the assignment count are debug detail, shown when userInfo is null
                // or the team is "CAD" and hidden from everyone else.
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nStartNodeId : " + model.StartNodeId +
                                 "    EndNodeId : " + model.EndNodeId +
                                 "\nAssignmentMap.Count : " + model.AssignmentMap.Count;
                    }
                }
                else
                {
                    // This else branch repeats the CAD output, so callers that pass no user see
                    // every line.
                    result += "\nStartNodeId : " + model.StartNodeId +
                               "    EndNodeId : " + model.EndNodeId +
                                "\nAssignmentMap.Count : " + model.AssignmentMap.Count;
                }
                // Each section ends with a newline, which leaves a blank separator before the next
                // section or the closing block.
                result += "\n";
            }
            
            //Connectivity Item
            if (figure.Category == (int)ItemCategory.CircuitReference)
            {
                // Circuit references are looked up in the connectivity collection, not in the part
                // assignments.
                var model = design.Document.Connectivities.FindItem<CircuitReference>(figure.UniqueName);
                if (model == null) return result;
                // All values are printed as stored on the circuit reference, with no library
                // lookup.
                result += "\nCircuit Name : " + model.CircuitName +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nPlateMaterial : " + model.PlateMaterial +
                            "\nAdjustmentLength  : " + model.AdjustmentLength +
                            "\nStripLength  : " + model.StripLength +
                            "\nShieldStripLength : " + model.ShieldStripLength +
                            "\nConnectorPlateMaterial : " + model.PlateMaterialByConnector +
                            "\nGroupNo : " + model.GroupNo; ;
                result += "\n";
            }
            
            //PlaceHolder for ConnectorAssignment
            if (figure.Category == (int)ItemCategory.ConnectorAssignment)
            {
                // The connector's library part is found by its internal number, and the tooltip
                // mixes model fields (location name, option, slot count) with library fields (type
                // identity, manufacturer, description).
                var model = design.Document.PartAssignments.FindItem<ConnectorAssignment>(figure.UniqueName);
                if (model == null) return result;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);  
                result += "\nLocation : " + model.Name +
                            "\nInternalNumber : " + model.InternalNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nSlotCount : " + model.SlotAssignments.Count;
                result += "\n";
            }

            //StripSplitJointAssignment
            if (figure.Category == (int)ItemCategory.StripSplitJointAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<StripSplitJointAssignment>(figure.UniqueName);
                if (model == null) return result;
                // Aggregate puts ", " in front of every circuit name, so circuits A and B render
                // as ", A, B" and an empty list renders as nothing.
                string leftCircuits = model.LeftJointInfo.CircuitNames.Aggregate("", (current, leftCircuit) => current + (", " + leftCircuit));
                string rightCircuits = model.RightJointInfo.CircuitNames.Aggregate("", (current, rightCircuit) => current + (", " + rightCircuit));
                
                
                // Left and right lengths print their Component value, and USM prints the boolean
                // flag directly as True or False.
                result += "\nName : " + model.Name +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nShrinkTube : " + model.ShrinkTubeCode +
                            "\nLeft Length : " + model.LeftJointInfo.Length.Component + "  Right Length : " + model.RightJointInfo.Length.Component +
                            "\nLeft Circuit : " + leftCircuits +
                            "\nRight Circuit : " + rightCircuits +
                            "\nUSM : " + model.IsUltraSonicMelting;
                result += "\n";
            }
            //Node
            if (figure.Category == (int)ItemCategory.Node)
            {
                // Nodes show only structural counts, and only to users allowed the debug detail.
                var model = design.Document.Topologies.FindItem<Node>(figure.UniqueName);
                if (model == null) return result;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nConnectedSegmentsCount : " + model.ConnectedSegments.Count +
                                "\nAssignmentMap.Count : " + model.AssignmentMap.Count;
                    }
                }
                else
                {
                    result += "\nConnectedSegmentsCount : " + model.ConnectedSegments.Count +
                                "\nAssignmentMap.Count : " + model.AssignmentMap.Count;
                }
                result += "\n";
            }
            //EtcAssignment
            if (figure.Category == (int)ItemCategory.EtcAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<EtcAssignment>(figure.UniqueName);
                if (model == null) return result;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);
                // The Option line ends with its own newline, so a blank line separates it from the
                // Figure line added below.
                result += "\nInternalNumber : " + model.PartNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content + 
                            "\n" ;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        // Appends the figure found under the same UniqueName on the Others layer,
                        // turned into text by the string concatenation.
                        result += "\nFigure : " + AppHelper.GetLayer(design, HarnessLayerType.Others).FindFigure(figure.UniqueName);
                    }
                }
                else
                {
                    result += "\nFigure : " + AppHelper.GetLayer(design, HarnessLayerType.Others).FindFigure(figure.UniqueName);
                }
                result += "\n";
            }

            //ClipAssignment
            if (figure.Category == (int)ItemCategory.ClipAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<ClipAssignment>(figure.UniqueName);
                if (model == null) return result;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);
                // Clip tooltips add the clip code and the section to the common library part
                // fields.
                result += "\nInternalNumber : " + model.PartNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nClipCode : " + model.ClipCode +
                            "\nSection : " + model.Section;
                result += "\n";
            }

            //DefaultAssignment
            if (figure.Category == (int)ItemCategory.DefaultAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<DefaultAssignment>(figure.UniqueName);
                if (model == null) return result;

                // A non-empty Type2 replaces InternalNumber as the key for both the library part
                // and the corrugate size, so both lookups describe the same part.
                string internalNumber = string.IsNullOrEmpty(model.Type2) ? model.InternalNumber : model.Type2;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(internalNumber);
                double corrugateSize = PartLibHelper.GetCorrugateSize(internalNumber);

                result += "\nInternalNumber : " + internalNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                             "\nOption : " + model.OptionExpression.Content;

                // A corrugate size of zero is treated as not applicable, and its line is left out.
                if (corrugateSize != 0)
                {
                    result += "\nCorrugateSize : " + corrugateSize;
                }

                result += "\n"; ;
            }
            //Tape,SubSembly,ShrinkTube
            if (figure.Category == (int)ItemCategory.TubeAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<TubeAssignment>(figure.UniqueName);
                if (model == null) return result;

                // Both flags are shown inverted: notRoundDown true prints "Round Down : False",
                // and NotCombine false prints "Combine : True".
                string roundDown = model.notRoundDown == true ? "False" : "True";
                string notCombin = model.NotCombine == false ? "True" : "False";
                // The tapping text is "type-method", so type code T and method code M give "T-M".
                // It is empty when no type code is set, even if a method code exists.
                var tapingType = string.IsNullOrEmpty(model.TappingTypeCode) ? "" : model.TappingTypeCode + "-" + model.TappingMethodCode;
                result += "\nName : " + model.Description +
                            "\nAlias : " + model.Alias +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nWidth(Size) : " + model.Width + "   Length : " + model.Length +
                            "\nTapping : " + tapingType +
                            "\nCrimping : " + model.IsBeforeClampping +
                            "\nCombine : " + notCombin +
                            "\nRound Down : " + roundDown;
                result += "\n";
            }

            //Protection
            if (figure.Category == (int)ItemCategory.ProtectionAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<ProtectionAssignment>(figure.UniqueName);
                if (model == null) return result;
                // Protection, grommet and option-tape items all key the library lookup on
                // PartNumber and print the same six part fields.
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.PartNumber);
                result += "\nInternalNumber : " + model.PartNumber +
                                "\nPart Name : " + part.TypeIdentity +
                                "\nManufacturer : " + part.Manufacturer +
                                "\nManufactureNumber : " + part.ManufacturerNumber +
                                "\nDescription : " + part.Description +
                                "\nOption : " + model.OptionExpression.Content;
                result += "\n";
            }
            //GromeetAssignment
            if (figure.Category == (int)ItemCategory.GrommetAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<GrommetAssignment>(figure.UniqueName);
                if (model == null) return result;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.PartNumber);
                result += "\nInternalNumber : " + model.PartNumber +
                                "\nPart Name : " + part.TypeIdentity +
                                "\nManufacturer : " + part.Manufacturer +
                                "\nManufactureNumber : " + part.ManufacturerNumber +
                                "\nDescription : " + part.Description +
                                "\nOption : " + model.OptionExpression.Content;
                result += "\n";
            }

            //OptionTape
            if (figure.Category == (int)ItemCategory.OptionTapeAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<OptionTapeAssignment>(figure.UniqueName);
                if (model == null) return result;
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.PartNumber);
                result += "\nInternalNumber : " + model.PartNumber +
                                "\nPart Name : " + part.TypeIdentity +
                                "\nManufacturer : " + part.Manufacturer +
                                "\nManufactureNumber : " + part.ManufacturerNumber +
                                "\nDescription : " + part.Description +
                                "\nOption : " + model.OptionExpression.Content;
                result += "\n";
            }

            //CavityAssignment
            if (figure.Category == (int)ItemCategory.CavityAssignment)
            {
                // Cavities come from the connectivity collection. The tooltip shows the cavity
                // name, plus the part id for users allowed the debug detail.
                var model = design.Document.Connectivities.FindItem<CavityAssignment>(figure.UniqueName);

                if (model == null) return result;
                
                result += "\nCavityName : " + model.Name;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nPartId : " + model.PartId;
                    }
                }
                else
                {
                    result += "\nPartId : " + model.PartId;
                }
                result += "\n";
            }

            //Marking Tape
            if (figure.Category == (int)ItemCategory.MarkingTapeAssignment)
            {
                var model = design.Document.PartAssignments.FindItem<MarkingTapeAssignment>(figure.UniqueName);

                if (model == null) return result;

                // Marking tape shows only its material code, under the label "Tape Color".
                result += "\nTape Color : " + model.MktapeMaterialCode;
                result += "\n";
            }

            //Fuse
            if (figure.Category == (int)ItemCategory.Fuse)
            {
                // Fuses, relays and diodes share one layout: the parent slot of the assignment
                // supplies the cavity names, and the part library supplies the part fields.
                var model = design.Document.PartAssignments.FindItem<FuseAssignment>(figure.UniqueName);
                if (model == null) return result;

                // The slot is fetched by ParentSlotId, and each of its cavity ids is resolved to a
                // CavityAssignment model to read its name.
                var slot = design.Document.Connectivities.FindItem<SlotAssignment>(model.ParentSlotId);
                // A comma follows each name, so cavities C1 and C2 give "C1,C2," and a slot with
                // no cavities gives an empty string.
                var cavityNames = slot.CavityAssignments.Select(cavityId => design.Document.Connectivities.FindItem<CavityAssignment>(cavityId)).Aggregate("", (current, cavityModel) => current + (cavityModel.Name + ","));
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);
                result += "\nInternalNumber : " + model.InternalNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nCavityName : " + cavityNames;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nParentSlotId : " + model.ParentSlotId;
                    }
                }
                else
                {
                    result += "\nParentSlotId : " + model.ParentSlotId;
                }
                result += "\n";
            }
            //Relay
            if (figure.Category == (int)ItemCategory.Relay)
            {
                // Relay tooltips are built the same way as fuse tooltips, reading the same fields
                // from a RelayAssignment.
                var model = design.Document.PartAssignments.FindItem<RelayAssignment>(figure.UniqueName);
                if (model == null) return result;
                
                var slot = design.Document.Connectivities.FindItem<SlotAssignment>(model.ParentSlotId);
                var cavityNames = slot.CavityAssignments.Select(cavityId => design.Document.Connectivities.FindItem<CavityAssignment>(cavityId)).Aggregate("", (current, cavityModel) => current + (cavityModel.Name + ","));
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);
                result += "\nInternalNumber : " + model.InternalNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nCavityName : " + cavityNames;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nParentSlotId : " + model.ParentSlotId;
                    }
                }
                else
                {
                    result += "\nParentSlotId : " + model.ParentSlotId;
                }
                result += "\n";
            }
            //Diode
            if (figure.Category == (int)ItemCategory.Diode)
            {
                // Diode tooltips follow the same slot, cavity and part layout as fuses and relays.
                var model = design.Document.PartAssignments.FindItem<DiodeAssignment>(figure.UniqueName);
                if (model == null) return result;
                
                var slot = design.Document.Connectivities.FindItem<SlotAssignment>(model.ParentSlotId);
                var cavityNames = slot.CavityAssignments.Select(cavityId => design.Document.Connectivities.FindItem<CavityAssignment>(cavityId)).Aggregate("", (current, cavityModel) => current + (cavityModel.Name + ","));
                dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(model.InternalNumber);
                result += "\nInternalNumber : " + model.InternalNumber +
                            "\nPart Name : " + part.TypeIdentity +
                            "\nManufacturer : " + part.Manufacturer +
                            "\nManufactureNumber : " + part.ManufacturerNumber +
                            "\nDescription : " + part.Description +
                            "\nOption : " + model.OptionExpression.Content +
                            "\nCavityName : " + cavityNames;
                if (userInfo != null)
                {
                    //CAD Team
                    if (userInfo.UserTeam == "CAD")
                    {
                        result += "\nParentSlotId : " + model.ParentSlotId;
                    }
                }
                else
                {
                    result += "\nParentSlotId : " + model.ParentSlotId;
                }
                result += "\n";
            }

            //Text
            if (figure.Category.Equals((int)ZenbeNex.FigureCategory.Text))
            {
                // The figure is cast with as, because only the Text content of a TextFigure is
                // read.
                var text = figure as ZenbeNex.TextFigure;

                // For these five tags, the displayed text itself is used as an internal number and
                // looked up in the part library.
                if (tag.Equals(HarnessTags.PartNumber) || tag.Equals(HarnessTags.InternalNumber) || tag.Equals(HarnessTags.Blank) || tag.Equals(HarnessTags.CircuitOthers) || tag.Equals(HarnessTags.ShrinkTube))
                {
                    dbPart part = PartLibHelper.GetLibraryPartbyInternalNumber(text.Text);
                    result += "\nInternalNumber : " + text.Text +
                              "\nPart Name : " + part.TypeIdentity +
                              "\nManufacturer : " + part.Manufacturer +
                              "\nManufactureNumber : " + part.ManufacturerNumber +
                              "\nDescription : " + part.Description ;
                    result += "\n";
                }

                // A manufacturer-number tag reverses the lookup: the text is the manufacturer
                // number, and the internal number comes from the part that is found.
                if (tag.Equals(HarnessTags.ManufactureNumber))
                {
                    dbPart part = PartLibHelper.GetLibraryPartbyManufacturerNumber(text.Text);
                    result += "\nInternalNumber : " + part.InternalNumber +
                              "\nPart Name : " + part.TypeIdentity +
                              "\nManufacturer : " + part.Manufacturer +
                              "\nManufactureNumber : " + text.Text +
                              "\nDescription : " + part.Description;
                    result += "\n";
                }
            }

            // The closing identity block (UniqueName, tag and fit-box centre) follows the same
            // visibility rule as the other debug lines. It is reached only when no branch returned
            // early.
            if (userInfo != null)
            {
                //CAD Team
                if (userInfo.UserTeam == "CAD")
                {
                    result += "\nUniqueName : " + figure.UniqueName +
                             "\nTag : " + tag +
                             "\nFitBox.CenX : " + figure.FitBox.CenterX + "    FitBox.CenY : " + figure.FitBox.CenterY;
                }
            }
            else
            {
                result += "\nUniqueName : " + figure.UniqueName +
                            "\nTag : " + tag +
                            "\nFitBox.CenX : " + figure.FitBox.CenterX + "    FitBox.CenY : " + figure.FitBox.CenterY;
            }

            // For a non-null figure and design, the result always begins with the category line.
            return result;
        }
    }
}
