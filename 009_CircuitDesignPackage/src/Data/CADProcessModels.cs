/*
 * Holds plain data about a connector and its cavities. ConnectorInfo bundles a connector's name,
 * figure, schematic connector and node attachment with a map from string keys to lists of
 * CavityInfo. CavityInfo carries an id, a figure, pin and wire names, a wire spec and a
 * WirePositionType. The constructors only set string fields to empty and create the cavity map.
 */
using System;
using System.Collections.Generic;
using MongoRepository;
using ZenbeNex;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Data;
using System.Runtime.CompilerServices;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Entity.MFG;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    /// 커넥터 정보 클래스
    /// </summary>
    public class ConnectorInfo
    {
        private String name;
        private IFigure connFig;
        private SchmConn connSchm;
        private WhpaNodeAttachment connEnt;
        /// <summary>
        /// Each key can hold several CavityInfo entries.
        /// </summary>
        private Dictionary<String, List<CavityInfo>> cavityMap;

        /// <summary>
        /// 커넥터 이름
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// 커넥터 도형
        /// </summary>
        public IFigure ConnFig
        {
            get { return connFig; }
            set { connFig = value; }
        }

        /// <summary>
        /// 커넥터 회로
        /// </summary>
        public SchmConn ConnSchm
        {
            get { return connSchm; }
            set { connSchm = value; }
        }

        /// <summary>
        /// 커넥터 속성
        /// </summary>
        public WhpaNodeAttachment ConnEnt
        {
            get { return connEnt; }
            set { connEnt = value; }
        }

        /// <summary>
        /// 커넥터 캐비티 정보
        /// </summary>
        public Dictionary<string, List<CavityInfo>> CavityMap
        {
            get { return cavityMap; }
            set { cavityMap = value; }
        }

        public ConnectorInfo()
        {
            Name = string.Empty;
            // The map is created up front so callers can add entries directly, while ConnFig,
            // ConnSchm and ConnEnt stay null until assigned.
            CavityMap = new Dictionary<string, List<CavityInfo>>();
        }
    }//class ConnectorInfo

    /// <summary>
    /// 캐비티 정보 클래스
    /// </summary>
    public class CavityInfo
    {
        private string id;
        private IFigure cavityFig;
        private string pin;
        private string wire;
        private string wireSpec;
        private WirePositionType wireType;

        /// <summary>
        /// 캐비티 고유식별자
        /// </summary>
        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        /// <summary>
        /// 캐비티 도형
        /// </summary>
        public IFigure CavityFig
        {
            get { return cavityFig; }
            set { cavityFig = value; }
        }

        /// <summary>
        /// 핀 이름
        /// </summary>
        public String Pin
        {
            get { return pin; }
            set { pin = value; }
        }

        /// <summary>
        /// 전선 이름
        /// </summary>
        public String Wire
        {
            get { return wire; }
            set { wire = value; }
        }

        /// <summary>
        /// 전선 규격
        /// </summary>
        public String WireSpec
        {
            get { return wireSpec; }
            set { wireSpec = value; }
        }

        /// <summary>
        /// 전선형상타입
        /// </summary>
        public WirePositionType WireType
        {
            get { return wireType; }
            set { wireType = value; }
        }

        public CavityInfo()
        {
            // CavityFig stays null and WireType keeps its enum's zero value until set.
            Id = string.Empty;
            Pin = string.Empty;
            Wire = string.Empty;
            WireSpec = string.Empty;
        }
    }//class CavityInfo

} // end namespace
