/*
 * Base record for stored documents. The default constructor fills the identity, naming, creation
 * and revision fields with defaults. The copy constructor duplicates every field, Id included, so
 * a copy shares its source's identity. The BSON attributes let MongoDB store a discriminator, so
 * records written as DesignDB or ProjectDB are read back as those subtypes.
 */
namespace CircuitDesignPackage.Document
{
	using MongoDB.Bson.Serialization.Attributes;
	using MongoRepository;

	using MsgPack.Serialization;

	[BsonDiscriminator(RootClass = true)]
	[BsonKnownTypes(typeof(DesignDB),
					typeof(ProjectDB))]
	public class CircuitDocument
		:ICircuitEntity
	{
		public CircuitDocument()
		{
			Id = Generator.NewId();
			Name = string.Empty;
			Description = string.Empty;
           
            CreationUserId = string.Empty;
            CreationDate = string.Empty;

			DerivedId = string.Empty;

			Revision = "A";	
			RevisionOrder = 0;
			SequenceNumber = 0;
		}

		public CircuitDocument(CircuitDocument cd)
		{
			Id = cd.Id;
			Name = cd.Name;
			Description = cd.Description;

			CreationUserId = cd.CreationUserId;
			CreationDate = cd.CreationDate;

			DerivedId = cd.DerivedId;

			Revision = cd.Revision;
			RevisionOrder = cd.RevisionOrder;
			SequenceNumber = cd.SequenceNumber;
		}

		/// <summary>
		/// MessagePack member numbers identify fields in serialized data, so changing or reusing
		/// one breaks reading data already written.
		/// </summary>
		[MessagePackMember(1)]
		public string Id
		{
			get;
			set;
		}

		[MessagePackMember(2)]
		public string Name
		{
			get;
			set;
		}

		[MessagePackMember(3)]
		public string Description
		{
			get;
			set;
		}

		[MessagePackMember(4)]
		public string CreationUserId
		{
			get;
			set;
		}

		[MessagePackMember(5)]
		public string CreationDate
		{
			get;
			set;
		}

		[MessagePackMember(6)]
		public string DerivedId
		{
			get;
			set;
		}

		[MessagePackMember(7)]
		public string Revision
		{
			get;
			set;
		}

		[MessagePackMember(8)]
		public int RevisionOrder
		{
			get;
			set;
		}

		[MessagePackMember(9)]
		public int SequenceNumber
		{
			get;
			set;
		}
	}
}
