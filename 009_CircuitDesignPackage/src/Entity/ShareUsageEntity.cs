/*
 * Wraps a shared ICircuitEntity, copying its Id, and keeps a UsedInMemoryCount that starts at
 * zero; ToString prints the id, the name when the wrapped entity is an EntityPack, and the count.
 */
using System.Text;

namespace CircuitDesignPackage.Entity
{
    public class ShareUsageEntity : CircuitDesignPackage.Document.ICircuitEntity
    {
        /// <summary>
        /// shareEntity must not be null, since its Id is read at once.
        /// </summary>
        public ShareUsageEntity(CircuitDesignPackage.Document.ICircuitEntity shareEntity)
        {
            Id = shareEntity.Id;
            ShareEntity = shareEntity;
            UsedInMemoryCount = 0;
        }

        public ShareUsageEntity()
        {
            Id = string.Empty;
            ShareEntity = null;
            UsedInMemoryCount = 0;
        }

        public string Id { get; set; }
        public int UsedInMemoryCount { get; set; }
        public CircuitDesignPackage.Document.ICircuitEntity ShareEntity { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ID : " + Id);
            // The name line appears only for an EntityPack; a null ShareEntity or any other type
            // omits it.
            var x = ShareEntity as EntityPack;
            if (x != null) { sb.AppendLine(" Name : " + x.Name); }
            sb.AppendLine(" UsedInMemoryCount : " + UsedInMemoryCount);
            sb.AppendLine();
            return sb.ToString();

        }
    }
}
