/*
 * Carries the image file identifier passed along with thumbnail controller events.
 */
using System;

namespace beldazo.TumbnailDotnet
{
    public class ThumbnailControllerEventArgs:EventArgs
    {
        public string ImageFileId;
        public ThumbnailControllerEventArgs(string fildId)
        {
            ImageFileId = fildId;
        }
    }
}
