/*
 * Starts with an empty type string and an empty map that groups circuit entities under two levels
 * of string keys; both properties are private, so only this class can read or fill them.
 */
using Lemonade;
using MongoRepository;
using Newtonsoft.Json;
using System.Collections.Generic;
// using Lemonade.SerializeMadeEasy; (no file declares this namespace)
using CircuitDesignPackage.Document;

namespace CircuitDesignPackage.Report {
	public class ElectricDevData {
		string Type { get; set; }
		Dictionary<string, Dictionary<string, List<ICircuitEntity>>> Devices { get; set; }

		public ElectricDevData() {
			Type = string.Empty;
			Devices = new Dictionary<string, Dictionary<string, List<ICircuitEntity>>>();
		}
	}
}
