using System.Collections.Generic;
using NetDataPkg.NewLibData;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// 리포트에 사용되는 기본 데이터구조. DB의 엔티티들 간의 연결을 표현하기 쉽도록 포인터 형태로 구성됨
    /// </summary>
    public class ObjectModel
    {
        public string DesignId { get; set; }              // 결선에 소속된 DesignDB의 Id
        public EntityPack Enty { get;set; }               // 엔티티 - 파트넘버에 대한 속성정보 등을 뽑아낼 수 있다.
        public EntityConn EntCvty { get; set; }           // 엔티티커넥티비티
        public SchmConn SchmCvty { get; set; }            // 스키매틱커넥티비티 - 스키매틱 상에서 선택된 객체와 선택된 위치에 대한 정보 등을 뽑아낼 수 있다.

        public EntityPack ParentEnty { get; set; }        // 커넥터에 연관된 핀 리포트 시 필요(대소문자 구분: C, c)


        public List<MatchWireInfo> MatchInfosByChild { get; set; } // (M/S) Plug 리포트 시 필요 (인라인에 연결된 전선과 그에 매칭되는 피그먼트를 전선컬러순으로 정렬)

        /// <summary>
        /// DesignId starts empty and is left for the caller to set. pEnty is needed only for pin
        /// reports that belong to a connector.
        /// </summary>
        public ObjectModel(EntityPack enty, EntityConn entCvty, SchmConn schmCvty, EntityPack pEnty = null)
        {
            this.DesignId = string.Empty;
            this.Enty = enty;
            this.EntCvty = entCvty;
            this.SchmCvty = schmCvty;

            this.ParentEnty = pEnty;

            this.MatchInfosByChild = new List<MatchWireInfo>();
        }

        /// <summary>
        /// Shallow copy. The entities and the MatchInfosByChild list itself are shared, so
        /// AddMatchWireInfo on a copy also changes the original.
        /// </summary>
        public ObjectModel(ObjectModel om)
        {
            this.DesignId = om.DesignId;
            this.Enty = om.Enty;
            this.EntCvty = om.EntCvty;
            this.SchmCvty = om.SchmCvty;

            this.ParentEnty = om.ParentEnty;

            this.MatchInfosByChild = om.MatchInfosByChild;
        }

        public void AddMatchWireInfo(MatchWireInfo mwi)
        {
            this.MatchInfosByChild.Add(mwi);
        }

        /// <summary>
        /// Same shallow copy as the copy constructor; the match list is not duplicated.
        /// </summary>
        public ObjectModel Copy()
        {
            ObjectModel om = new ObjectModel(this);

            return om;
        }
    }

    /// <summary>
    /// One wire, given by its entity, connectivity and schematic, paired with the pin entity it
    /// matches.
    /// </summary>
    public class MatchWireInfo
    {
        public EntityPack WireEnty { get; set; }
        public EntityConn WireCvty { get; set; }
        public SchmConn WireSchm { get; set; }
        public EntityPack PinEnty { get; set; }

        public MatchWireInfo(EntityPack wEnty, EntityConn wCvty, SchmConn wSchm, EntityPack pEnty)
        {
            this.WireEnty = wEnty;
            this.WireCvty = wCvty;
            this.WireSchm = wSchm;
            this.PinEnty = pEnty;
        }

    }
}
