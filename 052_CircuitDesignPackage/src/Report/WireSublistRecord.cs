using System.Linq;
using Lemonade.Mathmatics;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Connectivity;
// using Lemonade.CollectionHelper; (no file declares this namespace)


namespace CircuitDesignPackage.Report
{
    /// <summary>
    /// SUBLIST wire processing record
    /// </summary>
    public class WireSublistRecord
    {
        /// <summary>
        /// Wire name
        /// </summary>
        public string wireName { get; set; } //wire_NUM

        /// <summary>
        /// material/ csa /color / dim
        /// </summary>
        public string material { get; set; } //mat_WIRE
        /// <summary>
        /// csa, color and dim belong to the material group above; csa is a double while dim is an
        /// int.
        /// </summary>
        public double csa { get; set; }
        public string color { get; set; }
        public int dim { get; set; }

        /// <summary>
        /// core dimension
        /// </summary>
        public int a_dim { get; set; }

        /// <summary>
        /// dim. of the tightly stranded conductor of a multipled conductor
        /// </summary>
        public int dim_p { get; set; }

        /// <summary>
        /// from/ to adjustment (DESIGNER의 GUI라면 as is 정보가 잡혀있을 모두 설계도 가능하나, 그렇지 않은 경우 from/ to 로 나누어 reverse 연결을
        /// tab 정보에 반영할 수 없기 때문에... 따라서 from은 현재를 채우고, to는 0을 default로 설정.
        /// (from 1층, to 2층 이라면 from 0, to 1)
        /// </summary>
        public int f_adj { get; set; }
        /// <summary>
        /// By the rule above, a wire running from layer 1 to layer 2 is stored as f_adj 0 and t_adj
        /// 1.
        /// </summary>
        public int t_adj { get; set; }

        /// <summary>
        /// from/ to striping length
        /// </summary>
        public double fstrip { get; set; }
        public double tstrip { get; set; }

        /// <summary>
        /// from/ to terminal number & its related information
        /// </summary>
        public string ftml { get; set; }
        /// <summary>
        /// The numbered ftml/fpc fields repeat the from-side terminal data and ttml/tpc the to
        /// side, up to five slots.
        /// </summary>
        public string ftml2 { get; set; }
        public string ftml3 { get; set; }
        public string fpc { get; set; }
        public string fpc2 { get; set; }
        public string fpc3 { get; set; }
        public string fpc4 { get; set; }
        public string fpc5 { get; set; }
        public string ttml { get; set; }
        public string ttml2 { get; set; }
        public string ttml3 { get; set; }
        public string tpc { get; set; }
        public string tpc2 { get; set; }
        public string tpc3 { get; set; }
        public string tpc4 { get; set; }
        public string tpc5 { get; set; }

        /// <summary>
        /// 연결1 정보
        /// , end res. hole # / plug color
        /// </summary>
        public string f_conn { get; set; }
        public string f_loc { get; set; }
        public string f_h_no { get; set; }
        public string t_conn { get; set; }
        public string t_loc { get; set; }
        public string t_h_no { get; set; }
        /// <summary>
        /// The numbered j_sym and mdim fields are fixed-width slots rather than lists, so a wire
        /// has at most seven j_sym and four mdim values.
        /// </summary>
        public string j_sym1 { get; set; }
        public string j_sym2 { get; set; }
        public string j_sym3 { get; set; }
        public string j_sym4 { get; set; }
        public string j_sym5 { get; set; }
        public string j_sym6 { get; set; }
        public string j_sym7 { get; set; }
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
        public string w_internalNumber { get; set; }
        public string pair { get; set; }
        public string HV_pair { get; set; }

        /// <summary>
        /// 경로정보 service loop , tray loop.. 그외 user defined manhours, 
        /// 케이블 physical information, 
        ///FOR S/M ROUTING INFO
                /// <, SM_ROUT
                /// ATTR_DEF_SM_ROUT
                /// dim
                /// ext 
                /// A1
                /// B1
                /// C1
                /// A2
                /// B2
                /// C2
                /// A3
                /// B3
                /// C3  * S/M 전용 라우팅이 존재하지 않음. 프로그램으로 생성해 낼 수 있다.
        /// </summary>
        public int sl { get; set; }
        /// <summary>
        /// The route and loop values sl through tr are whole numbers.
        /// </summary>
        public int tl { get; set; }
        public int m1 { get; set; }
        public int m2 { get; set; }
        public int m3 { get; set; }
        public int m4 { get; set; }
        public int sr { get; set; }
        public int tr { get; set; }

        /// <summary>
        /// joint linked indicator
        /// /*main wire of joint*/
        /// </summary>
        public string lnk_ind { get; set; }

        /// <summary>
        /// No defaults are set, so string fields start null and numbers zero, unlike the other
        /// report models.
        /// </summary>
        public WireSublistRecord()
        {
        }

    }
}
