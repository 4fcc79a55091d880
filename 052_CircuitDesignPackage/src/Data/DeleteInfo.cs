/*
 * Collects the ids of cavities and pins to delete in two lists, which callers fill through four
 * setter methods.
 */
using System.Collections.Generic;

namespace CircuitDesignPackage.Data
{
    /// <summary>
    ///  2018-10-02-S : 신규 / 개별부품 추가 기능 개발
    ///  1. 전체 신규 및 개별 부품 추가 기능 개발; 중요 개발 사항
    /// </summary>
    public class DeleteInfo
    {
        public List<string> DelCavities { get; set; }
        public List<string> DelPins { get; set; }

        public DeleteInfo()
        {
            DelCavities = new List<string>();
            DelPins = new List<string>();
        }

        public void SetDeleteCavities(List<string> cavityIds)
        {
          // Returns quietly if the list was set to null; the range is added as given, without a
          // duplicate check, and a null range throws.
          if (DelCavities == null) return;
          DelCavities.AddRange(cavityIds);
        }

        public void SetDeleteCavity(string cavityId)
        {
          if (DelCavities == null) return;
          // The single-id setters skip an id already listed, so repeated calls keep one copy.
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
