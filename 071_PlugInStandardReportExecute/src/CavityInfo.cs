using ZenbeNex.Kernel;
using Lemonade.Mathmatics;

namespace PlugInStandardReport.Execute
{
    /// <summary>
    /// Cavity 정보에 대한 Class입니다.
    /// </summary>
    public class CavityInfo
    { 
        /// <summary>
        /// Cavity No 입니다.
        /// </summary>
        private string _cavityNo;

        /// <summary>
        /// 원래의 FitBox입니다.
        /// </summary>
        private IRectangle2D _originFitBox;

        /// <summary>
        /// Move Vector 입니다.
        /// </summary>
        private Vector2D _moveVec;


        /// <summary>
        /// Cavity No 입니다.
        /// </summary>
        public string CavityNo
        {
            get { return _cavityNo; }
            set { _cavityNo = value; }
        }

        /// <summary>
        /// 원래의 FitBox입니다.
        /// </summary>
        public IRectangle2D OriginFitBox
        {
            get { return _originFitBox; }
            set { _originFitBox = value; }
        }

        /// <summary>
        /// Move Vector 입니다.
        /// </summary>
        public Vector2D MoveVec
        {
            get { return _moveVec; }
            set { _moveVec = value; }
        }

        public CavityInfo()
        {
            // MoveVec starts as a zero vector so it is never null. OriginFitBox and CavityNo stay
            // null until they are set.
            MoveVec = new Vector2D(0.0, 0.0);
        }

    }
}
