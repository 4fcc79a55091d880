using System;
using CircuitDesignPackage.Document;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Entity
{
    ///
    /// connector pin에 대한 부가정보(sealed, plugged 등등)을 표현하는 클래스
    /// 
    public class ConnectorGluedPinInfo
    {
        public bool Plugged { get; set; }
        public bool Sealed { get; set; }

        public ConnectorGluedPinInfo()
        {
        }
    }

    ///
    /// 커넥터 자신을 표현하는 클래스
    /// 
    public class ConnectorEntity : PinContainerEntity
    {
        /// <summary>
        /// Connector kinds the wire report (ReportWireList) marks as "CS" (a connector with
        /// cavities) and "SP" (a spliced point), kept in SubType. No creator of the tree sets them;
        /// their numbers were chosen for this build.
        /// </summary>
        public enum ConnectorSubType
        {
            CavityedConnector = -20021,
            SplicedPoint = -20022
        }

        public ConnectorEntity()
        {
            // Type stays Connector unless SubType gives a more specific kind, which GetRealType
            // reports.
            Type = (int)CircuitDesignPackage.EntityType.Connector;
            UsedRevisionNumber = -1;
        }

        //For Deep copy
        public ConnectorEntity(ConnectorEntity ce) : base(ce)
        {
            Type = ce.Type;
            UsedRevisionNumber = ce.UsedRevisionNumber;
        }




        /// <summary>
        /// Only the Id changes. Pins are not copied because they are mapped on the CAD side.
        /// </summary>
        public override EntityPack Copy()
        {
            ConnectorEntity copied = new ConnectorEntity(this);
            copied.Id = Generator.NewId();
            //NOTE : Pin은 native cad에서 매핑하므로 복사하지 않음.
            return copied;
        }
    }


}
