using System;
using System.Collections.Generic;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using CircuitDesignPackage.Geometry; (no file declares this namespace)
// using Lemonade.Geometry; (no file declares this namespace)
using Lemonade;

namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// One contact point in a contact list. Lists start empty and strings empty, so the contact
    /// list can be filled without null checks.
    /// </summary>
    public class ContactInfo
    {
        public ContactInfo()
        {
            No = 0;
            Type = "";

            jointMain = "";

            wireCnt = 0;
            sumOfCSA = 0d;
            wireOutsideDia = 0d;
            ConnectorLibID = "";
            ConnPartNo = "";
            ConnLoc = "";
            CavityNo = "";
            CavityPlate = "";
            wireStrip = 0d;
            wireSeal = "";
            wireTerminal = "";
            terminals = new List<string>();
            subMaterials = new List<string>();
            wireNames = new List<string>();
        }

        public int No { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// Delta 디자인의 조인트와 매칭결선된 cable의 정보
        /// </summary>
        public string jointMain {get;set;}

        /// <summary>
        /// 연결되어 있는 케이블의 개수
        /// </summary>
        public int wireCnt {get;set;}

        /// <summary>
        /// 연결되어 있는 Segment들의 CSA 총합
        /// </summary>
        public double sumOfCSA {get;set;}
        public double wireOutsideDia { get; set; }

        //접속한 Connector 정보
        public string ConnectorLibID { get; set; }
        public string ConnPartNo { get; set; }

        public string ConnLoc { get; set; }

        //ESUB인 경우, 연결된 셀의 인덱스 정보
        public string CavityNo { get; set; }

        /// <summary>
        /// Cavity의 구분 정보. 하이브리드 커넥터인 경우 분리접점으로 구성된 커넥터를 
        /// 하나의 커넥터로 구분하기 위해
        /// </summary>
        public string CavityPlate { get; set; }

        /// <summary>
        /// 결선된 wire의 스트립 길이
        /// </summary>
        public double wireStrip { get; set; }

        /// <summary>
        /// 결선된 wire의 Seal 
        /// </summary>
        public string wireSeal {get;set;}
        public string wireTerminal { get; set; }
        public List<string> terminals { get; set; }
        public List<string> subMaterials { get; set; }


        /// <summary>
        /// FOR CONTACT LIST
        /// </summary>
        public List<string> wireNames { get; set; }

    }

    /// <summary>
    /// Row and column range of a connector map. StRow starts at 999 and EdRow at 0, so a first
    /// min/max update sets both; until then StRow &gt; EdRow means an empty range.
    /// </summary>
    public class ConMap
    {
        public ConMap()
        {
            Col = 0;
            StRow = 999;
            EdRow = 0;
            FromLeft = true;
            
        }
        public int Col { get; set; }
        public int StRow { get; set; }
        public int EdRow { get; set; }
        public bool FromLeft { get; set; }
    }
}
