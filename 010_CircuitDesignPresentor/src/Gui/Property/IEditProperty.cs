/*
 * Edit operations that a property panel applies to the object named by ActivateId. Two overloads
 * report whether edited values differ from stored ones.
 */
using System.Collections.Generic;
using ZenbeNex;
using CircuitDesignPackage;
using CircuitDesignPackage.Manager;
using CircuitDesignPackage.Entity;

namespace CircuitDesignPresentor.Gui.Property
{
    public interface IEditProperty
    {
        void ChangeName(string name);
        void ChangeVisible(int visible);
        void ChangeLibraryId(string id);

        void ChangePropertyValue(EntityPack ce);
        void ChangeGraphicProperty(GraphicalInfo p);
        bool IsDiffObjectInfo(IEditModel em, Dictionary<string, object> gridDataMap, Dictionary<string, int> gridViewMap, string libId, int revisionNumber);


        bool IsDiffObjectInfo(EntityPack ce, string compareValue, string attr);

        string ActivateId { get; set; }
    }
}
