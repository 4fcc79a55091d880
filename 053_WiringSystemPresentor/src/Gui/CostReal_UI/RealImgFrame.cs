/*
 * Defines two plain data holders with no behaviour of their own: ChartRecordMat pairs a string
 * item and description with two double amounts, while RealMaterialReport holds eleven string
 * properties. Neither class refers to the other, and neither validates or computes anything, so
 * any values such as 차액 must be filled in by the code that uses them.
 */
using System.ComponentModel;
using System.Windows.Forms;


namespace WiringSystem.Presentor.Gui.CostReal_UI
{
    /// <summary>
    /// Each public property reads and writes its own private field directly, with no checks.
    /// </summary>
    public class ChartRecordMat
    {
        private string _item;

        private double _인정재료비;

        private double _구매재료비;

        private string _description;

        /// <summary>
        /// Arguments are stored unchanged, so null strings and negative or NaN amounts are accepted
        /// as given.
        /// </summary>
        public ChartRecordMat(string item, double 인정재료비, double 구매재료비, string description)
        {
            _item = item;
            _인정재료비 = 인정재료비;
            _구매재료비 = 구매재료비;
            _description = description;
        }

        public string ITEM
        {
            get
            {
                return _item;
            }
            set
            {
                _item = value;
            }
        }

        public double 인정재료비
        {
            get
            {
                return _인정재료비;
            }
            set
            {
                _인정재료비 = value;
            }
        }

        public double 구매재료비
        {
            get
            {
                return _구매재료비;
            }
            set
            {
                _구매재료비 = value;
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }



    }


    /// <summary>
    /// Every value is kept as a string, including the amount-named properties, so callers must
    /// format numbers before storing them and parse them after reading.
    /// </summary>
    public class RealMaterialReport
    {
        /// <summary>
        /// All eleven properties start as empty strings, so a new report never returns null.
        /// </summary>
        public RealMaterialReport()
        {
            순 = "";

            ITEM = "";

            PNO = "";

            PNAME = "";

            견적가 = "";

            인정재료비 = "";

            인정재료비율 = "";

            구매재료비 = "";

            구매재료비율 = "";
            차액 = "";
            비고 = "";
        }
        public string 순
        {
            get;
            set;
        }

        public string ITEM
        {
            get;
            set;
        }

        public string PNO
        {
            get;
            set;
        }
        public string PNAME
        {
            get;
            set;
        }
        public string 견적가
        {
            get;
            set;
        }

        public string 인정재료비
        {
            get;
            set;
        }
        public string 인정재료비율
        {
            get;
            set;
        }
        public string 구매재료비
        {
            get;
            set;
        }
        public string 구매재료비율
        {
            get;
            set;
        }

        public string 차액
        {
            get;
            set;
        }
        public string 비고
        {
            get;
            set;
        }

    }


}
