/*
 * Names zero-based spreadsheet column positions as int constants. The common, connector and
 * terminal entries form one continuous run from 0 to 35, while the wire entries start again at 0
 * and run to 4, so the class holds two separate numberings.
 */
using CircuitDesignPackage.Data;

namespace ProjectSystem.Util
{
    public class ExcelColumn
    {
        /* 공통사항 */
        public const int 파트넘버 = 0;
        public const int 파트이름 = 1;
        public const int 제조사 = 2;
        public const int 인터널넘버 = 3;
        public const int 설명 = 4;
        public const int 원가 = 5;
        public const int 타입 = 6;
        public const int 서브타입 = 7;
        /* 커넥터 */
        public const int 캐비티 = 8;
        /// <summary>
        /// The connector columns continue straight after the common block, from 8 up to 29.
        /// </summary>
        public const int 캐비티번호 = 9;
        public const int 방수유무 = 10;
        public const int 터미널1 = 11;
        public const int 터미널2 = 12;
        public const int 터미널3 = 13;
        public const int 터미널4 = 14;
        public const int 터미널5 = 15;
        public const int 터미널6 = 16;
        public const int 와이어실1 = 17;
        public const int 와이어실2 = 18;
        public const int 와이어실3 = 19;
        public const int 와이어실4 = 20;
        public const int 와이어실5 = 21;
        public const int 방수실 = 22;
        public const int 부가자재1 = 23;
        public const int 부가자재2 = 24;
        public const int 부가자재3 = 25;
        public const int 부가자재4 = 26;
        public const int 부가자재5 = 27;
        public const int 부가자재6 = 28;
        public const int 부가자재7 = 29;
        /* Terminal */
        public const int 스트립 = 30;
        /// <summary>
        /// The terminal columns follow the connector block, from 30 to 35.
        /// </summary>
        public const int 최소단면적 = 31;
        public const int 최대단면적 = 32;
        public const int 도금 = 33;
        public const int 최소외경길이 = 34;
        public const int 최대외경길이 = 35;
        /* Wire */
        public const int 재질 = 0;
        /// <summary>
        /// Because the wire group restarts at 0, 재질 and 단면적 have the same values as 파트넘버 and 파트이름,
        /// and the two groups cannot be told apart by value alone.
        /// </summary>
        public const int 단면적 = 1;
        public const int ColAWG = 2;
        public const int 색상 = 3;
        public const int 외경 = 4;
    }
}
