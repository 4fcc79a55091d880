#region 配套增加信息

/// <summary>
/// 元件配套关系
/// </summary>
public class ProtectorInfo
{
    /// <summary>
    /// Every field starts as an empty string, never null, so a new record can be read or joined
    /// into text without null checks.
    /// </summary>
    public ProtectorInfo()
    {
        ManufacturerNumber = string.Empty;
        Option =  string.Empty;
        Description = string.Empty;
        HoldDirection = string.Empty;
    }

    /// <summary>
    /// 配套关系 ManufacturerNumber
    /// </summary>
    public string ManufacturerNumber { get; set; }

    /// <summary>
    /// 配套关系  Option
    /// </summary>
    public string Option { get; set; }

    /// <summary>
    /// 配套关系 Description
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// 配套关系 HoldDirection
    /// </summary>
    public string HoldDirection { get; set; }
}

#endregion
