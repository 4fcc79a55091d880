namespace CircuitDesignMain
{
    /// <summary>
    /// No explicit values are given, so stages number from Start at 0 to InitUICustomization at 6.
    /// </summary>
    public enum LoadingEnums
    {
        Start,                  // 初始化
        InitLocalDatabase,      // 初始化 db
        InitService,            // 服务初始化
        InitGeomSz,             // 初始化
        InitGUI,                // GUI 初始化
        InitLocale,             // 語系初始化
        InitUICustomization     // UI設定初始化
    }
}
