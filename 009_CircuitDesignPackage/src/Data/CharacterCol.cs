namespace CircuitDesignPackage.Data
{
    public class CharacterCol
    {
        /// <summary>
        /// 공백
        /// </summary>
        public const string strEmpty = " ";
        /// <summary>
        /// 쉼표
        /// </summary>
        public const string strComma = ",";
        /// <summary>
        /// 섭씨
        /// </summary>
        public const string Celsius = "°C";
        /// <summary>
        /// 또는
        /// </summary>
        public const string 또는 = "또는";
        /// <summary>
        /// 오른쪽 화살괄호
        /// </summary>
        public const string strRightTriangleBracket = ">";
        /// <summary>
        /// 슬러시
        /// </summary>
        public const string strSlush = "/";

        /// <summary>
        /// 한 칸 비우기
        /// </summary>
        public const char Empty = ' ';
        /// <summary>
        /// 쉼표
        /// </summary>
        public const char Comma = ',';
        /// <summary>
        /// 마침표
        /// </summary>
        public const char Period = '.';
        /// <summary>
        /// 슬래쉬
        /// </summary>
        public const char Slush = '/';
        /// <summary>
        /// 언더바
        /// </summary>
        public const char Underbar = '_';
        /// <summary>
        /// 하이픈
        /// </summary>
        public const char Hyphen = '-';
        /// <summary>
        /// 세미콜론
        /// </summary>
        public const char Semicolon = ';';
        /// <summary>
        /// 콜론
        /// </summary>
        public const char Colon = ':';
        /// <summary>
        /// 캐럿
        /// </summary>
        public const char Caret = '^';
        /// <summary>
        /// 골뱅이
        /// </summary>
        public const char Atsign = '@';
        /// <summary>
        /// 틸트
        /// </summary>
        public const char Swungdash = '~';
        /// <summary>
        /// 왼쪽 소괄호
        /// </summary>
        public const char LeftRoundbracket = '(';
        /// <summary>
        /// 오른쪽 소괄호
        /// </summary>
        public const char RightRoundbracket = ')';
        /// <summary>
        /// 왼쪽 중괄호
        /// </summary>
        public const char LeftBrace = '{';
        /// <summary>
        /// 오른쪽 중괄호
        /// </summary>
        public const char RightBrace = '}';
        /// <summary>
        /// 왼쪽 대괄호
        /// </summary>
        public const char LeftSquarebracket = '[';
        /// <summary>
        /// 오른쪽 대괄호
        /// </summary>
        public const char RightSquarebracket = ']';
        /// <summary>
        /// 왼쪽 화살괄호
        /// </summary>
        public const char LeftTriangleBracket = '<';
        /// <summary>
        /// 오른쪽 화살괄호
        /// </summary>
        public const char RightTriangleBracket = '>';
        /// <summary>
        /// 더하기
        /// </summary>
        public const char Plus = '+';
        /// <summary>
        /// 곱하기
        /// </summary>
        public const char Multiplication = '*';
        /// <summary>
        /// Not
        /// </summary>
        public const char Not = '^';
    }
}
