/*
 * Gathers the plug figures to link to or unlink from one device figure, with each set keyed by the
 * figure's UniqueName. AddPlug and RmvPlug edit the link map or the unlink map depending on
 * linkInfo. Link and UnLink report whether that side has work to do.
 */
using ZenbeNex;
using ZenbeNex.Kernel;
using Lemonade.Mathmatics;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class PinOwnerLinkerInfo
    {
        public IFigure Device { get; set; }
        public Dictionary<string, IFigure> LinkPlugs { get; set; }
        public Dictionary<string, IFigure> UnLinkPlugs { get; set; }

        public PinOwnerLinkerInfo()
        {
            LinkPlugs = new Dictionary<string, IFigure>();
            UnLinkPlugs = new Dictionary<string, IFigure>();
        }

        /// <summary>
        /// A plug already present under the same UniqueName is left as it is, so the first figure
        /// added wins.
        /// </summary>
        public void AddPlug(IFigure plugFig, bool linkInfo = true)
        {
            if (linkInfo)
            {
                if (LinkPlugs.ContainsKey(plugFig.UniqueName))
                    return;

                LinkPlugs.Add(plugFig.UniqueName, plugFig);
            }
            else
            {
                if (UnLinkPlugs.ContainsKey(plugFig.UniqueName))
                    return;

                UnLinkPlugs.Add(plugFig.UniqueName, plugFig);
            }
        }

        public void AddPlug(List<IFigure> plugFigs, bool linkInfo = true)
        {
            foreach (IFigure plugFig in plugFigs)
            {
                AddPlug(plugFig, linkInfo);
            }
        }

        /// <summary>
        /// Keys that are not present are ignored, since Dictionary.Remove returns false for them.
        /// </summary>
        public void RmvPlug(List<string> plugSchmIds, bool linkInfo = true)
        {
            foreach(string plugSchmId in plugSchmIds)
            {
                if (linkInfo) LinkPlugs.Remove(plugSchmId);
                else UnLinkPlugs.Remove(plugSchmId);
            }
        }

        public bool Link
        {
            get
            {
                // Both a device and at least one plug are needed. For example, two link plugs with
                // no Device give false.
                if (Device != null && LinkPlugs.Count > 0)
                    return true;

                return false;
            }
        }

        public bool UnLink
        {
            get
            {
                if (Device != null && UnLinkPlugs.Count > 0)
                    return true;

                return false;
            }
        }
    }
}
