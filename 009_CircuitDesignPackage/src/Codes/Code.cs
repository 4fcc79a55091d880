/*
 * A code entry with an id, name and description; the constructor assigns a freshly generated
 * ObjectId string and empty text, so no property starts null.
 */
using MongoDB.Bson;
using MongoRepository;

namespace CircuitDesignPackage.Codes
{
    public class Code : IEntity
    {
        #region Public Properties

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        #endregion

        #region Constructor

        public Code()
        {
            Id = ObjectId.GenerateNewId().ToString();
            Name = "";
            Description = "";
        }

        #endregion
    }
}
