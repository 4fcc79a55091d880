namespace WiringSystem.Presentor
{
    using System;
    using Npgsql;

    // using Lemonade.Main; (no file declares this namespace)
    // using Lemonade.Utilities.Database; (no file declares this namespace)
    using System.Windows.Forms;
    //210401 : string => System.Stirng로 캐스팅 (Visual Basic as3에 기본 값으로 설정되어 있어 안됨 )
    using String = System.String;
    //210412 : Sorting 대용량 수정 추가
    using System.Linq.Expressions;
    // using WiringSystem.Model.Bom.Joint; (no file declares this namespace)
    using WiringSystem.Presentor.Bom;

    #region PCM3 추가 코드
    // using WiringSystem.Presentor.Management.UdpMgr; (no file declares this namespace)
    // using Lemonade.AWG.Converter; (no file declares this namespace)
    // using Lemonade.M4_WiringSystem; (no file declares this namespace)

    #endregion

    /// <summary>
    /// Sort direction for sheets.
    /// </summary>
    public enum SheetOrder
    {
        Ascending,
        Descending
    }
}
