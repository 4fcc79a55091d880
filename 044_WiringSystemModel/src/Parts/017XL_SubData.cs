using System;
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Model.Parts
{
    /// <summary>
    /// XL 손실률 관련
    /// </summary>
    public class XL_SubData : IEntity
    {
        /// <summary>
        /// sub 01nrm-01 Circuit 정보 Type
        /// </summary>
        public XL_SubData()
        {
            // The Id is a fresh ObjectId string. values starts as an empty list that is filled row
            // by row.
            Id = ObjectId.GenerateNewId().ToString();
            values = new List<XL_Sub>();
        }
        /// <summary>
        /// 생성 된 ObjectId 값
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// Data 값
        /// </summary>
        public List<XL_Sub> values { get; set; }
    }
    /// <summary>
    /// values
    /// </summary>
    public class XL_Sub
    {
        /// <summary>
        /// value값
        /// </summary>
        public XL_Sub()
        {
            // All three columns start empty, so partial rows serialize with empty strings rather
            // than nulls.
            p_no = "";
            Conn = "";
            Circuit = "";
        }
        /// <summary>
        /// value값
        /// </summary>
        public string p_no { get; set; }
        /// <summary>
        /// value값
        /// </summary>
        public string Conn { get; set; }
        /// <summary>
        /// value값
        /// </summary>
        public string Circuit { get; set; }
    }
}
