/*
 * Builds an LC_Multicore from a multicore XML node and registers it in the connectivity document.
 * The node's attributes set the common fields and the optional shield conductor. An indicator
 * child is registered as its own entry, and it gives the multicore its type and indicator id.
 * Member children add conductor ids taken from their attributes.
 */
using ZenbeNex;
using Migration.Logic.Connectivity;
using Migration.Logic.Container;
using System.Diagnostics;
using System.Xml;

namespace Migration.Logic.IO
{
    //-- WithComment (2 conductors)
    /*
       <Multicore id="2BE17E4959CC3B7F164EA8ADD84F34A2C96B" type="Signal" shield-conductor="Unknown/none" name="Multicore" iodesignator="None">
        <Segment group="Unknown/none" reference="F2B7185F75F0784CB0349A792BC2DF9BAB80FF6471" />
        <Segment group="Unknown/none" reference="93A30B3E06F1EFFF802FD954628ED89905BF51114F" />        
      </Multicore>
     */
    //-- 3Dots (4 ~ N conductors)
    /*      
     <Multicore id="22DA88304E8F1D39A4869C998068662E5B93" type="Communication" shield-conductor="Unknown/none" name="Multicore" iodesignator="None">
        <Segment group="Unknown/none">
          <ConnectionRef reference="2A3865C3E6162E17228E19A5AB435673A66B06AC" />
        </Segment>
        <Segment group="Unknown/none">
          <ConnectionRef reference="276C59E3988CEDE598D7DA0525FC2536B2FF87DF" />
        </Segment>       
      </Multicore>
     */

    public class CHS_MulticoreConvertor
    {

        public CHS_MulticoreConvertor()
        { }

        /// <summary>
        /// Ids are stored as strings exactly as read from the XML; no lookup checks that the
        /// referenced conductors exist.
        /// </summary>
        public void AddConnectivityEntity(XmlNode node, L_ConnectivityDocument cvtyDoc)
        {
            var atts = CHS_Convertor.ToDictionary(node);
            LC_Multicore multicore = new LC_Multicore();
            //-- multicore
            CHS_Convertor.SetLogicConnectivityAttributes(multicore, atts);

            // Left unset when the attribute is absent.
            if (atts.ContainsKey(CHS_ConnectivityAttrs.ShieldConductor)) multicore.ShieldConductorId = atts[CHS_ConnectivityAttrs.ShieldConductor];
            foreach (var n in node.ChildNodes)
            {
                XmlNode child = (n as XmlNode);
                if (child == null) continue;

                string nodeName = child.Name;
                // Every indicator child is processed; if there are several, the last one's type
                // and id stay on the multicore.
                if (nodeName.Equals(CHS_ConnectivityNodes.Indicator))
                {
                    LC_Indicator conductorIndicator = new LC_Indicator();
                    var indicatorAtts = CHS_Convertor.ToDictionary(child);
                    // The id, name and type attributes are read without a key check, so an
                    // indicator lacking one of them fails here.
                    conductorIndicator.BaseId = indicatorAtts[CHS_ConnectivityAttrs.Id];
                    conductorIndicator.Name = indicatorAtts[CHS_ConnectivityAttrs.Name];
                    conductorIndicator.Type = indicatorAtts[CHS_ConnectivityAttrs.Type];

                    // The parent link uses the multicore's BaseId as it stands after the
                    // attributes were applied.
                    conductorIndicator.Parent.BaseId = multicore.BaseId;
                    conductorIndicator.Parent.TypeName = LC_Types.Multicore;

                    cvtyDoc.LC_Indicators.Add(conductorIndicator.BaseId, conductorIndicator);

                    // Overrides any type the multicore attributes already set.
                    multicore.Type = conductorIndicator.Type; //copy type
                    multicore.IndicatorId = conductorIndicator.BaseId;
                }
                else if (nodeName.Equals(CHS_ConnectivityNodes.Member))
                {
                    var child_atts = CHS_Convertor.ToDictionary(child);
                    // When both attributes are present, the connection reference is used and the
                    // plain reference is ignored.
                    if (child_atts.ContainsKey(CHS_ConnectivityAttrs.ConnectionReference))
                    {
                        multicore.ConductorIds.Add(child_atts[CHS_ConnectivityAttrs.ConnectionReference]);
                    }
                    else if (child_atts.ContainsKey(CHS_ConnectivityAttrs.Reference))
                    {
                        multicore.ConductorIds.Add(child_atts[CHS_ConnectivityAttrs.Reference]);
                    }
                    else
                    {
                        // A member with neither attribute adds no conductor; only this debug line
                        // records it.
                        Debug.WriteLine("MULTICORE REF Wire Error");
                    }  
                }
            }
            // The multicore is added after all children are read, so its conductor list and
            // indicator id are complete at this point.
            cvtyDoc.LC_Multicores.Add(multicore.BaseId, multicore);
        }

    }
}
