using MsgPack.Serialization;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;

namespace CircuitDesignPackage.Data
{
    public class AuthCol
    {
        /// <summary>
        /// 프로젝트 변경 권한
        /// </summary>
        public const string EditProject = "Edit Project";
        /// <summary>
        /// 도면 변경 권한
        /// </summary>
        public const string EditDrawing = "Edit Drawing";
        /// <summary>
        /// 논리회로 보고서 출력 권한
        /// </summary>
        public const string LogicReport = "Logic Report";
        /// <summary>
        /// 자재 보고서 출력 권한
        /// </summary>
        public const string MfgReport = "MFG Report";
        /// <summary>
        /// Data Library 변경 권한
        /// </summary>
        public const string EditDataLibrary = "Edit Data Library";
        /// <summary>
        /// Symbol Library 변경 권한
        /// </summary>
        public const string EditSymbolLibrary = "Edit Symbol Library";
    }
}
