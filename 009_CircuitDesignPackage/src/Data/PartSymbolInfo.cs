using System;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 파츠심볼을 구성하는 가장 작은 정보의 단위
    /// 
    /// 파츠심볼 및 파츠심볼의 EntitySet중 특정 EntityPack을 찾기 위한 정보
    /// </summary>
    public class PartSymbolInfo
    {
        private string _ModelId;
        private int _type;
        private SchmConn _schm;
        private EntityPack _enty;

        /// <summary>
        /// Leaves Type at 0, which by the list below means OuterLine, not Unknown (-1).
        /// </summary>
        public PartSymbolInfo()
        {
        }

        /// <summary>
        /// enty must not be null, since its Id is read first. ModelId is copied only here, so
        /// assigning Enty later leaves ModelId unchanged.
        /// </summary>
        public PartSymbolInfo(int type, SchmConn schm, EntityPack enty)
        {
            ModelId = enty.Id;
            this.Type = type;
            this.Schm = schm;
            this.Enty = enty;
        }

        public string ModelId
        {
            get { return _ModelId; }
            set { _ModelId = value; }
        }

        /// <summary>
        /// -1 : Unknown. It means that this Conductor does not know what is the sub entity.
        /// 
        /// 0 : OuterLine
        /// 
        /// 1 : Text
        /// 
        /// 2 : Pin
        /// 
        /// 3 : InnerLine
        /// </summary>
        public int Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public SchmConn Schm
        {
            get { return _schm; }
            set { _schm = value; }
        }

        public EntityPack Enty
        {
            get { return _enty; }
            set { _enty = value; }
        }
    }
}
