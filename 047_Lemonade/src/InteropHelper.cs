/*
 * Declares a three-value image kind enum and a struct holding two native pointers.
 */
using System;
using System.Windows;

namespace Lemonade
{
    enum GdipImageTypeEnum
    {
        Unknown,
        Bitmap,
        Metafile,
    }

    struct StartupOutput
    {
        public IntPtr Hook;
        public IntPtr Unhook;
    }
}
