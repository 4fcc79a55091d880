/*
 * Gathers, for one item, the assignment models, part data and derived numbers that the item needs,
 * grouped by kind: connector, fuse, diode or relay, tube, clip, tapes, joints, protector, grommet
 * and other items. Blanking is a small record of a cavity library id, a key and a count. Both
 * constructors leave lists and dictionaries empty, strings empty, numbers at zero and model
 * references null, so a new instance can be filled in piece by piece.
 */
using System.Collections.Generic;
using WiringSystem.Model;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Model.Parts;
using WiringSystem.Model.Topology;

namespace WiringSystem.Presentor.Report.Processor
{
  public class BomInfo
  {

    public ItemCategory Category { get; set; }
    public ConnectorAssignment ConnModel { get; set; }
    public ConnectorHousing ConnPart { get; set; }
    public List<DefaultAssignment> ConnSubs { get; set; }

    public FuseAssignment Fuse { get; set; }
    public DiodeAssignment Diode { get; set; }
    public RelayAssignment Relay { get; set; }
    public List<Cavity> GrWaterProof { get; set; }
    public List<Blanking> Blankings { get; set; }

    public TubeAssignment TubeModel { get; set; }
    public Segment TubeSegModel { get; set; }
    public List<Tube> TubeLib { get; set; }
    public double TubeSegDiameter { get; set; }

    public ClipAssignment ClipModel { get; set; }

    public MarkingTapeAssignment MarkingTapeModel { get; set; }
    public double MarkingTapeSegDiameter { get; set; }

    public OptionTapeAssignment OptTapeModel { get; set; }
    public bool OptTapeQtyUserInput { get; set; }
    public double OptTapeSegDiameter { get; set; }

    public CrossTapeAssignment CrossTapeModel { get; set; }
    public List<string> CrossTapeSegmentTappingTypes { get; set; }
    public double CrossTapeSegDiameter { get; set; }

    public StripSplitJointAssignment ShieldJointModel { get; set; }
    public bool IsShiedJoint { get; set; }
    public bool IsEthernetJoint { get; set; }

    public ProtectionAssignment ProtectorModel { get; set; }
    public string ProtectorPartNumber { get; set; }
    public Dictionary<string, double> ProtectorOil { get; set; }

    public GrommetAssignment GrommetModel { get; set; }
    public string GrommetPartNumber { get; set; }
    public Dictionary<string, double> GrommetOil { get; set; }

    public EtcAssignment EtcModel { get; set; }
    public string EtcPartNumber { get; set; }
    public string EtcProcess { get; set; }
    public string EtcUnit { get; set; }
    public double EtcQty { get; set; }

    /// <summary>
    /// Collections are created here rather than left null, so callers can add to them or loop over
    /// them without a null check. Strings start empty, so an unset part number reads as blank
    /// rather than null.
    /// </summary>
    public BomInfo()
    {
      // Category stays ItemCategory.None until a caller sets it.
      Category = ItemCategory.None;
      ConnModel = null;
      ConnPart = null;
      ConnSubs = new List<DefaultAssignment>();

      Fuse = null;
      Diode = null;
      Relay = null;
      GrWaterProof = new List<Cavity>();
      Blankings = new List<Blanking>();

      TubeModel = null;
      TubeSegModel = null;
      TubeLib = new List<Tube>();
      TubeSegDiameter = 0.0;

      ClipModel = null;

      MarkingTapeModel = null;
      MarkingTapeSegDiameter = 0.0;

      OptTapeModel = null;
      OptTapeQtyUserInput = false;
      OptTapeSegDiameter = 0.0;

      CrossTapeModel = null;
      CrossTapeSegmentTappingTypes = new List<string>();
      CrossTapeSegDiameter = 0.0;

      ShieldJointModel = null;
      // IsEthernetJoint is not assigned here, but it still starts false because that is the
      // default for a bool.
      IsShiedJoint = false;

      ProtectorModel = null;
      ProtectorPartNumber = string.Empty;
      ProtectorOil = new Dictionary<string, double>();

      GrommetModel = null;
      GrommetPartNumber = string.Empty;
      GrommetOil = new Dictionary<string, double>();

      EtcModel = null;
      EtcPartNumber = string.Empty;
      EtcProcess = string.Empty;
      EtcUnit = string.Empty;
      EtcQty = 0.0;
    }

  }

  /// <summary>
  /// Its constructor sets both strings to empty and Count to zero, so an unfilled record has blank
  /// fields and no quantity.
  /// </summary>
  public class Blanking
  {
    public string CavLibId { get; set; }
    public string Key { get; set; }
    public int Count { get; set; }

    public Blanking()
    {
      CavLibId = string.Empty;
      Key = string.Empty;
      Count = 0;
    }
  }
}
