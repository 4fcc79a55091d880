using System.Windows.Forms;

namespace CommPackage
{
    public enum AppDrawingCatgs
    {
        Logic = 0,
        Mfg = 1,
        Symbol =2
    }
   
    /// <summary>
    /// none is zero, so an unset Apps value means no module.
    /// </summary>
#if DUPLICATE_COPY // Apps builds from 018_CommPackage/src/Apps.cs
    public enum Apps
    {
        none=0,
        library=1,
        logic=2,
        symbol=3,
        mfg=4,
        cost=5,
        setting=6,
        revision=7
    }
#endif
}
