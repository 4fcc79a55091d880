/*
 * Declares a part COM object as the hub of the model: from it code reaches Bodies, HybridBodies,
 * GeometricElements, the knowledge Relations and Parameters, its Name and its Parent.
 * PartDocument.Part leads here; code then takes a collection, enumerates it and casts each item to
 * Body, HybridBody or a shape interface.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MECMOD
{
    [Guid("D402D912-39A4-11D1-A26C-0000F87546FD")]
    [TypeIdentifier]
    [ComImport]
    public interface Part : INFITF.AnyObject
    {
        /// <summary>
        /// Parent comes back as the base CATBaseDispatch type, so using it needs a cast to a more
        /// specific interface.
        /// </summary>
        [DispId(1610874881)]
        INFITF.CATBaseDispatch Parent
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610874881)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610874882)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        /// <summary>
        /// Bodies, HybridBodies and GeometricElements each redeclare a marshalled GetEnumerator, so
        /// their items can be walked with foreach.
        /// </summary>
        [DispId(1610940420)]
        Bodies Bodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940420)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610940421)]
        HybridBodies HybridBodies
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940421)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610940424)]
        GeometricElements GeometricElements
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940424)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        /// <summary>
        /// Relations and Parameters come from KnowledgewareTypeLib; creating a formula or a
        /// dimension starts from these two properties.
        /// </summary>
        [DispId(1610940426)]
        KnowledgewareTypeLib.Relations Relations
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940426)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(1610940427)]
        KnowledgewareTypeLib.Parameters Parameters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1610940427)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
}
