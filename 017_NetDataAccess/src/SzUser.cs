/*
 * User account entity for MongoRepository, with a profile comparison and a copy that keeps profile
 * data but not identity.
 */
using MongoRepository;
using System;
namespace NetDataAccess
{
	public class SzUser : IEntity, IEntity<string>
	{
		public SzUser() {
			Id = "";
			Password = "";
			Name = "";
			Phone = "";
			Email = "";
			// Stamped with local time text at construction, so every new instance, each Copy
			// result included, gets the current time.
			RegisteredDate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
			Domain = "default";
			Role = "";
			UserGroupCd = string.Empty;
		}

		public string Domain { get; set; }
		public string Id { get; set; }
		public string Password { get; set; }
		public string Name { get; set; }
		public string Phone { get; set; }
		public string Email { get; set; }
		public string Role { get; set; }
		public string UserGroupCd { get; set; }

		public string CreationTime { get; set; }
		public string RegisteredDate { get; set; }

		/// <summary>
		/// Ordinal comparison of profile fields only; Id, Password and the time fields are ignored,
		/// and su must not be null.
		/// </summary>
		public bool Equals(SzUser su)
		{
			if (!Name.Equals(su.Name)) return false;
			else if (!Phone.Equals(su.Phone)) return false;
			else if (!Email.Equals(su.Email)) return false;
			else if (!Domain.Equals(su.Domain)) return false;
			else if (!Role.Equals(su.Role)) return false;
			else if (!UserGroupCd.Equals(su.UserGroupCd)) return false;
			else return true;
		}

		/// <summary>
		/// The copy has an empty Id and unset CreationTime.
		/// </summary>
		public SzUser Copy()
		{
			SzUser user = new SzUser();
			user.Domain = Domain;
			user.Password = Password;
			user.Name = Name;
			user.Phone = Phone;
			user.Email = Email;
			user.Role = Role;
			user.UserGroupCd = UserGroupCd;
			return user;
		}
	}
}
