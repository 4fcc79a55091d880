/*
 * A library editor view implements this: set up its controls, show one LibraryInfo, then clear or
 * fill the shape area for a type.
 */
using CircuitDesignPackage.Data;
using NetDataPkg;
using System.Collections.Generic;

namespace CircuitDesignMain.Gui.Editor.Library.UC.View
{
    public interface IUserInterface
    {
        void InitUI();

        void SetDataToUI(LibraryInfo data);

        void InitShapeUI(string type);

        void ClearShapeData();

        void SetShapeDataToUI(string type, string libraryId, List<string> symbolIds, List<string> imageIds, List<SzImageFile> imageMap);
    }
}
