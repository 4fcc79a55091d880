using MongoDB.Bson;
using MongoDB.Driver;
using System;
using System.Collections.Generic;

namespace NetDataAccess
{
	/// <summary>
	/// Request and reply envelope; the reply reuses Handshake for status, with Ok as the starting
	/// value.
	/// </summary>
	public class NetMessage
	{
		public NetMessage() : this("")
		{

		}

		public NetMessage(string user)
		{
			User = user;
			Name = "";
			Time = "";
			// Stored as int, not the enum, so any status code travels as a plain number.
			Handshake = (int)Handshakes.Ok;
			CanRollback = false;
			Queries = new List<NetQuery>();
		}

		public string User { get; set; }
		public string Name { get; set; }
		public string Time { get; set; }
		public int Handshake { get; set; }
		public bool CanRollback { get; set; }
		public List<NetQuery> Queries { get; set; }

		/// <summary>
		/// Empties the query list only; User, Name, Time, Handshake and CanRollback keep their
		/// values.
		/// </summary>
		public void Clear()
		{
			Queries.Clear();
		}
	}

	public class NetQuery
	{
		public NetQuery() : this(Operations.None, string.Empty, string.Empty)
		{

		}
		/// <summary>
		/// Copies operation, database and collection only; query, fields, update, documents and tag
		/// start empty.
		/// </summary>
		public NetQuery(NetQuery q) : this((Operations)q.OperationType, q.DBName, q.CollectionName)
		{ }

		public NetQuery(Operations o, string dbName, string collectionName)
		{
			// Stored as int; cast back to Operations to read it, as the copy constructor does.
			OperationType = (int)o;
			DBName = dbName;
			CollectionName = collectionName;
			MongoQuery = null;
			MongoFields = null;
			MongoUpdate = null;
			BsonDocuments = new List<BsonDocument>();
			Tag = string.Empty;
		}

		public int OperationType { get; set; }
		public string DBName { get; set; }
		public string CollectionName { get; set; }
		public BsonDocument MongoQuery { get; set; }
		public BsonDocument MongoFields { get; set; }
		public BsonDocument MongoUpdate { get; set; }
		public List<BsonDocument> BsonDocuments { get; set; }
		public string Tag { get; set; }

		/// <summary>
		/// The query, fields and update are kept as BsonDocument so the message carries plain BSON,
		/// not driver objects.
		/// </summary>
		public void SetMongoQuery(IMongoQuery query)
		{
			MongoQuery = query.ToBsonDocument();
		}
		public void SetMongoFields(IMongoFields fields)
		{
			MongoFields = fields.ToBsonDocument();
		}
		public void SetMongoUpdate(IMongoUpdate update)
		{
			MongoUpdate = update.ToBsonDocument();
		}
	}

	public enum Operations
	{
		/// <summary>
		/// None is -1 and there is no 0, so a zero OperationType matches no operation.
		/// </summary>
		None = -1,
		Create = 1,
		Read = 2,
		Exist = 3,
		Save = 4,
		Update = 5,
		Delete = 6,

		// Other spellings of the operations above that the callers use.
		CREATE = Create,
		InsertOne = Create,
		Insert = Create,
		Add = Create,
		ADD_ONE = Create,
		READ = Read,
		FindAs = Read,
		FIND_DOCS = Read,
		e_Query = Read,
		UPDATE = Update,
		DELETE = Delete,

		// Further operations the callers use, each with its own number.
		ReadOne = 7,
		FindOne = 8,
		FindDocsShort = 9,
		Load = 10,
		Sync = 11,
		DownloadDocsById = 12,
		Lock = 13,
		DeleteOne = 14,
		UpdateAll = 15,
		UPDATES = 16,
		BulkWrite = 17,
		WholeReplace = 18,
		ToRepos = 19,
		UpdateLicenseManagersByManager = 20,
	}

	public enum Handshakes
	{
		Ok = 1,	// user이외에 아무 값 설정 안된 경우
		Fail = -1,     // action 실패.
		FailDatabaseQuery = -2,
		FailDatabaseConnection = -3,  // -3 : 데이터베이스 연결실패.
		FailLogin = -4,               // -4 : 로그인 실패. (아이디, 암호 오류)
		UnregisteredUser = -5,        // -5 : user정보 없음.
		DuplicatedLogin = -6,
		AccessDenyUser = -7,
		NetworkError = -8,            // -8 : network 오류.
		ArgumentNullException = -9,   // -9 : NullPointer exception이 발생했습니다.
		SerializationException = -10, // -10 : message가 serialize되지 않았습니다.
		MessageTypeException = -11,   // -11 : message의 종류가 존재하지 않습니다.
		InvalidMessagePackStreamException = -12,   // -12 : 메시지 포맷이 맞지 않음.
		NotSupportedException = -13,  // -13 : 지원하지 않는 명령입니다.

		// Other spellings the callers use for the codes above: a reply is checked against them by
		// number, so they keep the number of the code they mean.
		Success = Ok,
		Succeed = Ok,
		success = Ok,
		Accept = Ok,
		HANDSHAKE_OK = Ok,
		e_Proper = Ok,
		DatabaseQueryFailed = FailDatabaseQuery,
		FailInvalidLogin = FailLogin,
		FailUserIdDuplicated = DuplicatedLogin,
		EXISTING_USER = DuplicatedLogin,
		AccessDenied = AccessDenyUser,
		NotConnect = NetworkError,

		// Further codes the callers use, each with its own number.
		None = 0,                     // 0 : no reply yet (callers' starting value of an out result).
		End = 2,                      // 2 : licence check-in ended well (positive, so a success code).
		FailRequestWithoutRefuse = -14,
		FailRequestNotApproval = -15,
		FailMiddlewareDown = -16,
		FailMiddlewareLicenseDown = -17,
		FailNetMessageSend = -18,
		NDF = -19,
		Report = -20,
		IntError = -21,
		Unknown = -22,
	}
}
