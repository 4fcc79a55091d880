/*
 * Exception for a design already in use. ShowCustomExceptionMessage shows the message followed by
 * a fixed Korean suffix in a DevExpress message box.
 */
using System;
using DevExpress.XtraEditors;

namespace WiringSystem.Presentor.EtcTool
{
    public class AlreadyUsedDesignException : Exception
    {
        public AlreadyUsedDesignException(string message) : base(message)
        {
        }

        public void ShowCustomExceptionMessage()
        {
            XtraMessageBox.Show(Message + "님이 사용중입니다.");
        }
    }
}
