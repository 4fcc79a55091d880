/*
 * Maps each part type to its own MongoRepository on one connection string and serves the
 * IPartContainer calls by resolving the repository from typeof(T).Name and delegating to it. Keys
 * come from ItemCategory member names, so the lookup works only where a member name equals the
 * part class name. RepositoryItemCategories turns those same keys back into category numbers.
 * Extra repositories can be registered later through AddRepository, and the raw map and its keys
 * are exposed to callers that iterate over every part type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MongoDB.Driver;
using MongoRepository;
using WiringSystem.Model.Codes;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Foundation;
using WiringSystem.Model;
using DevExpress.XtraEditors;
using WiringSystem.Presentor.Helper;
// using WiringSystem.Model.FunctionUnits; (no file declares this namespace)

namespace WiringSystem.Presentor 
{
    public class MongoPartContainer : BaseItem, IPartContainer
    {
        readonly Dictionary<string, object> m_dicRepository;
        public MongoPartContainer(string connectionString)
        {
            m_dicRepository = new Dictionary<string, object>();

            // Using the enum's ToString ties each key to both the enum member and the class name:
            // GetRepository needs the class name, and RepositoryItemCategories needs a member name
            // it can parse.
            m_dicRepository.Add(ItemCategory.ConnectorHousing.ToString(), new MongoRepository<ConnectorHousing>(connectionString));
            m_dicRepository.Add(ItemCategory.Cavity.ToString(), new MongoRepository<Cavity>(connectionString));
            m_dicRepository.Add(ItemCategory.CavitySeal.ToString(), new MongoRepository<CavitySeal>(connectionString));
            m_dicRepository.Add(ItemCategory.GeneralWire.ToString(), new MongoRepository<GeneralWire>(connectionString));
            m_dicRepository.Add(ItemCategory.SpecialWire.ToString(), new MongoRepository<SpecialWire>(connectionString));
            m_dicRepository.Add(ItemCategory.WireProtection.ToString(), new MongoRepository<WireProtection>(connectionString));
            m_dicRepository.Add(ItemCategory.GeneralTerminal.ToString(), new MongoRepository<GeneralTerminal>(connectionString));
            m_dicRepository.Add(ItemCategory.Tape.ToString(), new MongoRepository<Tape>(connectionString));
            m_dicRepository.Add(ItemCategory.Tube.ToString(), new MongoRepository<Tube>(connectionString));
            m_dicRepository.Add(ItemCategory.Jig.ToString(), new MongoRepository<Jig>(connectionString));
            m_dicRepository.Add(ItemCategory.EtcPart.ToString(), new MongoRepository<EtcPart>(connectionString));
            m_dicRepository.Add(ItemCategory.ColorCodeElement.ToString(), new MongoRepository<ColorCodeElement>(connectionString));
            m_dicRepository.Add(ItemCategory.ShrinkTube.ToString(), new MongoRepository<ShrinkTube>(connectionString));

            m_dicRepository.Add(ItemCategory.FuseRelay.ToString(), new MongoRepository<FuseRelay>(connectionString));
            m_dicRepository.Add(ItemCategory.ConnectorCover.ToString(), new MongoRepository<ConnectorCover>(connectionString));
            m_dicRepository.Add(ItemCategory.TerminalDirectional.ToString(), new MongoRepository<TerminalDirectional>(connectionString));
            m_dicRepository.Add(ItemCategory.CustomCode.ToString(), new MongoRepository<CustomCode>(connectionString));
            m_dicRepository.Add(ItemCategory.ReworkKey.ToString(), new MongoRepository<ReworkKey>(connectionString));

            m_dicRepository.Add(ItemCategory.Grommet.ToString(), new MongoRepository<Grommet>(connectionString));
            m_dicRepository.Add(ItemCategory.Protector.ToString(), new MongoRepository<Protector>(connectionString));
            m_dicRepository.Add(ItemCategory.Clip.ToString(), new MongoRepository<Clip>(connectionString));
            m_dicRepository.Add(ItemCategory.Shortbar.ToString(), new MongoRepository<Shortbar>(connectionString));

            // Stored only for callers; the repositories above were already given it.
            ConnectionString = connectionString;
        }

        public T FindPart<T>(string id)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            // The members that use GetRepository expect T to be registered, and an unknown type
            // gives a null repository that makes the call throw, except in Parts<T>() without
            // criteria.
            var ctner = repo.GetById(id);
            return ctner;
        }

        public T FindPart<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            var ctner = repo.GetSingle(criteria);
            return ctner;    
        }

        public List<T> FindQuery<T>(IMongoQuery query, IMongoFields fields = null)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            // Passes the IMongoQuery and optional field projection straight to GetByQuery.
            var ctner = repo.GetByQuery(query, fields);
            return ctner;
        }

        public bool CreatePart<T>(T part)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            var ret = repo.Add(part);
            // A non-null entity returned by Add is taken as success.
            return ret != null;
        }

        public bool CreateParts<T>(IEnumerable<T> parts)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            // Returns true once the bulk add call returns.
            repo.Add(parts);
            return true;

        }

        public bool DeletePart<T>(string id)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            repo.Delete(id);
            // Returns true whenever Delete returns without throwing.
            return true;

        }

        public bool UpdatePart<T>(T part)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            var ret = repo.Update(part);
            return ret != null;

        }

        public bool UpdateParts<T>(IEnumerable<T> parts)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            repo.Update(parts);
            return true;



        }

        public bool DeleteAll<T>()
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            repo.DeleteAll();
            return true;
        }

        public IList<T> Parts<T>()
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            var parts = new List<T>();
            // Enumerating the repository reads the database here, so failures surface inside the
            // try; for an unregistered T the List constructor receives null and throws, which
            // likewise ends in a message box and an empty list.
            try
            {
                parts = new List<T>(repo);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user in a DevExpress message box instead of being
                // rethrown, so callers always get a list back.
                XtraMessageBox.Show(ex.Message);
            }
            return parts;
        }

        public IList<T> Parts<T>(System.Linq.Expressions.Expression<Func<T, bool>> criteria)
            where T : class, IEntity
        {
            var repo = GetRepository<T>();
            // Unlike the overload above this one has no try, so query errors and unregistered
            // types propagate to the caller.
            return repo.Where(criteria).ToList();
        }

        public MongoRepository<T> GetRepository<T>()
            where T : class, IEntity
        {
            var type = typeof(T);
            if (m_dicRepository.ContainsKey(type.Name))
            {
                return m_dicRepository[type.Name] as MongoRepository<T>;
            }
            return null;
        }

        public void AddRepository(string key, object repository)
        {
            // Throws on a duplicate key, and a key that is not an ItemCategory name also makes
            // RepositoryItemCategories throw in Enum.Parse.
            m_dicRepository.Add(key, repository);
        }

        public IDictionary<string, object> Repositories
        {
            // Returns the live dictionary, so changes made through it affect later lookups.
            get { return m_dicRepository; }
        }

        public IList<string> RepositoryKeys
        {
            // A snapshot copy; later registrations do not appear in it.
            get { return new List<string>(m_dicRepository.Keys); }
        }

        public IList<int> RepositoryItemCategories
        {
            get
            {
                var type = typeof(ItemCategory);
                var keys = RepositoryKeys;
                var cateogires = new List<int>();
                foreach (var item in keys)
                {
                    // For example the key "Tape" parses to ItemCategory.Tape and is added as that
                    // member's integer value; the order follows the key enumeration.
                    var obj = Enum.Parse(type, item);
                    if (obj != null)
                    {
                        cateogires.Add((int)obj);
                    }
                }
                return cateogires;
            }
        }

        public string ConnectionString
        {
            get;set;
        }

        /// <summary>
        /// ID - LibReference
        /// </summary>
        public Dictionary<string, LibReference> ReferenceMap
        {
            // No value is assigned in this class, so it is null until set.
            get;set;
        }
    }
}
