using System.Collections.Generic;
using ZenbeNex;
// using CircuitDesignPackage.Classifier; (no file declares this namespace)
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Core; (no file declares this namespace)
using CircuitDesignPackage.Entity;
// using CircuitDesignPackage.Item; (no file declares this namespace)
// using CircuitDesignPackage.Metadata; (no file declares this namespace)
// using CircuitDesignPackage.X; (no file declares this namespace)
// using CircuitDesignPackage.Classifier.Geometric; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// 引脚容器
    /// </summary>
    public class PinContainerPaster : Paster
    {
        #region 构造函数
        /// <summary>
        /// Both lists start empty, so AddPastedResults and AddPasteItems do nothing for pins until
        /// callers fill PastePins.
        /// </summary>
        public PinContainerPaster(ICircuitDesign design, PasterFilterResult pfr)
            : base(design, pfr)
        {
            this.OrgPinSchms = new List<SchmConn>();
            this.PastePins = new List<PinPaster>();
        }
        #endregion

        #region 属性

        /// <summary>
        /// 符号连接关系集合
        /// </summary>
        public new List<SchmConn> OrgPinSchms { get; set; }

        /// <summary>
        /// 引脚集合
        /// </summary>
        public List<PinPaster> PastePins { get; set; }
        #endregion

        #region 公开方法
        /// <summary>
        /// Records the container's own results first, then each pin's, so container results precede
        /// pin results.
        /// </summary>
        public override void AddPastedResults()
        {
            base.AddPastedResults();
            
            foreach (PinPaster pp in PastePins)
            {
                pp.AddPastedResults();
            }
            
        }
        #endregion

        /// <summary>
        /// Gathers each pin's pasted entity in PastePins order; an entry can be null when a pin has
        /// no pasted entity.
        /// </summary>
        protected List<EntityPack> ChildPasteEntities()
        {
            List<EntityPack> epns = new List<EntityPack>();
            foreach (PinPaster pp in PastePins)
            {
                epns.Add(pp.PasteEnty);
            }
            return epns;
        }


        /// <summary>
        /// Adds each pasted item to pfr once, keyed by Id; null items and ids already recorded are
        /// skipped, so repeat calls never throw on duplicate keys.
        /// </summary>
        protected void AddPasteItems()
        {
            if (this.PasteCvty != null
                && !_pfr.PastedPinContainerCvtys.ContainsKey(this.PasteCvty.Id))
                _pfr.PastedPinContainerCvtys.Add(this.PasteCvty.Id, this.PasteCvty);

            if (this.PasteEnty != null
                && !_pfr.PastedPinContainers.ContainsKey(this.PasteEnty.Id))
                _pfr.PastedPinContainers.Add(this.PasteEnty.Id, this.PasteEnty);

            foreach (PinPaster pp in this.PastePins)
            {
                if (pp.PasteCvty != null
                    && !_pfr.PastedPinCvtys.ContainsKey(pp.PasteCvty.Id))
                    _pfr.PastedPinCvtys.Add(pp.PasteCvty.Id, pp.PasteCvty);

                if (pp.PasteEnty != null
                    && !_pfr.PastedPins.ContainsKey(pp.PasteEnty.Id))
                    _pfr.PastedPins.Add(pp.PasteEnty.Id, pp.PasteEnty);
            }

         }
    }
}
