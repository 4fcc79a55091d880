/*
 * Event data carrying a single integer size for thumbnail image events.
 */
using System;

namespace beldazo.TumbnailDotnet
{
    public class ThumbnailImageEventArgs:EventArgs
    {
        public int Size;

        public ThumbnailImageEventArgs(int size)
        {
            Size = size;
        }
        
    }
}
