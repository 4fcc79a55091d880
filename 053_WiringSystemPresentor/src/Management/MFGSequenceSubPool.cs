using System.Collections.Generic;
using System.Linq;
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// MFGSubSequegeData g=iterator에서 WIRESEQ_NUM : value를 저장한다. 
    /// </summary>
    public class MFGSequenceSubPool : Entity
    {
        /// <summary>
        /// Each key is a circuit number, so only one wire sequence can be stored per circuit.
        /// </summary>
        public MFGSequenceSubPool()
        {
            WireIDs = new Dictionary<string, string>();
        }

        /// <summary>
        /// key -> cir_no, value -> wire_seq
        /// </summary>
        public Dictionary<string, string> WireIDs { get; set; }
    }

    /// <summary>
    /// MFGSubSequegeData g=iterator에서 JOINT_SEQ : value를 저장한다.
    /// </summary>
    public class MFGSequenceJntPool : Entity
    {
        /// <summary>
        /// Each key is a part, so only one sequence number can be stored per part.
        /// </summary>
        public MFGSequenceJntPool()
        {
            JointIDs = new Dictionary<string, string>();
        }

        /// <summary>
        /// key -> part, value -> seq_no
        /// </summary>
        public Dictionary<string, string> JointIDs { get; set; }
    }

    /// <summary>
    /// member variable : List<SeqSubRecord> = 저선차수 갯수와 동일 원소수 가진다.
    /// ex) 저선차수 = 23개, List<SeqSubRecord>의 원소수는 23개가 된다.
    ///     *Wires[23].cir_no			'회선번호
	///     *Wires[23].fjcd				'from 커넥터명
	///     *Wires[23].ftcnt			'from TB턴수
	///     *Wires[23].tjcd				'to 커넥터명
	///     *Wires[23].ttcnt			'to TB턴수
	///     *Wires[23].dim				'저선경
	///     *Wires[23].w_code			'재질
	///     *Wires[23].tw_core			'꼬임수
	///     *Wires[23].tw_length		'꼬임길이
	///     
	///	constructor : prjID = {project.customer}-{project.carName}-{project.projectName}-{rootSection.prefix}-{rootSection.name}
    /// </summary>
    public class MFGSequenceSubData : Entity
    {
        /// <summary>
        /// The id is generated when the object is built, so each new instance is saved as a new
        /// document unless Id is replaced.
        /// </summary>
        public MFGSequenceSubData()
        {
            Id = ObjectId.GenerateNewId().ToString();
            prjID = "";
            // The list should end up with one record per wire order; it starts empty.
            Wires = new List<SeqSubRecord>();
        }

        /// <summary>
        /// prj = {project.customer}-{project.carName}-{project.projectName}-{rootSection.prefix}-{rootSection.name}
        /// </summary>
        public string prjID { get; set; }

        /// <summary>
        /// WiresRecord set은 저선차수의 갯수와 동일 원소수 가진다.
        /// </summary>
        public List<SeqSubRecord> Wires { get; set; }
    }

    /// <summary>
    /// member variable : Dictionary<int seq, List<SeqSubRecord> = 접속부품의 총갯수와 동일 key값과 원소수 가짐.
    /// ex) 접속부품 = 155개, Equivalent par = 10
    ///     각각의 접속품 물리적 장착순서 = 14개, 
    ///     그러면 Dictionary<int seq, List<SeqSubRecord>의 원소수는 2155개가 된다.
    ///     * Wires[14].cir_no			'회선번호
	///     * Wires[14].fjcd			'from 커넥터명
	///     * Wires[14].ftcls			'from TCLS
	///     * Wires[14].tjcd			'to 커넥터명
	///     * Wires[14].ttcls			'to TCLS
	///     * Wires[14].dim				'저선경 * Wires[cnt].dim = g.GetValueInt("DIM")
	///     * Wires[14].w_code			'재질   * Wires[cnt].w_code = g.GetValue("W_CODE")
    ///     
    /// prjID = {project.customer}-{project.carName}-{project.projectName}-{rootSection.prefix}-{rootSection.name}
    /// </summary>
    public class MFGSequenceJntData : Entity
    {
        /// <summary>
        /// Gets a fresh id at construction, the same way MFGSequenceSubData does.
        /// </summary>
        public MFGSequenceJntData()
        {
            Id = ObjectId.GenerateNewId().ToString();
            prjID = "";
            // The int key gives each part's position, and the list holds that part's records in
            // sequence order; the dictionary starts empty.
            Wires = new Dictionary<int, List<SeqSubRecord>>();
        }

        /// <summary>
        /// prj = {project.customer}-{project.carName}-{project.projectName}-{rootSection.prefix}-{rootSection.name}
        /// </summary>
        public string prjID { get; set; }

        /// <summary>
        /// key = 접속부품의 총 갯수, value = 각각의 부품 시퀀스 순서대로 SeqSubRecord
        /// </summary>
        public Dictionary<int, List<SeqSubRecord>> Wires { get; set; }
    }

    /// <summary>
    /// 저선의 이전 접속부품 관련된 물리학적 장착위치와 각종 속성을 가짐.
    /// 
    /// from TCLS로부터 TB턴수계산 = ftcnt : FROM.TCLS의 U좌표, TCT_LENGTH, START_STRIP
    /// to TCLS로부터 TB턴수계산  = ttcnt : TO.TCLS의 U좌표, TCT_LENGTH, START_STRIP 
    /// 
    /// * 고정식별자 = uniqueId : talrimex code + talrimex name
    /// </summary>
    public class SeqSubRecord
    {
        /// <summary>
        /// Strings start empty and numbers start at zero, so a record that was never filled in
        /// still serializes without nulls.
        /// </summary>
        public SeqSubRecord()
        {
            cir_no = "";
            dim = 0;
            fstrip = 0.0;
            tstrip = 0.0;
            fpc = "";
            ftml = "";
            ttml = "";
            tpc = "";
            fpc1 = "";
            fpc2 = "";
            fpc3 = "";
            tpc1 = "";
            tpc2 = "";
            tpc3 = "";
            f_adj = 0;
            t_adj = 0;
            mdim1 = 0;
            mdim2 = 0;
            mdim3 = 0;
            mdim4 = 0;
            w_code = "";
            cir_no1 = "";
            cir_no2 = "";
            cir_no3 = "";
            cir_no4 = "";
            cir_no5 = "";
            fjcd = "";		//'from 커넥터명				
            tjcd = "";		//'to 커넥터명				
            ftcnt = 0;		//'from TB턴수				
            ttcnt = 0;		//'to TB턴수				
            tw_core = 0;        //'꼬임수				
            tw_length = 0.0;    //'꼬임길이
            
            uniqueId = "";
        }

        /// <summary>
        /// 회선번호
        /// </summary>
        public string cir_no { get; set; }
        public int dim { get; set; }
        public double fstrip { get; set; }
        public double tstrip { get; set; }
        public string fpc { get; set; }
        public string ftml { get; set; }
        public string ttml { get; set; }
        public string tpc { get; set; }
        public string fpc1 { get; set; }
        public string fpc2 { get; set; }
        public string fpc3 { get; set; }
        public string tpc1 { get; set; }
        public string tpc2 { get; set; }
        public string tpc3 { get; set; }
        /// <summary>
        /// These adjustment values are integers, while the strip lengths above are doubles.
        /// </summary>
        public int f_adj { get; set; }
        public int t_adj { get; set; }
        public int mdim1 { get; set; }
        public int mdim2 { get; set; }
        public int mdim3 { get; set; }
        public int mdim4 { get; set; }
        public string w_code { get; set; }
        /// <summary>
        /// There are up to five extra circuit numbers; unused ones stay as empty strings.
        /// </summary>
        public string cir_no1 { get; set; }
        public string cir_no2 { get; set; }
        public string cir_no3 { get; set; }
        public string cir_no4 { get; set; }
        public string cir_no5 { get; set; }
        public string fjcd { get; set; }		//'from 커넥터명				
        public string tjcd { get; set; }		//'to 커넥터명				
        public int ftcnt { get; set; }		//'from TB턴수				
        public int ttcnt { get; set; }		//'to TB턴수				
        public int tw_core { get; set; }        //'꼬임수				
        public double tw_length { get; set; }    //'꼬임길이

        /// <summary>
        /// unique 식별자, Talrimex code + Talrimex name = uniqueId
        /// </summary>
        public string uniqueId { get; set; }

    }
}
