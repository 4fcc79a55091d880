// Stand-in for DevExpress.XtraBars.Docking2010 (not the real library): the delegate of buttons-panel button events, written by the editors part for GroupControl.CustomButtonClick from the calls this project makes.
namespace DevExpress.XtraBars.Docking2010
{
    public delegate void BaseButtonEventHandler(object sender, BaseButtonEventArgs e);
}
