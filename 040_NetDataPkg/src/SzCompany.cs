/*
 * Mongo entity for a company: name, phone, email, master user, a date kept as a string and an
 * enabled flag. Every string starts empty and Enabled starts false.
 */
using MongoRepository;

namespace NetDataPkg
{
    public class SzCompany : IEntity
    {
        public SzCompany()
        {
            this.Id = "";
            this.CompanyName = "";
            this.Phone = "";
            this.Email = "";
            this.MasterUser = "";
            this.Date = "";
            this.Enabled = false;
        }
        public string Id { get; set; }

        public string CompanyName { get; set; }

        public string Phone { get; set; }

        public string Email { get; set; }

        public string MasterUser { get; set; }

        public string Date { get; set; }

        public bool Enabled { get; set; }
    }
}
