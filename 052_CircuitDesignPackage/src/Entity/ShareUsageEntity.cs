/*
 * Wraps a shared entity under the same Id together with a UsedInMemoryCount that starts at 0; the
 * parameterless constructor leaves the Id empty and ShareEntity null. ToString turns this into a
 * multi-line text for display.
 */
using CircuitDesignPackage.Document;
using MongoRepository;
using System.Text;

namespace CircuitDesignPackage.Entity
{
    public class ShareUsageEntity : ICircuitEntity
    {
        public ShareUsageEntity(ICircuitEntity shareEntity)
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

        /// <summary>
        /// Underlaying Entity
        /// </summary>
        public ICircuitEntity ShareEntity { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine("ID : " + Id);
            // The as-cast yields null when ShareEntity is null or not an EntityPack, and then the
            // Name line is left out.
            EntityPack ep = ShareEntity as EntityPack;
            if (ep != null)
            {
                sb.AppendLine(" Name : " + ep.Name);
            }
            sb.AppendLine(" UsedInMemoryCount : " + UsedInMemoryCount);
            // The text ends with an empty line, which keeps several entries apart when their texts
            // are joined.
            sb.AppendLine();
            return sb.ToString();
        }
    }
}
