/*
 * Holds pin creation results and pin update infos for up to two start pins and their matching
 * pins. Exist is true when any of the four start-side entries is set, and it ignores the match
 * entries.
 */
using Lemonade;
using CircuitDesignPackage;
using CircuitDesignPackage.Data;


namespace CircuitDesignPresentor.Connection
{
  public class PinPairInfo
  {
    public PinCreationResult PcrStartOne { get; set; }
    public PinCreationResult PcrMatchOne { get; set; }
    public PinCreationResult PcrStartTwo { get; set; }
    public PinCreationResult PcrMatchTwo { get; set; }
    public PinUpdateInfo PuiStartOne { get; set; }
    public PinUpdateInfo PuiMatchOne { get; set; }
    public PinUpdateInfo PuiStartTwo { get; set; }
    public PinUpdateInfo PuiMatchTwo { get; set; }

    public bool Exist
    {
      get
      {
        if (PcrStartOne != null || PcrStartTwo != null || PuiStartOne != null || PuiStartTwo != null)
          return true;
        else return false;
      }
    }
  }
}
