/*
 * Three-way merge helpers in which pvt is the base state and cmp the changed state. Whatever was
 * removed or added between them is applied to the merge target, for dictionaries by key and for
 * glue points by glue element. GetWireSpecs reads wire library data and maps each material, CSA
 * and colour combination to one wire id.
 */
using System.Collections.Generic;
using System.Diagnostics;

using System.Text;
using CircuitDesignPackage.Misc;
using CircuitDesignPresentor.Helper;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPackage;
using NetDataPkg.LibBaseData;
using CircuitDesignPackage.Schematic;

namespace CircuitDesignPresentor.Util
{
	public static class OperatorUtil
	{
		/// <summary>
		/// Applies the change from pvtDic to cmpDic onto mergeDic: keys dropped are removed, keys
		/// new are added. A new key that mergeDic already holds gets its value replaced.
		/// </summary>
		public static void Merge<K, V>(Dictionary<K, V> mergeDic, Dictionary<K, V> pvtDic, Dictionary<K, V> cmpDic)
		{
			List<KeyValuePair<K, V>> l1_2 = Subtract<K, V>(pvtDic, cmpDic);
			foreach (var kv in l1_2)
			{
				mergeDic.Remove(kv.Key);
			}

			List<KeyValuePair<K, V>> l2_1 = Subtract<K, V>(cmpDic, pvtDic);
			foreach (var kv in l2_1)
			{
				mergeDic[kv.Key] = kv.Value;
			}
		}

		/// <summary>
		/// Glue points are paired by index, so the three lists must be the same length and in the
		/// same order. The checks run only in debug builds.
		/// </summary>
		public static void Merge(List<GluePoint> mergeGps, List<GluePoint> pvtGps, List<GluePoint> cmpGps)
		{
			Debug.Assert(mergeGps.Count == pvtGps.Count);
			Debug.Assert(pvtGps.Count == cmpGps.Count);
			
			var cnt = pvtGps.Count;
			for (int i = 0; i < cnt; ++i)
			{
				Merge(mergeGps[i], pvtGps[i], cmpGps[i]);
			}
		}

		/// <summary>
		/// Lost glue elements are removed by their segment id, and gained ones are added.
		/// </summary>
		public static void Merge(GluePoint mergeGp, GluePoint pvtGp, GluePoint cmpGp)
		{
			List<GlueElement> gp_lost = Subtract(pvtGp, cmpGp);
			foreach (var segConn in gp_lost)
			{
				mergeGp.RmvGluer(segConn.SchemSegmentId);
			}

			List<GlueElement> gp_gain = Subtract(cmpGp, pvtGp);
			foreach(var segConn in gp_gain)
			{
				mergeGp.AddGlue(segConn);
			}
		}

		/// <summary>
		/// Returns the pairs of dic1 whose keys are missing from dic2, with dic1's values, in
		/// dic1's enumeration order.
		/// </summary>
		public static List<KeyValuePair<K, V>> Subtract<K, V>(Dictionary<K, V> dic1, Dictionary<K, V> dic2)
		{
			List<KeyValuePair<K, V>> kvs = new List<KeyValuePair<K, V>>();
			foreach (var kv in dic1)
			{
				if (!dic2.ContainsKey(kv.Key))
					kvs.Add(new KeyValuePair<K, V>(kv.Key, kv.Value));
			}
			return kvs;
		}

		/// <summary>
		/// Membership is decided by gp2.Contains on each element of gp1.
		/// </summary>
		public static List<GlueElement> Subtract(GluePoint gp1, GluePoint gp2)
		{
			List<GlueElement> segConns = new List<GlueElement>();
			foreach (var segConn in gp1.Glueiers)
			{
				if (!gp2.Contains(segConn))
				{
					segConns.Add(segConn);
				}
			}
			return segConns;
		}

		/// <summary>
		/// Returns null if any of the three database queries returns null. A wire is left out when
		/// it lacks a material or physical record, or has an empty material, colour or part number,
		/// or a CSA of zero.
		/// </summary>
		public static Dictionary<string, string> GetWireSpecs()
		{
			// DB에서 공개된 모든 wire를 대상으로 하여, 허용할 정보인지 check
			List<WireSpec> wireSpecs = new List<WireSpec>();
			List<LibraryBasis> datas = DBCommand.GetBaseDatas("Wire");
			if (datas == null) return null;
			Dictionary<string, ETCData> materials = DBCommand.GetETCDatas("Wire");
			if (materials == null) return null;
			Dictionary<string, PhysicalData> csas = DBCommand.GetPhysicalDatas("Wire");
			if (csas == null) return null;

			foreach (var data in datas)
			{
				if (!materials.ContainsKey(data.Id)) continue;
				if (!csas.ContainsKey(data.Id)) continue;
				if (string.IsNullOrEmpty(materials[data.Id].Material)) continue;
				if (csas[data.Id].CSA == 0.0) continue;
				if (string.IsNullOrEmpty(materials[data.Id].Color)) continue;
				if (string.IsNullOrEmpty(data.PARTNo)) continue;

				wireSpecs.Add(new WireSpec()
				{
					Id = data.Id,
					Material = materials[data.Id].Material,
					CSA = csas[data.Id].CSA.ToString(),
					Color = materials[data.Id].Color,
				});
			}
			Dictionary<string, string> specToId = GenerateSpecToWireIds(wireSpecs);
			return specToId;
		}

		/// <summary>
		/// The key is material, CSA text and colour joined with no separator, for example "Cu" +
		/// "0.5" + "RD" gives "Cu0.5RD". The first wire with a given key keeps it, and later ones
		/// are skipped.
		/// </summary>
		private static Dictionary<string, string> GenerateSpecToWireIds(List<WireSpec> wires)
		{
			// material, csa, color를 이어 붙인 spec별로 첫 wire의 id를 정리
			StringBuilder sb = new StringBuilder();
			Dictionary<string, string> _specToWireId = new Dictionary<string, string>();
			foreach (var wire in wires)
			{
				sb.Clear();
				sb.Append(wire.Material);
				sb.Append(wire.CSA);
				sb.Append(wire.Color);
				var spec = sb.ToString();

				if (_specToWireId.ContainsKey(spec)) continue;
				_specToWireId.Add(spec, wire.Id);
			}
			return _specToWireId;
		}
	}
}
