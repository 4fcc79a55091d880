/*
 * Carries one wire's row of report values as a flat set of auto-properties, with no logic or
 * validation. String properties start as null, and int and double properties start at zero until a
 * caller assigns them. Because of this, a zero cannot be told apart from a value that was never
 * set.
 */
namespace CircuitDesignPackage.Report
{
	public class WireSublistRecord
	{
		public string wireName { get; set; }

		public string material { get; set; }

		public double csa { get; set; }

		public string color { get; set; }

		public int dim { get; set; }

		public int a_dim { get; set; }

		public int dim_p { get; set; }

		public int f_adj { get; set; }

		public int t_adj { get; set; }

		public double fstrip { get; set; }

		public double tstrip { get; set; }

		public string ftml { get; set; }

		/// <summary>
		/// ftml2 and ftml3 extend ftml as separately numbered properties rather than a collection,
		/// so the type itself fixes how many of these values a record can hold.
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

		public string f_conn { get; set; }

		public string f_loc { get; set; }

		public string f_h_no { get; set; }
		public string t_conn { get; set; }

		public string t_loc { get; set; }

		public string t_h_no { get; set; }

		/// <summary>
		/// j_sym1 to j_sym7 are seven fixed slots. Like the other numbered groups, such as fpc,
		/// tpc, mdim and m, the class declaration fixes how many there are.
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

		public int sl { get; set; }

		public int tl { get; set; }

		public int m1 { get; set; }

		public int m2 { get; set; }

		public int m3 { get; set; }

		public int m4 { get; set; }

		public int sr { get; set; }

		public int tr { get; set; }

		public string lnk_ind { get; set; }
	}
}
