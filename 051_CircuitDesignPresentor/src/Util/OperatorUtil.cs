/*
 * Performs three-way merges that apply the differences between two versions to a third, either for
 * dictionaries or for glue points compared element by element. The Subtract helpers find what one
 * side holds and the other lacks. Each Merge then removes from the target what only the first side
 * had and adds what only the second side has.
 */
using CircuitDesignPackage.Misc;
using CircuitDesignPackage.Schematic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;

namespace CircuitDesignPresentor.Util
{
  public static class OperatorUtil
  {
    /// <summary>
    /// Only key presence is compared. With pvtDic {a, b} and cmpDic {b, c}, a is removed from
    /// mergeDic and c is set, while b stays as mergeDic has it, even if its value differs between
    /// the two.
    /// </summary>
    public static void Merge<K, V>(Dictionary<K, V> mergeDic, Dictionary<K, V> pvtDic, Dictionary<K, V> cmpDic)
    {
      var minus1 = Subtract(pvtDic, cmpDic);
      foreach (var kv in minus1)
      {
        mergeDic.Remove(kv.Key);
      }

      var minus2 = Subtract(cmpDic, pvtDic);
      foreach (var kv in minus2)
      {
        // If mergeDic already holds the key, its value is replaced.
        mergeDic[kv.Key] = kv.Value;
      }
    }

    public static void Merge(List<GluePoint> mergeGps, List<GluePoint> pvtGps, List<GluePoint> cmpGps)
    {
      // The lists are paired by index, so all three must line up glue point for glue point; the
      // asserts check the counts only in debug builds.
      Debug.Assert(mergeGps.Count == pvtGps.Count);
      Debug.Assert(pvtGps.Count == cmpGps.Count);
      for (int i = 0, cnt = pvtGps.Count; i < cnt; i++)
      {
        Merge(mergeGps[i], pvtGps[i], cmpGps[i]);
      }
    }

    public static void Merge(GluePoint mergeGp, GluePoint pvtGp, GluePoint cmpGp)
    {
      var minus1 = Subtract(pvtGp, cmpGp);
      foreach (var kv in minus1)
      {
        mergeGp.RmvGluer(kv.SchemSegmentId);
      }

      var minus2 = Subtract(cmpGp, pvtGp);
      foreach (var kv in minus2)
      {
        mergeGp.AddGlue(kv);
      }
    }

    /// <summary>
    /// Returns the entries of dic1 whose key is absent from dic2; values are never compared, and an
    /// empty dic1 gives an empty list.
    /// </summary>
    public static List<KeyValuePair<K, V>> Subtract<K, V>(Dictionary<K, V> dic1, Dictionary<K, V> dic2)
    {
      List<KeyValuePair<K, V>> backSub = new List<KeyValuePair<K, V>>();
      foreach (var kv1 in dic1)
      {
        if (!dic2.ContainsKey(kv1.Key))
          backSub.Add(new KeyValuePair<K, V>(kv1.Key, kv1.Value));
      }
      return backSub;
    }

    public static List<GlueElement> Subtract(GluePoint gp1, GluePoint gp2)
    {
      List<GlueElement> backSub = new List<GlueElement>();
      foreach (var gl in gp1.Glueiers)
      {
        if (!gp2.Contains(gl))
        {
          backSub.Add(gl);
        }
      }
      return backSub;
    }

    private static Dictionary<string, string> GenerateSpecToWireIds(List<WireSpec> wires)
    {
      StringBuilder sb = new StringBuilder();
      Dictionary<string, string> specVsWireId = new Dictionary<string, string>();
      foreach (var ws in wires)
      {
        sb.Clear();
        sb.Append(ws.Material);
        sb.Append(ws.CSA);
        sb.Append(ws.Color);
        string key = sb.ToString();
        if (specVsWireId.ContainsKey(key)) continue;
        else specVsWireId.Add(key, ws.Id);
      }
      return specVsWireId;
    }
  }
}
