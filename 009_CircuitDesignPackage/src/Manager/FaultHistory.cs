/*
 * Records one fault entry as three strings, an Id, a UserId and a MessageHint, and implements
 * ICircuitEntity. The parameterless constructor sets all three to empty strings, so a fresh
 * instance has no null fields.
 */
using System;
using MongoRepository;
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Manager
{
    public class FaultHistory : ICircuitEntity
    {
        private String _id;
        private string _userId;
        private string _message;

        public FaultHistory()
        {
            Id = String.Empty;
            UserId = String.Empty;
            MessageHint = String.Empty;
        }

        /// <summary>
        /// The arguments are stored as given, with no null or empty check. The message argument
        /// lands in MessageHint, and unlike with the parameterless constructor, a null passed here
        /// stays null.
        /// </summary>
        public FaultHistory(String id, string userId, string message)
        {
            Id = id;
            UserId = userId;
            MessageHint = message;
        }

        public String Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string UserId
        {
            get
            {
                return _userId;
            }
            set
            {
                _userId = value;
            }
        }

        public string MessageHint
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }
    }

}
