namespace CircuitDesignPresentor.Helper.MFG
{
    /// <summary>
    /// 列印表中 每個 row 內 單排資料結構
    /// </summary>
    public class TopologyItemData
    {
        /// <summary>
        /// Holds one row of the printed table: a label plus cost, length and weight figures. It is
        /// a plain container that computes nothing.
        /// </summary>
        private string _item;
        /// <summary>
        /// 項目名稱
        /// </summary>
        public string Item
        {
            get { return _item; }
            set { _item = value; }
        }


        /// <summary>
        /// Every numeric field starts at 0.0, so a figure the caller never sets prints as zero, not
        /// as blank.
        /// </summary>
        private double _cost = 0.0;

        /// <summary>
        /// 花費
        /// </summary>
        public double Cost
        {
            get { return _cost; }
            set { _cost = value; }
        }


        private double _bundleLen = 0.0;

        /// <summary>
        /// Bundle 段長度
        /// </summary>
        public double BundleLen
        {
            get { return _bundleLen; }
            set { _bundleLen = value; }
        }

        private double _conn_End = 0.0;

        /// <summary>
        /// Connector 連接端 重量
        /// </summary>
        public double Conn_End
        {
            get { return _conn_End; }
            set { _conn_End = value; }
        }

        private double _conn_Inline = 0.0;

        public double Conn_Inline
        {
            get { return _conn_Inline; }
            set { _conn_Inline = value; }
        }


        private double _conn_Weight = 0.0;

        /// <summary>
        /// Connector 單價
        /// </summary>
        public double Conn_Weight
        {
            get { return _conn_Weight; }
            set { _conn_Weight = value; }
        }

        /// <summary>
        /// Despite its summary, nothing here keeps Conn_Cost equal to Conn_End plus Conn_Inline.
        /// Whoever fills the row must set each value and keep any totals in step.
        /// </summary>
        private double _conn_Cost = 0.0;

        /// <summary>
        /// Connector 總重量 Conn_End + Conn_Inline
        /// </summary>
        public double Conn_Cost
        {
            get { return _conn_Cost; }
            set { _conn_Cost = value; }
        }

        private double _wire_General = 0.0;

        /// <summary>
        /// Wire General國標  重量 
        /// </summary>
        public double Wire_General
        {
            get { return _wire_General; }
            set { _wire_General = value; }
        }

        private double _wire_Special = 0.0;

        /// <summary>
        /// Wire Special 特殊線  重量 
        /// </summary>
        public double Wire_Special
        {
            get { return _wire_Special; }
            set { _wire_Special = value; }
        }

        private double _wire_Len = 0.0;

        /// <summary>
        /// Wire 長度
        /// </summary>
        public double Wire_Len
        {
            get { return _wire_Len; }
            set { _wire_Len = value; }
        }

        private double _wire_Weight = 0.0;

        /// <summary>
        /// Wire 單價
        /// </summary>
        public double Wire_Weight
        {
            get { return _wire_Weight; }
            set { _wire_Weight = value; }
        }

        /// <summary>
        /// Wire_Cost, like the other totals, is stored as given. Changing Wire_General,
        /// Wire_Special or Wire_Len does not update it.
        /// </summary>
        private double _wire_Cost = 0.0;

        /// <summary>
        /// Wire 總重量
        /// </summary>
        public double Wire_Cost
        {
            get { return _wire_Cost; }
            set { _wire_Cost = value; }
        }

        private double _tml_General = 0.0;
        /// <summary>
        /// Terminal      一般   重量
        /// </summary>
        public double Tml_General
        {
            get { return _tml_General; }
            set { _tml_General = value; }
        }

        private double _tml_Earth = 0.0;
        /// <summary>
        /// Terminal      地線   重量
        /// </summary>
        public double Tml_Earth
        {
            get { return _tml_Earth; }
            set { _tml_Earth = value; }
        }

        private double _tml_Joint = 0.0;
        /// <summary>
        /// Terminal      共接   重量
        /// </summary>
        public double Tml_Joint
        {
            get { return _tml_Joint; }
            set { _tml_Joint = value; }
        }

        private double _tml_Weight = 0.0;

        /// <summary>
        /// Terminal 單價
        /// </summary>
        public double Tml_Weight
        {
            get { return _tml_Weight; }
            set { _tml_Weight = value; }
        }

        /// <summary>
        /// Tml_Cost is not derived from Tml_General, Tml_Earth or Tml_Joint. The caller sets all
        /// four on its own.
        /// </summary>
        private double _tml_Cost = 0.0;

        /// <summary>
        /// Terminal 總重量
        /// </summary>
        public double Tml_Cost
        {
            get { return _tml_Cost; }
            set { _tml_Cost = value; }
        }





        /// <summary>
        /// 建構子
        /// </summary>
        public TopologyItemData()
        {
        }
    }
}
