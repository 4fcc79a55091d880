/*
 * Korean header texts for library part columns; each value is the full label, spaces and
 * punctuation included.
 */
using System;

namespace CircuitDesignPackage.Data
{
    public class LibraryColumnCol
    {
        /// <summary>
        /// 무게
        /// </summary>
        public const string Weight = "무게";
        public const string Specification = "규격서";
        public const string Photograph = "사진";
        public const string DigiKeyPartnumber = "Digi-Key 부품 번호";
        public const string ManufacturerPartnumber = "제조업체 부품 번호";
        public const string Manufacturer = "제조업체";
        public const string Description = "제품 요약";
        /// <summary>
        /// The value carries the currency in parentheses, so only the whole text "단가 (KRW)" matches
        /// it.
        /// </summary>
        public const string Cost = "단가 (KRW)";
        public const string Obsolete = "부품 현황";
        /// <summary>
        /// Numbered constants such as CurrentRating1 and CurrentRating2, RatedVoltage1 to 3, Color1
        /// to 3 and Cavity1 and 2 are different header texts grouped under one property name; each
        /// has its own value, so checking one variant does not match the others.
        /// </summary>
        public const string CurrentRating1 = "전류 정격(A)";
        public const string CurrentRating2 = "전류";
        public const string RatedVoltage1 = "전압 정격";
        public const string RatedVoltage2 = "전압 - 정격";
        public const string RatedVoltage3 = "전압";
        public const string Length = "길이";
        public const string Temperature = "작동 온도";
        public const string Color1 = "색상";
        public const string Color2 = "하우징 색상";
        public const string Cavity1 = "접점 개수";
        public const string Cavity2 = "핀 개수";
        public const string Width = "폭";
        public const string Depth = "깊이";
        public const string Awg = "전선 게이지";
        public const string Color3 = "재킷 색상";
        public const string Diameter = "재킷(절연) 지름";
    }
}
