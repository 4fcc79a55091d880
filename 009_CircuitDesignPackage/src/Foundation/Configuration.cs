using System.Collections.Generic;
using CircuitDesignPackage.Document;
using MongoRepository;
using MsgPack.Serialization;

namespace CircuitDesignPackage.Foundation
{
    /// <summary>
    /// Mongodb 에 레코드 추가 시 Key 가 되는 프로퍼티는 "Id", or "_id" 이다. 
    /// </summary>
    public class Configuration : ICircuitEntity
    {
        #region Properties

        [MessagePackMember(1)]
        public string Id { get; set; }

        [MessagePackMember(2)]
        public string Description { get; set; }

        /// <summary>
        /// Kept private so options change only through AddOption and RmvOption.
        /// </summary>
        [MessagePackMember(3)]
        private Dictionary<string, int> Options { get; set; }

        #endregion

        #region Constructor

        public Configuration()
        {
            // Each new instance gets its own Id, which serves as the record key.
            Id = Generator.NewId();
            Description = string.Empty;
            Options = new Dictionary<string, int>();
        }

        #endregion

        #region Methods
        
        /// <summary>
        /// Option Setting 에 Cached Data 입력.
        /// </summary>
        /// <param name="option">Cached Data</param>
        /// <returns>
        /// 1. false : Option Setting 에 Cached Data 가 이미 존재하는 경우.
        /// 2. true : 성공
        /// </returns>
        public bool AddOption(string option)
        {
            // Checking first turns a duplicate into a false return, since Dictionary.Add would
            // throw; a null option throws here.
            if (Options.ContainsKey(option))
            {
                return false;
            }
            else
            {
                // Every option starts with the value 0.
                Options.Add(option, 0);
                return true;
            }
        }

        /// <summary>
        /// Option Setting 에 Cached Data 제거.
        /// </summary>
        /// <param name="option">Cached Data</param>
        /// <returns>
        /// 1. false : Option Setting 에 Cached Data 가 존재하지 않는 경우.
        /// 2. true : 성공
        /// </returns>
        public bool RmvOption(string option)
        {
            if (!Options.ContainsKey(option))
            {
                return false;
            }
            else
            {
                Options.Remove(option);
                return true;
            }
        }
        #endregion
    }
}
