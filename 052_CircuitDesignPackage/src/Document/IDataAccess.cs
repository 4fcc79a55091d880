/*
 * Returns a BasicFigureContainer for a BlobSaveData and an index.
 */
using CircuitDesignPackage.Data;
using ZenbeNex;

namespace CircuitDesignPackage.Document {
    public interface IDataAccess {
        BasicFigureContainer GetDeserializeFigureContainer(BlobSaveData saveData, int idx);
    }
}
