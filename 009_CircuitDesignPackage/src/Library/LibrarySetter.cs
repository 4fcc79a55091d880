/*
 * Copies a library entry's id, obsolete flag, serial and part numbers, material, CSA and color
 * into a data row. A null row returns false with nothing written; otherwise it returns true.
 */
using ZenbeNex;
using System;
using System.Linq;

namespace CircuitDesignPackage.Library
{
    public static class LibrarySetter
    {
        public static bool SetDataRow(Data.LibraryInfo li, System.Data.DataRow row)
        {
            if (row == null) return false;
            row["Id"] = li.LibBase.Id;
            row[Data.CommonCol.Obsolete] = li.LibBase.Obsolete;
            // The Id and Obsolete columns must exist, while these five fields are written only
            // when the table has a matching column.
            if (row.Table.Columns.Contains(Data.CommonCol.SerialNo)) row[Data.CommonCol.SerialNo] = li.LibBase.SerialNo;
            if (row.Table.Columns.Contains(Data.CommonCol.PartNo)) row[Data.CommonCol.PartNo] = li.LibBase.PARTNo;
            if (row.Table.Columns.Contains(Data.CommonCol.Material)) row[Data.CommonCol.Material] = li.EtcData.Material;
            if (row.Table.Columns.Contains(Data.CommonCol.CSA)) row[Data.CommonCol.CSA] = li.PhysicalData.CSA;
            if (row.Table.Columns.Contains(Data.CommonCol.Color)) row[Data.CommonCol.Color] = li.EtcData.Color;

            return true;
        }
    }

}
