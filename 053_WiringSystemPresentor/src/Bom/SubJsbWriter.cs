/*
 * Builds a short bind symbol for one SubRecord from a left, middle and right part and stores their
 * concatenation in the record's ShortBindSymbol. Write first resets the three parts, then marks
 * the left and right parts from multibind numbers shared with other united subs. After that it
 * overwrites the parts according to center strips, double joints or a single joint. The parts are
 * instance fields shared with WriteCenterStripMainWireforJSB, so that helper's results reach the
 * symbol only through them, and jointBranch finds where a joint sits among the front record's mid
 * strips.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WiringSystem.Presentor.Bom
{
    class SubJsbWriter
    {
        /// <summary>
        /// jbp places the joint and mbp places the multibind for center-strip records, and
        /// stripNumToOrderNum maps a joint number to the order number written into the right part.
        /// </summary>
        public void Write(SubWriteInfo swi, BindPosition jbp, BindPosition mbp, Dictionary<int, int> stripNumToOrderNum)
        {
            //左连接部分标注为“W”,中心部分标注为"M",右连接部分标注为"T"
            //统携线右连接为"T"(左连接为"W")
            SubRecord frontSub = swi.FrontSub;
            SubRecord currSub = swi.CurrSub;
            SubRecord rearSub = swi.RearSub;
            int numOfUnities = swi.NumOfUnities;
            List<SubRecord> unitedSubs = swi.UnitedSubs;
            int currIdx = swi.CurrIdx;

            // With at least two united subs every part starts as "-", otherwise as "", so a lone
            // sub with nothing marked ends with an empty symbol.
            vjcL = numOfUnities >= 2 ? "-" : "";
            vjcM = numOfUnities >= 2 ? "-" : "";
            vjcR = numOfUnities >= 2 ? "-" : "";
            if (currSub.Left.MultibindNumber > 0)
            {
                int multibindNumber = currSub.Left.MultibindNumber;
                for (int i = 0; i < numOfUnities; i++)
                {
                    // The current sub is skipped, so a match comes from another united sub with
                    // the same multibind number on either side; for example, with currIdx 1 a
                    // match at index 0 gives "W" and one at index 2 gives "T".
                    if ((unitedSubs[i].Left.MultibindNumber != multibindNumber && unitedSubs[i].Right.MultibindNumber != multibindNumber) || currIdx == i)
                        continue;

                    vjcL = i <= currIdx ? "W" : "T";
                    break;
                }
            }
            if (currSub.Right.MultibindNumber > 0)
            {
                int multibindNumber = currSub.Right.MultibindNumber;
                for (int i = 0; i < numOfUnities; i++)
                {
                    if ((unitedSubs[i].Left.MultibindNumber != multibindNumber && unitedSubs[i].Right.MultibindNumber != multibindNumber) || currIdx == i)
                        continue;

                    vjcR = i <= currIdx ? "W" : "T";
                    break;
                }
            }
            // Center strips take precedence over joint handling, and a purely multibinded record
            // without center strips keeps only the multibind marks.
            if (currSub.HasCenterStrips)
            {
                WriteCenterStripMainWireforJSB(currSub, jbp, mbp);
            }
            else if (!currSub.IsPureMultibinded)
            {
                if (currSub.HasDoubleJoints)
                {
                    // "ARB" is the default for double joints and is kept for special wires.
                    vjcL = "A";
                    vjcM = "R";
                    vjcR = "B";

                    //the main wire of shield core does not include branch
                    if (!HarnessAppSettings.isSpecialWire(currSub.CircuitName))
                    {
                        string mNo = "0";
                        if (frontSub == null)
                        {
                            vjcL = "A"; vjcM = "B"; vjcR ="0";
                        }
                        else
                        {
                            if (jointBranch(currSub.Left.JointNumber, frontSub, out mNo))
                            {
                                vjcL = "A"; vjcM = "B"; vjcR =mNo;
                            }
                            // If the front record's mid strips hold both joints, this right-joint
                            // result replaces the left-joint one.
                            if (jointBranch(currSub.Right.JointNumber, frontSub, out mNo))
                            {
                                vjcL = "-"; vjcM = "R"; vjcR = mNo;
                            }
                        }
                    }
                }
                else//一个joint
                {
                    bool existMultibindNumber = false;
                    //左侧连接点
                    if (currSub.Left.JointNumber > 0)
                    {
                        vjcM = "B";
                        // Dictionary keys are unique, so at most one entry matches and the right
                        // part becomes its order number.
                        foreach (var jntNoWithMNo in stripNumToOrderNum.Where(i1 => i1.Key == currSub.Left.JointNumber))
                        {
                            vjcR = jntNoWithMNo.Value.ToString();
                            existMultibindNumber = true;
                        }
                        if (!existMultibindNumber)
                        {
                            vjcL = "-";//在TopWireGroup中负责绘制L侧的连接器符号
                            // The middle becomes "S" with no front record, "E" with a front but no
                            // rear record, and "-" otherwise.
                            vjcM = (frontSub == null) ? "S" : (rearSub == null ? "E" : "-");
                            // A "W" or "T" set earlier from a multibind match is kept in the right
                            // part.
                            if (vjcR == "-")
                                vjcR = "B";
                        }
                    }
                    if (currSub.Right.JointNumber > 0)//右侧连接点存在
                    {
                        vjcM = "A";

                        foreach (var jntNoWithMNo in stripNumToOrderNum.Where(i1 => i1.Key == currSub.Right.JointNumber))
                        {
                            vjcR = jntNoWithMNo.Value.ToString();
                            // The flag carries over from the left-joint check, so a match there
                            // also skips the fallback below.
                            existMultibindNumber = true;
                        }
                        if (!existMultibindNumber)
                        {
                            if (vjcL == "-")
                                vjcL = "A";

                            vjcM = (frontSub == null) ? "S" : (rearSub == null ? "E" : "-");
                            vjcR = "-";//在TopWireGroup中负责绘制R侧的连接器符号
                        }
                    }
                }
            }
            // "---" means no part changed from the multi-unity defaults, and the record's existing
            // symbol is then left as it is.
            if ((vjcL + vjcM + vjcR) == "---")
                return;

            currSub.ShortBindSymbol = vjcL + vjcM + vjcR;
        }
        bool jointBranch(int jntNo, SubRecord subRec, out string mNo)
        {
            mNo = "0";
            if (subRec == null)
                return false;
            // Returns the first mid strip with the joint; mNo is "0" when there is a single mid
            // strip, otherwise its 1-based position, so a match at index 1 of three strips gives
            // "2".
            int count = subRec.MidStrips.Count;
            for (int i = 0; i < count; i++)
            {
                if (subRec.MidStrips[i].JointNumber.Equals(jntNo))
                {
                    mNo = (count == 1 ? "0" : (i + 1).ToString());
                    return true;
                }
            }
            return false;
        }
        private void WriteCenterStripMainWireforJSB(SubRecord currWsr, BindPosition jbp, BindPosition mbp)
        {
            int totalLinksOfWire = currWsr.TotalLinks;
            // With one link only the middle is set, so any left or right multibind marks from
            // Write remain.
            if (totalLinksOfWire == 1)//一一绑定
            {
                vjcM = "M";
                return;
            }
            int count = currWsr.MidStrips.Count;

            // Front multibind positions give "W" and rear ones give "T" on the matching side.
            if (mbp == BindPosition.LeftFront)
                vjcL = "W";
            else if (mbp == BindPosition.RightFront)
                vjcR = "W";
            else if (mbp == BindPosition.LeftRear)
                vjcL = "T";
            else if (mbp == BindPosition.RightRear)
                vjcR = "T";
            // Without mid strips the joint side is shown in the middle, "B" for left and "A" for
            // right.
            if (count < 1)//不存在中排
            {
                if (jbp == BindPosition.LeftFront)
                {
                    vjcM = "B";
                }
                else if (jbp == BindPosition.LeftRear)
                {
                    vjcM = "B";
                }
                if (jbp == BindPosition.RightFront)
                {
                    vjcM = "A";
                }
                else if (jbp == BindPosition.RightRear)
                {
                    vjcM = "A";
                }
            }
            else
            {
                // With mid strips the middle is "M" and the joint goes on its own side,
                // overwriting any multibind mark there; for example, mbp RightRear and jbp
                // LeftFront give "BMT".
                vjcM = "M";
                if (jbp == BindPosition.LeftFront)
                {
                    vjcL = "B";
                }
                else if (jbp == BindPosition.LeftRear)
                {
                    vjcL = "B";
                }
                if (jbp == BindPosition.RightFront)
                {
                    vjcR = "A";
                }
                else if (jbp == BindPosition.RightRear)
                {
                    vjcR = "A";
                }
            }
        }

        /// <summary>
        /// Write resets these parts at the start of every call.
        /// </summary>
        string vjcL = "";
        string vjcM = "";
        string vjcR = "";
    }
}
