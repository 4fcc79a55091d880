using MongoRepository;
using MongoDB.Bson;

namespace WiringSystem.Presentor.Management
{
    /// <summary>
    /// 조립
    /// </summary>
    public class Equipment_Info : Entity
    {
        /// <summary>
        /// The id is generated at construction, and Size starts as a non-null eSize with every
        /// dimension at zero.
        /// </summary>
        public Equipment_Info()
        {
            Id = ObjectId.GenerateNewId().ToString();
            IDNO = "";
            ProcID = "";
            Category = "";
            ProcName = "";
            EquipName = "";
            Price = 0.0;
            Size = new eSize();
            Space = 0.0;
        }

        public string IDNO { get; set; }

        /// <summary>
        /// 종류 : {조립, 압착, 검사}
        /// </summary>
        public string Category { get; set; }
        public string ProcName { get; set; }
        public string ProcID { get; set; }
        public string EquipName { get; set; }
        /// <summary>
        /// 단위 : (단위) * 10000 원
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 단위 : (단위) mm
        /// </summary>
        public eSize Size { get; set; }
        /// <summary>
        /// 단위 : ㎡
        /// </summary>
        public double Space { get; set; }
    }

    /// <summary>
    /// 압착
    /// </summary>
    public class Equipment_Info_Crimp : Entity
    {
        /// <summary>
        /// Same layout as Equipment_Info, but kept as its own class, so a change to one does not
        /// reach the other.
        /// </summary>
        public Equipment_Info_Crimp()
        {
            Id = ObjectId.GenerateNewId().ToString();
            IDNO = "";
            ProcID = "";
            Category = "";
            ProcName = "";
            EquipName = "";
            Price = 0.0;
            Size = new eSize();
            Space = 0.0;
        }

        public string IDNO { get; set; }

        /// <summary>
        /// 종류 : {조립, 압착, 검사}
        /// </summary>
        public string Category { get; set; }
        public string ProcName { get; set; }
        public string ProcID { get; set; }
        public string EquipName { get; set; }
        /// <summary>
        /// 단위 : (단위) * 10000 원
        /// </summary>
        public double Price { get; set; }
        /// <summary>
        /// 단위 : (단위) mm
        /// </summary>
        public eSize Size { get; set; }
        /// <summary>
        /// 단위 : ㎡
        /// </summary>
        public double Space { get; set; }
    }

    /// <summary>
    /// 가로 * 세로 * 높이 = 체적(체적기준 장비비 계산)
    /// </summary>
    public class eSize
    {
        /// <summary>
        /// Volume is Horizontal × Vertical × Height, so any dimension left at 0 gives a volume of
        /// 0. For example, 1000 × 500 × 0 mm gives 0.
        /// </summary>
        public eSize()
        {
            Vertical = 0.0;
            Horizontal = 0.0;
            Height = 0.0;
        }

        public double Vertical { get; set; }
        public double Horizontal { get; set; }
        public double Height { get; set; }
    }
}
