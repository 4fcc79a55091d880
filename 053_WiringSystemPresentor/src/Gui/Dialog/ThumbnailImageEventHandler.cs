namespace WiringSystem.Presentor.Gui.Dialog
{
    /// <summary>
    /// Delegate type for events that pass a sender and thumbnail image event arguments.
    /// </summary>
    public delegate void ThumbnailImageEventHandler(object sender, beldazo.TumbnailDotnet.ThumbnailImageEventArgs e);
}
