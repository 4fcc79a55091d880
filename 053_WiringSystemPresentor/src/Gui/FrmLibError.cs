/*
 * Shows error lists in a three-column list view and closes when its button is clicked. Either fill
 * method can be called after construction, and both append rows without clearing, so repeated
 * calls add to the rows already shown.
 */
using System.Linq;
using System.Windows.Forms;
using WiringSystem.Presentor.Report.Data;

namespace WiringSystem.Presentor.Gui {
    public partial class FrmLibError : DevExpress.XtraEditors.XtraForm {
        public FrmLibError( ) {
            InitializeComponent( );
        }

        /// <summary>
        /// Static, so one value is shared by every instance of the form.
        /// </summary>
        public static bool _IsDbDataSetting;

        /// <summary>
        /// The dictionary keys are ignored; entries are grouped on Val, ErrMsg and LibType together
        /// and sorted by LibType, then Val. Each group gives one row. For example, three entries
        /// with Val "A" and the same message and type become the single row "A (3)". A null or
        /// empty Val is shown as "-".
        /// </summary>
        public void SetLibErrInfoInListView( System.Collections.Generic.Dictionary<System.String, LibErrInfo> libErrMap ) {
            var items = from entryVal in libErrMap.Values.ToList( )
                        group entryVal by new { entryVal.Val, entryVal.ErrMsg, entryVal.LibType } into grpVal
                        orderby grpVal.Key.LibType, grpVal.Key.Val
                        select new { grpVal, Count = grpVal.Count( ) };
            foreach ( var itemVal in items ) {
                var key = itemVal.grpVal.Key;
                var value = string.IsNullOrEmpty( key.Val ) ? "-" : key.Val;
                if ( itemVal.Count > 1 ) {
                    value += string.Format( " ({0})"
                        , itemVal.Count );
                }

                _LvError.Items.Add( new ListViewItem( new[]
                    {
                        value
                        , key.ErrMsg
                        , key.LibType.ToString( )
                    } ) );
            }
        }

        /// <summary>
        /// Gives one row per entry, with the key as the value, the value as the message and an
        /// empty third column, in dictionary enumeration order, with no grouping.
        /// </summary>
        public void SetMattypeErrInfoInListView( System.Collections.Generic.Dictionary<System.String, System.String> libErrMap ) {
            foreach ( var libErrMapVal in libErrMap )
                _LvError.Items.Add( new ListViewItem( new[]
                    {
                        libErrMapVal.Key
                        , libErrMapVal.Value
                        , string.Empty
                    } ) );
        }

        private void _Btn_Ok_Click( object sender, System.EventArgs e ) {
            // Setting DialogResult closes the form when it is shown modally.
            DialogResult = System.Windows.Forms.DialogResult.Yes;
        }
    }
}
