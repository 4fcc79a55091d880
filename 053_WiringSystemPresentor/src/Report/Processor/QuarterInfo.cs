/*
 * Holds values for one node: its id, a branch number, the tapping types and largest diameter of
 * its segments, and tree fields typed as string, CstType or CstType2.
 */
using System.Collections.Generic;
using WiringSystem.Presentor.Tool;
using static WiringSystem.Presentor.Tool.Attributes;

namespace WiringSystem.Presentor.Report.Processor
{
  public class QuarterInfo
  {
    public string QuarterNodeId { get; set; }

    public int Branch { get; set; }

    public List<string> SegmentsTapping { get; set; }
    public double MaxSegmentDiameter { get; set; }
    public string TreeOne { get; set; }
    public CstType TreeTwo { get; set; }
    public CstType TreeThr { get; set; }

    public CstType Etc { get; set; }

    public CstType2 Tree2One { get; set; }
    public CstType2 Tree2Two { get; set; }
    public CstType2 Tree2Thr { get; set; }

    /// <summary>
    /// Nothing is set here, so SegmentsTapping and TreeOne start null and the numbers start at
    /// zero.
    /// </summary>
    public QuarterInfo()
    {
    }
  }
}
