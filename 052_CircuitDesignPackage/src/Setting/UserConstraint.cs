/*
 * Per-entity access rules stored through MongoRepository. Each new instance gets an id from
 * Generator.NewId(), starts with unlimited access off, and holds empty per-user permission and
 * canvas color key maps.
 */
using Lemonade;
using MongoRepository;
using System.Collections.Generic;

namespace CircuitDesignPackage.Setting
{
  public class UserConstraint : IEntity, IEntity<string>
  {
    public UserConstraint()
    {
      Id = Generator.NewId();
      NoLimitUserAccess = false;
      ParticipantUsers = new Dictionary<string, int>();
      CanvasColorKeyPerUsers = new Dictionary<string, string>();
    }

    public string Id { get; set; }

    public bool NoLimitUserAccess { get; set; }
    public Dictionary<string, int> ParticipantUsers { get; set; } // userID, permission level
    public Dictionary<string, string> CanvasColorKeyPerUsers { get; set; } // userID, canvas color key
  }
}
