/*
 * Turns attribute lists read from drawing blocks into the wiring model. The three template methods
 * read named attributes, change the one TemplateAssignment stored under "TemplateFigure", then
 * copy the template and approval-table figures, delete both with TemplateDeletion and rebuild them
 * through EditTemplateAction using the copies. convertBlock and convertFigure scale a shape by the
 * shared dRat about the origin and add it with CreateFigureAction. The create*Map methods only
 * fill the shared static dictionaries circuitMap, connectorMap, groupCirMap, conSubMap and
 * unAddConSubMap, and set isGroupSave when a non-default group is met.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZenbeNex.Command;
// using ZenbeNex.Converter; (no file declares this namespace)
using ZenbeNex;
using ZenbeNex.Kernel;
using WiringSystem.Model;
using WiringSystem.Model.Connectivity;
using Lemonade.Mathmatics;
// using WiringSystem.Model.Wiring; (no file declares this namespace)
// using WiringSystem.Model.Base; (no file declares this namespace)
using DevExpress.XtraEditors;
using WiringSystem.Model.Foundation;
using WiringSystem.Model.Parts;
using WiringSystem.Model.PartAssignments;
using WiringSystem.Presentor.Data;
using WiringSystem.Presentor.CompositeAction;
// using WiringSystem.Presentor.CompositeAction.CreateAction; (no file declares this namespace)
using WiringSystem.Presentor.CompositeAction.DeleteAction;
using WiringSystem.Presentor.Management;

namespace WiringSystem.Presentor.Helper
{
  public partial class ConvertHelper
  {
    #region Template Data 수정 부분 함수
    /// <summary>
    /// Reads eight ID/quantity pairs, ETC_ID/ETC_QTY and then ETC_ID1/ETC_QTY1 through
    /// ETC_ID7/ETC_QTY7, and appends them to the existing MaterialList rather than replacing it, so
    /// each call adds its entries again.
    /// </summary>
    private static void convertETCTemplate(List<string> blkAtt)
    {
      string ETC_ID = getBlockEntity(blkAtt, "ETC_ID");
      string ETC_QTY = getBlockEntity(blkAtt, "ETC_QTY");

      string ETC_ID1 = getBlockEntity(blkAtt, "ETC_ID1");
      string ETC_QTY1 = getBlockEntity(blkAtt, "ETC_QTY1");

      string ETC_ID2 = getBlockEntity(blkAtt, "ETC_ID2");
      string ETC_QTY2 = getBlockEntity(blkAtt, "ETC_QTY2");

      string ETC_ID3 = getBlockEntity(blkAtt, "ETC_ID3");
      string ETC_QTY3 = getBlockEntity(blkAtt, "ETC_QTY3");

      string ETC_ID4 = getBlockEntity(blkAtt, "ETC_ID4");
      string ETC_QTY4 = getBlockEntity(blkAtt, "ETC_QTY4");

      string ETC_ID5 = getBlockEntity(blkAtt, "ETC_ID5");
      string ETC_QTY5 = getBlockEntity(blkAtt, "ETC_QTY5");

      string ETC_ID6 = getBlockEntity(blkAtt, "ETC_ID6");
      string ETC_QTY6 = getBlockEntity(blkAtt, "ETC_QTY6");

      string ETC_ID7 = getBlockEntity(blkAtt, "ETC_ID7");
      string ETC_QTY7 = getBlockEntity(blkAtt, "ETC_QTY7");

      string key = "TemplateFigure";
      IFigure templateFigure = m_Design.Presentor.FigureContainer.FindFigure(key);
      IFigure apprTableFigure = m_Design.Presentor.FigureContainer.FindFigure("_ApprovalTable");
      TemplateAssignment oldAssignment = m_Design.Document.PartAssignments.FindItem<TemplateAssignment>(key);

            List<RevisionMaterial> list = new List<RevisionMaterial>();
            if(!string.IsNullOrEmpty(ETC_ID))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID, Qty = Convert.ToDouble(ETC_QTY), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID1))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID1, Qty = Convert.ToDouble(ETC_QTY1), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID2))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID2, Qty = Convert.ToDouble(ETC_QTY2), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID3))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID3, Qty = Convert.ToDouble(ETC_QTY3), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID4))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID4, Qty = Convert.ToDouble(ETC_QTY4), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID5))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID5, Qty = Convert.ToDouble(ETC_QTY5), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID6))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID6, Qty = Convert.ToDouble(ETC_QTY6), Unit = "EA", Work = "A" });
            if (!string.IsNullOrEmpty(ETC_ID7))
                list.Add(new RevisionMaterial { InternalNumber = ETC_ID7, Qty = Convert.ToDouble(ETC_QTY7), Unit = "EA", Work = "A" });

            foreach (var item in list)
            {
                oldAssignment.MaterialList.Add(item);
            }

      // Each figure is copied before its TemplateDeletion runs, so the copy is taken while the
      // figure still exists; the copies, not the deleted originals, are what EditTemplateAction
      // receives.
      IFigure clone = templateFigure.Copy();
      TemplateDeletion tempDel = new TemplateDeletion(m_Design, templateFigure);
      tempDel.Execute();

            IFigure cloneApprTable = apprTableFigure.Copy();
      TemplateDeletion apprDel = new TemplateDeletion(m_Design, apprTableFigure);
      apprDel.Execute();

      // Rebuilds the template from the edited assignment together with both copied figures; it
      // must run after both deletions.
      EditTemplateAction editACT = new EditTemplateAction(m_Design, oldAssignment, clone, cloneApprTable);
      editACT.Execute();
    }
    /// <summary>
    /// Overwrites model, part name, part number, ECN date and ECN number on the template assignment
    /// with the block's values, including empty ones, then rebuilds the template figures the same
    /// way as convertETCTemplate.
    /// </summary>
    private static void convertTitleTemplate(List<string> blkAtt)
    {
      string Model = getBlockEntity(blkAtt, "MODEL");
      string PT_NA = getBlockEntity(blkAtt, "PT_NA");
      string PT_NO = getBlockEntity(blkAtt, "PT_NO");
      string ECN_DATE = getBlockEntity(blkAtt, "ECN_DATE");
      string ECN_NO = getBlockEntity(blkAtt, "ECN_NO");

      string key = "TemplateFigure";
      IFigure templateFigure = m_Design.Presentor.FigureContainer.FindFigure(key);
      IFigure apprTableFigure = m_Design.Presentor.FigureContainer.FindFigure("_ApprovalTable");
      TemplateAssignment oldAssignment = m_Design.Document.PartAssignments.FindItem<TemplateAssignment>(key);
      oldAssignment.Model = Model;
      oldAssignment.PartName = PT_NA;
      oldAssignment.PartNumber = PT_NO;
      oldAssignment.ECODate = ECN_DATE;
      oldAssignment.ECONo = ECN_NO;

      IFigure clone = templateFigure.Copy();
      TemplateDeletion tempDel = new TemplateDeletion(m_Design, templateFigure);
      tempDel.Execute();

      IFigure cloneApprTable = apprTableFigure.Copy();
      TemplateDeletion apprDel = new TemplateDeletion(m_Design, apprTableFigure);
      apprDel.Execute();

      EditTemplateAction editACT = new EditTemplateAction(m_Design, oldAssignment, clone, cloneApprTable);
      editACT.Execute();
    }
    /// <summary>
    /// Pairs REVn with the description attribute 변경내역n for n from 1 to 12.
    /// </summary>
    private static void convertRevisions(List<string> blkAtt)
    {
      string rev1 = getBlockEntity(blkAtt, "REV1");
      string rev2 = getBlockEntity(blkAtt, "REV2");
      string rev3 = getBlockEntity(blkAtt, "REV3");
      string rev4 = getBlockEntity(blkAtt, "REV4");
      string rev5 = getBlockEntity(blkAtt, "REV5");
      string rev6 = getBlockEntity(blkAtt, "REV6");
      string rev7 = getBlockEntity(blkAtt, "REV7");
      string rev8 = getBlockEntity(blkAtt, "REV8");
      string rev9 = getBlockEntity(blkAtt, "REV9");
      string rev10 = getBlockEntity(blkAtt, "REV10");
      string rev11 = getBlockEntity(blkAtt, "REV11");
      string rev12 = getBlockEntity(blkAtt, "REV12");

      string desc1 = getBlockEntity(blkAtt, "변경내역1");
      string desc2 = getBlockEntity(blkAtt, "변경내역2");
      string desc3 = getBlockEntity(blkAtt, "변경내역3");
      string desc4 = getBlockEntity(blkAtt, "변경내역4");
      string desc5 = getBlockEntity(blkAtt, "변경내역5");
      string desc6 = getBlockEntity(blkAtt, "변경내역6");
      string desc7 = getBlockEntity(blkAtt, "변경내역7");
      string desc8 = getBlockEntity(blkAtt, "변경내역8");
      string desc9 = getBlockEntity(blkAtt, "변경내역9");
      string desc10 = getBlockEntity(blkAtt, "변경내역10");
      string desc11 = getBlockEntity(blkAtt, "변경내역11");
      string desc12 = getBlockEntity(blkAtt, "변경내역12");

      string key = "TemplateFigure";
      IFigure templateFigure = m_Design.Presentor.FigureContainer.FindFigure(key);
      IFigure apprTableFigure = m_Design.Presentor.FigureContainer.FindFigure("_ApprovalTable");
      TemplateAssignment oldAssignment = m_Design.Document.PartAssignments.FindItem<TemplateAssignment>(key);
      // A pair is kept only when its REVn is non-empty; its description may be empty. The new list
      // replaces RevisionList as a whole, so revisions absent from the block are dropped.
      List<RevisionData> listRev = new List<RevisionData>();
      if (!string.IsNullOrEmpty(rev1))
        listRev.Add(new RevisionData { RevNo = rev1, Description = desc1 });
      if (!string.IsNullOrEmpty(rev2))
        listRev.Add(new RevisionData { RevNo = rev2, Description = desc2 });
      if (!string.IsNullOrEmpty(rev3))
        listRev.Add(new RevisionData { RevNo = rev3, Description = desc3 });
      if (!string.IsNullOrEmpty(rev4))
        listRev.Add(new RevisionData { RevNo = rev4, Description = desc4 });
      if (!string.IsNullOrEmpty(rev5))
        listRev.Add(new RevisionData { RevNo = rev5, Description = desc5 });
      if (!string.IsNullOrEmpty(rev6))
        listRev.Add(new RevisionData { RevNo = rev6, Description = desc6 });
      if (!string.IsNullOrEmpty(rev7))
        listRev.Add(new RevisionData { RevNo = rev7, Description = desc7 });
      if (!string.IsNullOrEmpty(rev8))
        listRev.Add(new RevisionData { RevNo = rev8, Description = desc8 });
      if (!string.IsNullOrEmpty(rev9))
        listRev.Add(new RevisionData { RevNo = rev9, Description = desc9 });
      if (!string.IsNullOrEmpty(rev10))
        listRev.Add(new RevisionData { RevNo = rev10, Description = desc10 });
      if (!string.IsNullOrEmpty(rev11))
        listRev.Add(new RevisionData { RevNo = rev11, Description = desc11 });
      if (!string.IsNullOrEmpty(rev12))
        listRev.Add(new RevisionData { RevNo = rev12, Description = desc12 });
      oldAssignment.RevisionList = listRev;

      IFigure clone = templateFigure.Copy();
      TemplateDeletion tempDel = new TemplateDeletion(m_Design, templateFigure);
      tempDel.Execute();

      IFigure cloneApprTable = apprTableFigure.Copy();
      TemplateDeletion apprDel = new TemplateDeletion(m_Design, apprTableFigure);
      apprDel.Execute();

      EditTemplateAction editACT = new EditTemplateAction(m_Design, oldAssignment, clone, cloneApprTable);
      editACT.Execute();
    }
    #endregion
    #region Instance Data 등록 및 수정 부분 함수
    /// <summary>
    /// Records the source FitBox in the shared orgFitBox, flattens the compound figure with
    /// ConvCompoundFigureToFigureList, wraps the pieces in a new CompoundFigure and scales it by
    /// dRat about (0, 0) before adding it to the figure container.
    /// </summary>
    private static void convertBlock(IFigure figure)
    {
      orgFitBox = figure.FitBox;
      List<IFigure> figureList = ConvCompoundFigureToFigureList(figure);
      CompoundFigure newFigure = new CompoundFigure(figureList);
      IFigure newFigure2 = newFigure.ScaleAt(dRat, new PointD(0, 0));

		  CreateFigureAction CreateAct = new CreateFigureAction(newFigure2, m_Design.Presentor.FigureContainer, m_Design.Presentor.SelectionService);
      CreateAct.Execute();
    }
    /// <summary>
    /// Same scaling and creation as convertBlock, but on Copy() of a single figure and without
    /// flattening or touching orgFitBox.
    /// </summary>
    private static void convertFigure(IFigure figure)
    {
      IFigure newFigure2 = figure.Copy().ScaleAt(dRat, new PointD(0, 0));

      CreateFigureAction CreateAct = new CreateFigureAction(newFigure2, m_Design.Presentor.FigureContainer, m_Design.Presentor.SelectionService);
      CreateAct.Execute();
    
    }
    /// <summary>
    /// Builds one CircuitReference from a circuit block and files it under its connector and pin.
    /// </summary>
    private static void createCircuitMap(List<string> blkAtt, string layer)
    {
      string cName = getBlockEntity(blkAtt, "CIR_NO");
      string cirCon = getBlockEntity(blkAtt, "CIR_CON");
      string cirPin = getBlockEntity(blkAtt, "CIR_PIN");
      string cirOth = getBlockEntity(blkAtt, "CIR_OTH");
      string cirOpt = getBlockEntity(blkAtt, "CIR_OPT");
      List<string> materials = new List<string>();

      // 회로OTH 변환
      string[] othArray = cirOth.Split('/');
      string plateMat = "";
      int adjustLength = 0;
      foreach (string str in othArray)
      {
        if (str.Contains("%")) // 피복색상
        {
          
          materials.Add(str.Replace("%", ""));
        }
        else if (str.Equals("G")) //사이드판넬
          plateMat = "G";
        else if (str.Equals("V")) // 비닐판넬
          plateMat = "V";
        else if (str.Contains("+") || str.Contains("-")) // 회로 여유길이
        {
          long result = 0;
          bool isInt = Int64.TryParse(str, out result);

          // A signed token that does not parse, such as "+1a", only shows a message; the length
          // stays 0 and the circuit is still recorded.
          if (isInt)
            adjustLength = Convert.ToInt32(str);
          else
            XtraMessageBox.Show("회로 여유길이를 변환할 수 없습니다.\n-회로번호 : " + cName + "\n-CIR_OTH : " + cirOth);
        }
      }

      // CircuitMap
      if (!circuitMap.ContainsKey(cirCon)) circuitMap.Add(cirCon, new Dictionary<string, List<CircuitReference>>());
      // Both map levels are created on first use, so several circuits can share one connector pin
      // and are appended to the same list.
      if (!circuitMap[cirCon].ContainsKey(cirPin)) circuitMap[cirCon].Add(cirPin, new List<CircuitReference>());

      // Collects the wire-list entries whose WireName equals the circuit number.
      var groupInfo = from cirData in wireList
                      where cirData.WireName.Equals(cName)
                      select cirData;

      // The first entry that is not empty on both sides decides the option: an empty wire option
      // or one equal to the block's gives the block option, an empty block option gives the wire
      // option, and two different ones combine as a product, e.g. wire "A" and block "B" give
      // "(A)*(B)". With no such entry, cirOpt stays CIR_OPT.
      foreach (var data in groupInfo)
      {
        string blockOptionStr = getBlockEntity(blkAtt, "CIR_OPT");

        if (string.IsNullOrEmpty(data.OptionExpression) && string.IsNullOrEmpty(blockOptionStr))
          continue;
        else if ((string.IsNullOrEmpty(data.OptionExpression) || blockOptionStr.Equals(data.OptionExpression)))
        {
          cirOpt = blockOptionStr;
          break;
        }
        else if (string.IsNullOrEmpty(blockOptionStr))
        {
          cirOpt = data.OptionExpression;
          break;
        }
        else
        {
          cirOpt = "(" + data.OptionExpression + ")*(" + getBlockEntity(blkAtt, "CIR_OPT") + ")";
          break;
        }
      }
      CircuitReference temp = new CircuitReference()
      {
        CircuitName = cName,
        OptionExpression = new OptionExpression { Content = cirOpt }
      };
      temp.Materials.AddRange(materials);
      temp.PlateMaterial = plateMat;
      temp.AdjustmentLength = adjustLength;

      circuitMap[cirCon][cirPin].Add(temp);

      // Only the first reference of a circuit name adds a group entry
      // "CIR,<group>,<name>,<option>", the group being the layer name without "GR". Layer "GR0003"
      // gives "0003" and sets isGroupSave; "GR0001" does not set it.
      if (!groupCirMap.ContainsKey(cName))
      {
        string realGroupNo = layer.Replace("GR", "");
        groupCirMap.Add(cName, "CIR," + realGroupNo + "," + cName + "," + cirOpt);
        if (!realGroupNo.Equals("0001")) isGroupSave = true;
      }
    }
    /// <summary>
    /// Builds a ConnectorAssignment from a connector block and stores it under the block's handle.
    /// </summary>
    private static void createConnectorMap(List<string> blkAtt, string bName, string handle)
    {
      string cNum = getBlockEntity(blkAtt, "C_NO");
      string cOption = getBlockEntity(blkAtt, "C_OPT");
      string cLoc = getBlockEntity(blkAtt, "C_LOC");
      string cOth = getBlockEntity(blkAtt, "C_OTH");
      string cLink = getBlockEntity(blkAtt, "C_LINK");
      string cGroupNo = getBlockEntity(blkAtt, "C_GROUPNO");
      bool isBeforeCrimp = false;
      string plateMat = "";
      string shrinkTubeStr = "";

      ConnectorHousing cHousingPart = HarnessAppSettings.PartDB.FindPart<ConnectorHousing>(ch => ch.InternalNumber.Equals(bName));
      // The housing is looked up by internal number equal to the block name; when none exists the
      // method returns without recording anything.
      if (cHousingPart == null) return; // 커넥터는 필수로 있어야 함.
      string cHousingId = cHousingPart.Id;
      #region OthValue
      string[] othArray = cOth.Split('/');

      // Empty tokens are skipped. "L" marks before-crimp, "T", "G" and "V" set the plate material,
      // "B", "M" and "H" map to the codes "HSC", "HMT" and "SHMT", and any other token is used as
      // the shrink-tube code itself; later tokens overwrite earlier ones of the same kind.
      foreach (var temp in othArray)
      {
        if (string.IsNullOrEmpty(temp)) continue;
        switch (temp)
        {
          case "L":
            isBeforeCrimp = true;
            break;
          case "T":
          case "G":
          case "V":
            plateMat = temp;
            break;
          case "B":
            shrinkTubeStr = "HSC";
            break;
          case "M":
            shrinkTubeStr = "HMT";
            break;
          case "H":
            shrinkTubeStr = "SHMT";
            break;
          default:
            shrinkTubeStr = temp;
            break;
        }
      }
      #endregion
      // C_NO must be an integer string or Convert.ToInt32 throws. The nested initializer for
      // OptionExpression sets Content on the instance the object already holds instead of
      // assigning a new one.
      ConnectorAssignment c = new ConnectorAssignment()
      {
        InternalNumber = bName,
        Numbering = Convert.ToInt32(cNum),
        OptionExpression = { Content = cOption },
        Name = cLoc,
        IsBeforeCrimp = isBeforeCrimp,
        PlateMaterial = plateMat,
        ShrinkTubeCode = shrinkTubeStr,
        PartId = cHousingId,
        ParentConnectorAssignment = cLink,
      };

      // A connector without a location name is only reported and never enters connectorMap.
      if (string.IsNullOrEmpty(c.Name))
        XtraMessageBox.Show("부위명이 누락된 커넥터입니다.   No : "+cNum+"\n커넥터를 생성 할 수 없습니다.");
      else
      {
        // Dictionary.Add throws ArgumentException if this handle is already in connectorMap.
        connectorMap.Add(handle, c);

        // Only connectors with a C_GROUPNO get a group entry, stored in groupCirMap under the
        // connector number as "CON,<group>,<option>,<location>".
        if (!groupConMap.ContainsKey(cNum) && !string.IsNullOrEmpty(cGroupNo))
        {
          groupCirMap.Add(cNum, "CON," + cGroupNo + "," + cOption + "," + cLoc);
          isGroupSave = true;
        }
      }
    }
    /// <summary>
    /// Block names CON_ETC_01 to CON_ETC_06 choose clip, cover, cap, sponge pad, short bar and
    /// grease sub types; any other name gives SUB_ETC.
    /// </summary>
    private static void createConSubMap(List<string> blkAtt, string bName)
    {
      string partNum = getBlockEntity(blkAtt, "ETC_ID");
      string subOpt = getBlockEntity(blkAtt, "ETC_OPT");
      string subLink = getBlockEntity(blkAtt, "C_LINK");
      string subQty = getBlockEntity(blkAtt, "ETC_QTY");
      string subBName = "SUB_ETC";
      if (bName.Equals("CON_ETC_01")) subBName = "SUB_CLIP";
      if (bName.Equals("CON_ETC_02")) subBName = "SUB_COVER";
      if (bName.Equals("CON_ETC_03")) subBName = "SUB_CAP";
      if (bName.Equals("CON_ETC_04")) subBName = "SUB_SPONGEPAD";
      if (bName.Equals("CON_ETC_05")) subBName = "SUB_SHORTBAR";
      if (bName.Equals("CON_ETC_06")) subBName = "SUB_GREASE";
      // subBName|partNumber|옵션|Qty
      string subAssignment = subBName + "|" + partNum + "|" + subOpt + "|" + subQty;
      if (conSubMap.ContainsKey(subLink))
      {
        conSubMap[subLink].Add(subAssignment);
      }
      else
      {
        List<string> tempList = new List<string>();
        tempList.Add(subAssignment);
        conSubMap.Add(subLink, tempList);
      }

    }

    /// <summary>
    /// Ensures a list exists for SUB_C_LINK even when no value is found, then appends each
    /// non-empty CON_SUB1 to CON_SUB9 value, so repeated blocks for one link add to the same list.
    /// </summary>
    private static void createUnAddConSubMap(List<string> blkAtt)
    {
      string subLink = getBlockEntity(blkAtt, "SUB_C_LINK");
      if (!unAddConSubMap.ContainsKey(subLink))
      {
        unAddConSubMap.Add(subLink, new List<string>());
      }
      for (int i = 1; i <= 9; i++)
      {
        string tempKey = "CON_SUB" + i;
        string tempUnAddValue = getBlockEntity(blkAtt, tempKey);
        if (!string.IsNullOrEmpty(tempUnAddValue))
        {
          unAddConSubMap[subLink].Add(tempUnAddValue);
        }
      }

    }
    #endregion
  }
}
