/*
 * Stores assembly connections as a dictionary of child entries, each naming its own internal
 * number and material type and those of its parent.
 */
using System.Collections.Generic;
using MongoRepository;
using MongoDB.Bson;


namespace WiringSystem.Presentor.Management
{
	public class AssemblyConnection : Entity
	{
		public AssemblyConnection()
		{
			Id = ObjectId.GenerateNewId().ToString();
			AssyConnectionDic = new Dictionary<string,AssyConnection>();
		}
		
		/// <summary>
		/// Takes the given id and the same dictionary object as CurrACDoc, not a copy, so edits
		/// made through either instance show in both.
		/// </summary>
		public AssemblyConnection(AssemblyConnection CurrACDoc, string _id)
		{
			Id = _id;
			AssyConnectionDic = CurrACDoc.AssyConnectionDic;
		}
		
		public Dictionary<string, AssyConnection> AssyConnectionDic {get;set;}
	}

	public class AssyConnection
	{
		public AssyConnection()
		{
			InternalNumber = "";
			Mattype = "";
			ParentID = "";
			ParentInternalNumber = "";
			ParentMattype = "";
		}
		
		public string InternalNumber {get;set;}
		public string Mattype {get;set;}
		public string ParentID {get;set;}
		public string ParentMattype {get;set;}
		public string ParentInternalNumber {get;set;}
	}
}
