/*
 * Builds wire and multicore display names from a wire's slash-separated Dummy string and its
 * visibility flags, and gathers the undo actions that reposition a pin's name and plate texts.
 * Dummy holds five slots read by index: 0 harness code, 1 CSA, 2 color, 3 option and 4 material.
 * The wire name itself comes from the entity rather than from Dummy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Setting;
using GuiLabs.Undo;
using ZenbeNex.Kernel;
using Lemonade;
using System.Diagnostics;
namespace CircuitDesignPresentor.Create.Text
{
    /// <summary>
    /// 케이블 스키매틱의 이름 및 plate를 생성하는 유틸
    /// </summary>
    public static class NameCreationUtil
    {
        /// <summary>
        /// Shared by every call to ReplaceDummyVal; it is cleared before each use, so it carries
        /// nothing between calls.
        /// </summary>
        static StringBuilder _sb = new StringBuilder();

        /// <summary>
        /// VisibleAttributes의 name을 고려해 name에 들어갈 단어를 합침
        /// </summary>
        public static string GetWireNameConsiderVisibleAttr(EntityPack ce, string pattern)
        {
            List<string> visibles = new List<string>();
            var we = ce as WireEntity;
            // Anything other than a WireEntity gives an empty name.
            if (we == null) return string.Empty;
            Debug.Assert(we.VisibleAttributes.ContainsKey("Init"));       //VisibleAttributes("Init")이 변하면, AttrToText에서 name text가 여러번 재생성됩니다
            var dummies = new List<string>();
            // The order added here is the order Composite receives; index -1 means the entity's
            // Name is used instead of a Dummy slot.
            dummies.Add(DummyAttrVal(we, "Name", -1));
            dummies.Add(DummyAttrVal(we, "Material", 4));
            dummies.Add(DummyAttrVal(we, "Color", 2));
            dummies.Add(DummyAttrVal(we, "CSA", 1));
            dummies.Add(DummyAttrVal(we, "Option", 3));
            dummies.Add(DummyAttrVal(we, "HarnessCode", 0));
            // Hidden attributes arrive as empty strings, so the pattern always gets six entries in
            // the same fixed order.
            string name = WireNameCompositionCodes.Composite(pattern, dummies);
            return name;
        }

        public static bool ReplaceDummyVal(WireEntity we, string propName, int idx)
        {
            string dummy = we.Dummy;
            char ch = '/';
            string[] results = dummy.Split(ch);
            // Exactly five slots are required; any other count leaves Dummy unchanged and returns
            // false. idx must lie between 0 and 4.
            if (results == null || results.Length != 5) return false;
                     
            results[idx] = propName;
            int length = results.Length;
            int lengthm1 = length - 1;
            _sb.Clear();

            // Rejoins the slots with '/'. For example, "A/B/C/D/E" with idx 2 and "X" becomes
            // "A/B/X/D/E".
            for (int i = 0; i < length; i++)
            {
                _sb.Append(results[i]);
                if (i < lengthm1)
                    _sb.Append("/");
            }

            we.Dummy = _sb.ToString();
            return true;
        }

        private static string DummyAttrVal(WireEntity we, string propName, int idx)
        {
            string result = "";
            // An attribute counts as visible only when its flag is exactly 1; a missing key or any
            // other value gives "".
            if (we.VisibleAttributes.ContainsKey(propName) 
                && we.VisibleAttributes[propName] == 1)
            {
                if (idx < 0)
                    result = we.Name;
                else
                    result = ParseDummyAttrVal(we.Dummy, propName, idx);
            }
            return result;
        }

        private static string ParseDummyAttrVal(string dummy, string propName, int idx)
        {
            char ch = '/';
            // An out-of-range index or an empty slot gives "". For example, "H/1.5//O/M" with idx
            // 2 yields "".
            if (dummy.Split(ch).IsValidIndex(idx))
            {
                string dummyPropName = dummy.Split(ch)[idx];
                if (!string.IsNullOrEmpty(dummyPropName))
                    return dummyPropName;
            }
            return string.Empty;
        }

        private static void AddWireDummies(List<string> dummies, WireEntity we, string propName, int idx)
        {
            char ch = '/';
            int init = we.VisibleAttributes["Init"];    //원인 추적 : 속성들이 초기화되었는지 아닌지

            //1.기본값
            if (init == 0)
            {
                // While Init is 0, a slot is added only when its attribute is flagged visible.
                if (we.VisibleAttributes.ContainsKey(propName) && we.VisibleAttributes[propName] == 1)
                {
                    if (we.Dummy.Split(ch).IsValidIndex(idx))
                    {
                        string name = we.Dummy.Split(ch)[idx];
                        if (!string.IsNullOrEmpty(name))
                            dummies.Add(name);
                    }
                }
            }

            //2.사용자가 입력한 값
            else
            {
                // Once Init is nonzero, any non-empty slot is added, whatever the visibility flags
                // say.
                if (we.Dummy.Split(ch).IsValidIndex(idx))
                {
                    string name = we.Dummy.Split(ch)[idx];
                    if (!string.IsNullOrEmpty(name))
                        dummies.Add(name);
                }
            }
        }

        /// <summary>
        /// 멀티코어를 구성하는 wire의 더미 name의 머트리얼을 가져와서 맨뒤에 숫자만 빼고 추가
        /// </summary>
        public static string AddMulticoreDummies(string mcName, List<EntityPack> wireEntities, EntityType subType)
        {
            //머트리얼과 Entity.Id 함께 입력
            Dictionary<string, string> materialMcDic = new Dictionary<string, string>();
            foreach (var en in wireEntities)
            {
                if (en == null)
                    continue;

                // Reads the material from slot 4; wires without one are left out of the decision.
                string[] ds = en.Dummy.Split('/');
                string dMaterial = ds.IsValidIndex(4) ? ds[4] : string.Empty;
                if (string.IsNullOrEmpty(dMaterial))
                    continue;

                // Keeps one entry per entity Id, and the first one wins.
                if(materialMcDic.ContainsKey(en.Id))
                    continue;

                materialMcDic.Add(en.Id, dMaterial);
            }

            //이름에 머트리얼 IDSL 추가(숫자만!)
            if (materialMcDic.Count > 0)
            {
                List<string> materials = materialMcDic.Values.Distinct().ToList();
                // Renaming happens only when all collected wires share one material; with mixed
                // materials or none, mcName is returned unchanged.
                if (materials.Count() == 1)
                {
                    string tempStr = "";
                    // Keeps only the digits, so "MC-12a" gives "12".
                    string num = Regex.Replace(mcName, @"\D", "");  //숫자만 추출

                    if (subType == EntityType.MulticoreBS)
                    {
                        tempStr = "_BS_";
                    }
                    else if (subType == EntityType.MulticoreT)
                    {
                        tempStr = "T_";
                    }
                    else
                    {
                        tempStr = "_";
                    }

                    tempStr += num;

                    // Example: material "M", mcName "MC12" and MulticoreBS give "M_BS_12";
                    // MulticoreT gives "MT_12"; any other type gives "M_12".
                    mcName = materials.First() + tempStr;
                }
            }

            return mcName;
        }


        public static List<AbstractAction> PinFollowTextUpdator(ICircuitDesign design, SchmConn pinSchm, IRectangle2D pinBoundary, ZenbeNex.Direction figDirect)
        {
            List<AbstractAction> acts = new List<AbstractAction>();

            // A null pin or boundary returns an empty action list.
            if (pinSchm == null || pinBoundary == null) return acts;

            PinTextCreator pinCreator = new PinTextCreator(design, pinSchm, pinBoundary, figDirect);
            // The name text actions come first and the plate text actions after them, in that list
            // order.
            acts.AddRange(pinCreator.UpdateRepositionActions("Name"));

            PlateTextCreator plateCreator = new PlateTextCreator(design, pinSchm, pinBoundary, figDirect, SystemVariables.UserInput);
            acts.AddRange(plateCreator.UpdateRepositionActions("Plate"));

            return acts;
        }

    }
}
