/*
 * Declares an event-handler delegate that takes a sender and ThumbnailControllerEventArgs and
 * returns nothing.
 */
namespace beldazo.TumbnailDotnet
{
    public delegate void ThumbnailControllerEventHandler(object sender, ThumbnailControllerEventArgs e);
}
