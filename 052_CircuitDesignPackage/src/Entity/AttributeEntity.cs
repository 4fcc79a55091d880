/*
 * Holds one attribute as string fields (Id, Value, Qty) plus an AttributeType tag, and offers
 * static helpers that check and default values per type. Copy builds a new instance from the same
 * four fields, and EntityPack's copy constructor calls it to clone its attribute dictionary.
 * IsProperValue and DefaultValue both switch on AttributeType. Decimal, Integer and Bool get real
 * handling, and every other type is treated as free text.
 */
using System;

namespace CircuitDesignPackage.Entity
{
    /// <summary>
    /// 전기적/환경적/비전기적 속성을 표현하는 클래스
    /// </summary>
    public class AttributeEntity
    {
        /// <summary>
        /// Chains to the typed constructor with an empty value and the String type, so Id and Qty
        /// also start empty.
        /// </summary>
        public AttributeEntity() : this(string.Empty, AttributeType.String) { }
        public AttributeEntity(string val, AttributeType type)
        {
            Id = string.Empty;
            Value = val;
            Qty = string.Empty;
            Type = type;
        }

        public AttributeEntity(string id, string val, string qty, AttributeType type)
        {
            Id = id;
            Value = val;
            Qty = qty;
            Type = type;
        }

        /// <summary>
        /// All four fields are strings or an enum, so the new instance shares no mutable state with
        /// this one.
        /// </summary>
        public AttributeEntity Copy()
        {
            return new AttributeEntity(Id, Value, Qty, Type);
        }


        //for MFG
        /// <summary>
        /// table column index의 key단위
        /// </summary>
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// 실제 속성값
        /// </summary>
        public string Value
        {
            get;
            set;
        }

        /// <summary>
        /// 수치, ‘in’, ‘ea’ 등등
        /// </summary>
        public string Qty
        {
            get;
            set;
        }

        /// <summary>
        /// AttributeType
        /// </summary>
        public AttributeType Type
        {
            get;
            set;
        }



        // for component

        /// <summary>
        /// 속성을 edit box에 입력했을 때 속성타입에 맞는 값인지 판단해주는 유틸
        /// </summary>
        public static bool IsProperValue(AttributeType at, string val)
        {
            //false면 type에 맞지 않는 값.
            bool bRet = true;

            // TryParse returns false for null or unparsable text. For example, "1.5" passes
            // Decimal but fails Integer, and Bool takes "True" or "false" in any letter case but
            // not "1". Any other type, including String, accepts every value, null included.
            switch (at)
            {
                case AttributeType.Decimal:
                    double dRet = 0.0;
                    bRet = double.TryParse(val, out dRet);
                    break;
                case AttributeType.Integer:
                    int iRet = 0;
                    bRet = int.TryParse(val, out iRet);
                    break;
                case AttributeType.Bool:
                    bool bBoolRet = false;
                    bRet = bool.TryParse(val, out bBoolRet);
                    break;
                default:
                    //string은 항상 유효
                    break;
            }

            return bRet;
        }

        /// <summary>
        /// Each default passes IsProperValue for its own type: "0" parses as both double and int,
        /// "true" parses as bool, and the empty string falls to the always-valid default branch.
        /// </summary>
        public static string DefaultValue(AttributeType at)
        {
            switch (at)
            {
                case AttributeType.Decimal:
                    return "0";
                case AttributeType.Integer:
                    return "0";
                case AttributeType.Bool:
                    return "true";
                default:
                    return string.Empty;
            }
        }
    }
}
