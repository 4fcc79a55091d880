/*
 * Collects the ids of cavities and pins queued for deletion in two lists. The single-id setters
 * skip an id that is already present, while the list setters append every id as given, so
 * duplicates can enter through them.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    public class DeleteInfo
    {
        #region
        public List<string> DelCavities { get; set; }
        public List<string> DelPins { get; set; }
        #endregion

        public DeleteInfo()
        {
            DelCavities = new List<string>();
            DelPins = new List<string>();
        }

        public void SetDeleteCavities(List<string> cavityIds)
        {
            // The lists have public setters, so a caller can replace them with null; the setters
            // then drop the input without adding anything.
            if (DelCavities == null) return;
            DelCavities.AddRange(cavityIds);
        }

        public void SetDeleteCavity(string cavityId)
        {
            if (DelCavities == null) return;
            if (DelCavities.Contains(cavityId)) return;
            DelCavities.Add(cavityId);
        }

        public void SetDeletePins(List<string> pinIds)
        {
            if (DelPins == null) return;
            DelPins.AddRange(pinIds);
        }

        public void SetDeletePin(string pinId)
        {
            if (DelPins == null) return;
            if (DelPins.Contains(pinId)) return;
            DelPins.Add(pinId);
        }
    }
}
