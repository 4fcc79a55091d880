namespace LicensePackage
{
    /// <summary>
    /// Values start at 1, so the default value 0 matches no member.
    /// </summary>
    public enum LicenseType
    {
        Term = 1,       //時間限量
        Permanent = 2,  //永久授權
        Ticket = 3      //ticket 授權
    }

    /// <summary>
    /// Standard is 0, so it is the default policy.
    /// </summary>
    public enum PricePolicy
    {
        Standard = 0,   //標準版。包含 Term (時間限制)，Permanent(永久) ,  Ticket
        Low = 1,        //性能版。包含 Ticket
        High = 2        //效能版。包含 Term (時間限制)，Permanent (永久)
    }
}
