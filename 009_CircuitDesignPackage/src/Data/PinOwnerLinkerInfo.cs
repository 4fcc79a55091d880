/*
 * Holds a device figure together with two sets of plug figures, one for plugs to link and one for
 * plugs to unlink. Each set is a dictionary keyed by the plug's UniqueName. AddPlug fills either
 * set and skips keys it already holds. RmvPlug removes entries by key. Link and UnLink report true
 * only when a device is set and the matching set is not empty.
 */
using ZenbeNex;
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class PinOwnerLinkerInfo
    {
        private IFigure device;
        public IFigure Device
        {
            get { return device; }
            set { device = value; }
        }

        private Dictionary<string, IFigure> linkPlugs;
        public Dictionary<string, IFigure> LinkPlugs
        {
            get { return linkPlugs; }
            set { linkPlugs = value; }
        }

        private Dictionary<string, IFigure> unLinkPlugs;
        public Dictionary<string, IFigure> UnLinkPlugs
        {
            get { return unLinkPlugs; }
            set { unLinkPlugs = value; }
        }

        public PinOwnerLinkerInfo()
        {
            this.LinkPlugs = new Dictionary<string, IFigure>();
            this.UnLinkPlugs = new Dictionary<string, IFigure>();
        }

        /// <summary>
        /// PlugInfo 추가
        /// </summary>
        /// <param name="plugFig">추가 PlugFigure</param>
        /// <param name="linkInfo">true : Link, false : Unlink</param>
        public void AddPlug(IFigure plugFig, bool linkInfo = true)
        {
            if (linkInfo)
            {
                if (LinkPlugs.ContainsKey(plugFig.UniqueName))
                    return;

                this.LinkPlugs.Add(plugFig.UniqueName, plugFig);
            }
            else
            {
                if (UnLinkPlugs.ContainsKey(plugFig.UniqueName))
                    return;

                this.UnLinkPlugs.Add(plugFig.UniqueName, plugFig);
            }
        }

        public void AddPlug(List<IFigure> plugFigs, bool linkInfo = true)
        {
            foreach(var plugFig in plugFigs)
            {
                AddPlug(plugFig, linkInfo);
            }
        }

        /// <summary>
        /// The ids must be the UniqueName keys that AddPlug used. Ids that are not present are
        /// ignored, because Dictionary.Remove just returns false.
        /// </summary>
        public void RmvPlug(List<string> plugSchmIds, bool linkInfo = true)
        {
            foreach (var plugSchmId in plugSchmIds)
            {
                if (linkInfo)
                    LinkPlugs.Remove(plugSchmId);
                else
                    UnLinkPlugs.Remove(plugSchmId);
            }
        }

        /// <summary>
        /// 연결 여부
        /// </summary>
        public bool Link
        {
            get 
            { 
                // A device with no linked plugs, or linked plugs with no device, both give false.
                if (Device != null && LinkPlugs.Count > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// 연결 해제 여부
        /// </summary>
        public bool UnLink
        {
            get
            {
                if (Device != null && UnLinkPlugs.Count > 0)
                    return true;
                else
                    return false;
            }
        }
    }
}
