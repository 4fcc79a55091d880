/*
 * Describes one wire: its name, size, colour and material, and both of its ends by connector, pin,
 * plating, parent and joint. The parameterless constructor fills strings with empty values and
 * numbers with zero under a new ObjectId. The copy constructor carries every property over but
 * gives the copy its own new Id. GetPlatingMaterial picks one end's plating by matching a
 * connector id.
 */
using System;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using Newtonsoft.Json;
using MongoDB.Bson;
using MongoRepository;
// using WiringSystem.Presentor.Conversion; (no file declares this namespace)
// using WiringSystem.Presentor.Graph; (no file declares this namespace)
// using Lemonade.CollectionHelper.Graph; (no file declares this namespace)

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// OptIn makes Json.NET skip any member without [JsonProperty], including members inherited
    /// from Entity unless they carry their own attribute.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class WireList : Entity
    {
        public WireList()
        {
            Id = ObjectId.GenerateNewId().ToString();
            SectionItem = "";
            Sub = false;
            WireName = "";
            CrossSectionAreaVal = 0;
            Color = "";
            Material = "";
            MAT = "";
            HC = "";
            PairId = "";
            FerriteCore = "";

            FromConnectorId = "";
            FromPinId = "";
            FromPinPlatingType = "";
            FromParentId = "";
            FromJointId = "";
            FromJointType = "";
            FromConn_Manufacturer_ID = "";

            ToConnectorId = "";
            ToPinId = "";
            ToPinPlatingType = "";
            ToParentId = "";
            ToJointId = "";
            ToJointType = "";
            ToConn_Manufacturer_ID = "";

            OptionExpression = "";
            Wiretype = "";
            OutsideDiaMeter = 0;
            AdditionLength = 0;
            JointCrossSectionArea = 0;
            // Numeric fields start at zero and every string starts empty, so no property is null
            // on a new wire.
            InternalNumber = "";
        }

        /// <summary>
        /// 전선의 카피 생성자
        /// </summary>
        /// <param name="w"></param>
        public WireList(WireList w)
        {
            // A new Id is generated rather than copied, so the copy is stored as a separate wire.
            // Every other property is a string, bool or double, so this is a full copy.
            Id = ObjectId.GenerateNewId().ToString();   
            SectionItem = w.SectionItem;
            Sub = w.Sub;
            WireName = w.WireName;
            MAT = w.MAT;
            CrossSectionAreaVal = w.CrossSectionAreaVal;
            Color = w.Color;
            Material = w.Material;
            HC = w.HC;
            PairId = w.PairId;
            FerriteCore = w.FerriteCore;
            FromConnectorId = w.FromConnectorId;
            FromPinId = w.FromPinId;
            FromPinPlatingType = w.FromPinPlatingType;
            FromParentId = w.FromParentId;
            FromJointId = w.FromJointId;
            FromJointType = w.FromJointType;
            FromConn_Manufacturer_ID = w.FromConn_Manufacturer_ID;
            ToConnectorId = w.ToConnectorId;
            ToPinId = w.ToPinId;
            ToPinPlatingType = w.ToPinPlatingType;
            ToParentId = w.ToParentId;
            ToJointId = w.ToJointId;
            ToJointType = w.ToJointType;
            ToConn_Manufacturer_ID = w.ToConn_Manufacturer_ID;
            OptionExpression = w.OptionExpression;
            Wiretype = w.Wiretype;
            OutsideDiaMeter = w.OutsideDiaMeter;
            AdditionLength = w.AdditionLength;
            JointCrossSectionArea = w.JointCrossSectionArea;
            InternalNumber = w.InternalNumber;
        }

        #region Properties
        [JsonProperty]
        public string SectionItem { get; set; }
        [JsonProperty]
        public bool Sub { get; set; }
        [JsonProperty]
        public string WireName { get; set; }
        [JsonProperty]
        public double CrossSectionAreaVal { get; set; }
        [JsonProperty]
        public string Color { get; set; }
        [JsonProperty]
        public string Material { get; set; }
        [JsonProperty]
        public string MAT { get; set; }
        [JsonProperty]
        public string HC { get; set; }
        [JsonProperty]
        public string PairId { get; set; }
        [JsonProperty]
        public string FerriteCore { get; set; }
      
        [JsonProperty]
        public string FromConnectorId { get; set; }
        [JsonProperty]
        public string FromPinId { get; set; }
        [JsonProperty]
        public string FromPinPlatingType { get; set; }
        [JsonProperty]
        public string FromParentId { get; set; }
        [JsonProperty]
        public string FromJointId { get; set; }
        [JsonProperty]
        public string FromJointType { get; set; }

        [JsonProperty]
        public string ToConnectorId { get; set; }
        [JsonProperty]
        public string ToPinId { get; set; }
        [JsonProperty]
        public string ToPinPlatingType { get; set; }
        [JsonProperty]
        public string ToParentId { get; set; }
        [JsonProperty]
        public string ToJointId { get; set; }
        [JsonProperty]
        public string ToJointType { get; set; }

        [JsonProperty]
        public string OptionExpression { get; set; }
        [JsonProperty]
        public string Wiretype { get; set; }

        [JsonProperty]
        public string FromConn_Manufacturer_ID { get; set; }
        [JsonProperty]
        public string ToConn_Manufacturer_ID { get; set; }

        [JsonProperty]
        public double OutsideDiaMeter { get; set; }
        [JsonProperty]
        public double AdditionLength { get; set; }
        [JsonProperty]
        public double JointCrossSectionArea { get; set; }

        [JsonProperty]
        public string InternalNumber { get; set; }
        #endregion


        /// <summary>
        /// Returns FromPinPlatingType when connectorLocation equals FromConnectorId, and
        /// ToPinPlatingType otherwise, even when neither end matches. For example, with ends C1 and
        /// C2, asking for C1 gives the From plating, while asking for C2 or C3 gives the To
        /// plating.
        /// </summary>
        public string GetPlatingMaterial(string connectorLocation )
        {
            // string.Equals compares ordinally and case-sensitively, so c1 does not match C1. A
            // null FromConnectorId throws NullReferenceException here, while a null argument just
            // fails the match.
            if(FromConnectorId.Equals(connectorLocation))
                return FromPinPlatingType;
            else
                return ToPinPlatingType;
        }
    }
}
