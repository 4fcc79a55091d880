// Stand-in for DevExpress.XtraBars.Ribbon (not the real library): ribbon enumerations, written from the calls this project makes.
using System;

namespace DevExpress.XtraBars.Ribbon
{
    [Flags]
    public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
    public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
    public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, MacOffice, Office2019, Office365, TabletOffice, OfficeUniversal }
    public enum RibbonControlColorScheme { Default, Blue, Yellow, Green, Orange, Purple, Red, DarkBlue }
    public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
    public enum ShowPageHeadersMode { Default, Show, ShowOnMultiplePages, Hide }
    public enum RibbonMiniToolbarAlignment { Default, TopLeft, TopRight, BottomLeft, BottomRight }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
    public enum RibbonHitTest { None, Item, PageHeader, PageGroup, PageGroupCaption, PageGroupCaptionButton, ApplicationButton, QuickAccessToolbar, QatItem, QuickAccessItem, StatusBar, PageHeaderItem, Gallery, GalleryItem }
}
