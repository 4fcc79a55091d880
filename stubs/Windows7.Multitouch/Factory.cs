// Stand-in for Windows7.Multitouch (not the real library): the WinForms Factory that attaches handlers to controls, written from the calls this project makes.
using System;
using System.Windows.Forms;

namespace Windows7.Multitouch.WinForms
{
    /// <summary>Creates touch handlers for WinForms controls.</summary>
    public static class Factory
    {
        /// <summary>Creates a handler of type T listening on the given control.</summary>
        public static T CreateHandler<T>(Control control) where T : Handler
        {
            if (control == null)
                throw new ArgumentNullException(nameof(control));
            return (T)Activator.CreateInstance(typeof(T), control);
        }
    }
}

namespace Windows7.Multitouch.Manipulation
{
    /// <summary>Placeholder so that the namespace named in using directives exists; no type of it is used.</summary>
    internal static class NamespacePlaceholder
    {
    }
}
