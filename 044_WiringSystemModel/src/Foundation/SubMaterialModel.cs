namespace WiringSystem.Model.Foundation
{
    /// <summary>
    ///     表示配线材料的更多部件资料（使用【..】表示）
    /// </summary>
    public class SubMaterialInfo
    {
        /// <summary>
        ///     获取或设置 部件的材料类型
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        ///     获取或设置 部件内部识别号
        /// </summary>
        public string InternalNumber { get; set; }

        /// <summary>
        ///     获取或设置 部件厂商型号
        /// </summary>
        public string ManufacturerNumber { get; set; }

        /// <summary>
        ///     获取或设置 部件的备用选项
        /// </summary>
        public string Option { get; set; }

        /// <summary>
        ///     获取或设置 部件的数量
        /// </summary>
        public double Qty { get; set; }

        /// <summary>
        ///     获取或设置 部件的简要描述
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        ///     初始化 <see cref="SubMaterialInfo" /> 类的新实例
        /// </summary>
        public SubMaterialInfo()
        {
            // Text fields start empty rather than null, and Qty starts at zero.
            Type = string.Empty;
            InternalNumber = string.Empty;
            ManufacturerNumber = string.Empty;
            Option = string.Empty;
            Qty = 0;
            Description = string.Empty;
        }
    }

    /// <summary>
    /// Links a wire name to an option and a plate material; all three start empty rather than null.
    /// </summary>
    public class WireLinkInfo
    {
        /// <summary>
        ///     获取或设置 电线名称
        /// </summary>
        public string WireName { get; set; }

        /// <summary>
        ///     获取或设置 部件的备用选项
        /// </summary>
        public string Option { get; set; }


        public string PlateMaterial { get; set; }
        /// <summary>
        ///     初始化 <see cref="WireLinkInfo" /> 类的新实例
        /// </summary>
        public WireLinkInfo()
        {
            WireName = string.Empty;
            Option = string.Empty;
            PlateMaterial = string.Empty;
        }
    }

    /// <summary>
    /// Pairs a contact point with a cavity assignment for one part.
    /// </summary>
    public class ConnectivityInfo
    {
        /// <summary>
        ///     获取或设置 部件的引脚位置信息
        /// </summary>
        public WiringSystem.Model.Connectivity.ContactPoint ContactPoint { get; set; }

        /// <summary>
        ///     获取或设置 部件的隔室信息
        /// </summary>
        public WiringSystem.Model.Connectivity.CavityAssignment CavityModel { get; set; }

        /// <summary>
        ///     初始化 <see cref="ConnectivityInfo" /> 类的新实例
        /// </summary>
        public ConnectivityInfo()
        {
            // Both start null rather than as new objects, so callers must check them before use.
            ContactPoint = null;
            CavityModel = null;
        }

        /// <summary>
        ///     初始化 <see cref="ConnectivityInfo" /> 类的新实例
        /// </summary>
        /// <param name="contact">部件的引脚位置信息</param>
        /// <param name="cavity">部件的隔室信息</param>
        public ConnectivityInfo(WiringSystem.Model.Connectivity.ContactPoint contact, WiringSystem.Model.Connectivity.CavityAssignment cavity)
        {
            ContactPoint = contact;
            CavityModel = cavity;
        }
    }

    /// <summary>
    /// Run of topology segments with their total length. LengthSumOfSegments is stored rather than
    /// computed, so it must be updated whenever Segments changes.
    /// </summary>
    public class SegmentInfo
    {
        /// <summary>
        ///     获取或设置 片段
        /// </summary>
        public System.Collections.Generic.List<WiringSystem.Model.Topology.Segment> Segments { get; set; }
        /// <summary>
        ///     获取或设置 长度
        /// </summary>
        public double LengthSumOfSegments { get; set; }

        /// <summary>
        ///     初始化 <see cref="SegmentInfo" /> 类的新实例
        /// </summary>        
        public SegmentInfo()
        {
            // An empty segment list and a zero length sum agree with each other.
            Segments = new System.Collections.Generic.List<WiringSystem.Model.Topology.Segment>();
            LengthSumOfSegments = 0;
        }
    }

    /// <summary>
    /// Per-cavity material data: a high-voltage flag, an adjustment length and the material part
    /// names.
    /// </summary>
    public class CavityPartInfo
    {
        /// <summary>
        ///     获取或设置 是否是高压材料
        /// </summary>
        public bool IsHighVoltage { get; set; }

        /// <summary>
        ///     获取或设置 调整值
        /// </summary>
        public double AdjLength { get; set; }
     
        /// <summary>
        ///     获取或设置 部件材料
        /// </summary>
        public System.Collections.Generic.List<string> CavityMaterialParts { get; set; }
        
        /// <summary>
        ///     初始化 <see cref="CavityPartInfo" /> 类的新实例
        /// </summary>        
        public CavityPartInfo()
        {
            // A new instance is not high voltage, has no adjustment and lists no parts.
            IsHighVoltage = false;
            AdjLength = 0;
            CavityMaterialParts = new System.Collections.Generic.List<string>();
        }
    }
}
