/*
 * Assembles one group's wire insert drawing when the object is constructed. Run gathers connector,
 * usage and sub-list data for the group and builds the fixed pieces: the title strip, two sub-list
 * tables, the usage table and an info box. It nests them with the connector figures onto the form,
 * lowering the scale until nesting succeeds. CreateFigures then applies the computed offsets and
 * collects everything into _figures, followed by the box figures. Callers read _figures,
 * _usageDatas and _subDatas after construction.
 */
using CircuitDesignPackage.Document;
// using CircuitDesignPackage.Document.Presentor; (no file declares this namespace)
// using CircuitDesignPackage.Wiring; (no file declares this namespace)
using CircuitDesignPackage;
using CircuitDesignPresentor.Sub;
using ZenbeNex;
using ZenbeNex.Kernel;
// using ZenbeNex.Solid; (no file declares this namespace)
using ZenbeNex.View;
// using Lemonade.Math3d; (no file declares this namespace)
using Lemonade.Mathmatics;
// using Lemonade.Utility; (no file declares this namespace)
// using Lemonade.Utility.IO.OBJParser; (no file declares this namespace)
// using Lemonade.Utility.Shell; (no file declares this namespace)
using MongoDB.Bson;
using System.Collections.Generic;
using CircuitDesignPresentor.Helper;
using System.Diagnostics;
// using Lemonade.CollectionHelper; (no file declares this namespace)
using CircuitDesignPackage.Report;
// using Lemonade.Utility.Config; (no file declares this namespace)

namespace CircuitDesignPresentor.Sub
{
    public class NestingCommand
    {
        IApp _app;
        ICircuitDesign _design;
        IViewHandler _vh;

        MFGPartNumberData _part;
        string _group;
        List<MFGWireBOM> _wireBom;

        GroupDetailData _gData;
        bool _qrCode;

        LorlevelNest _nest;

        public List<IFigure> _figures = new List<IFigure>();
        public List<GUsageData> _usageDatas = new List<GUsageData>();
        public List<GSubData> _subDatas = new List<GSubData>();

        public NestingCommand(IApp app, MFGPartNumberData part, string group, List<MFGWireBOM> wireBom, GroupDetailData gData, bool qrCode = false)
        {
            _app = app;
            _design = app.ActiveDesign;
            // The presentor must be a CadControl; with any other type the `as` gives null and
            // reading ViewHandler throws.
            _vh = (_design.Presentor as CadControl).ViewHandler;
            _part = part;
            _group = group;
            _wireBom = wireBom;
            _gData = gData;
            _qrCode = qrCode;

            // All work runs inside the constructor. If Run fails or finds no data, _figures stays
            // empty.
            CreateFigures();
        }

        bool Run()
        {
            if (string.IsNullOrEmpty(_group)) return false;

            GroupConnectorDataForNesting connectorData = new GroupConnectorDataForNesting(_design, _part, _group);
            List<GroupConnectorData> _connDatas = connectorData.GetGroupConnectorDataResult();
            // Replaces the initial empty list with the usage rows the connector data produced.
            _usageDatas = connectorData._usage;

            // Takes the insert count map produced while collecting connector data, so
            // connectorData must be built before this call.
            GroupSubListDataForNesting subData = new GroupSubListDataForNesting(_design, _part, _group, _wireBom, connectorData._wInsertCntMap);
            _subDatas = subData._subList;

            IFigure form = new GBasicForm(_group).CreateFigure();
            IFigure title = new GTitle(_app, "Wire insert drawing", _part, _group, _gData, _qrCode).CreateFigure();
            GSubList subfigs = new GSubList(_subDatas, 0.8);
            List<CompoundFigure> twoSub = subfigs.CreateFigures(50);
            // The usage table is scaled by the same factor the sub lists computed, so both tables'
            // text sizes match. It can be null when there are no usage rows; CreateFigures skips
            // fixed figures that are null.
            CompoundFigure usage = new GUsage(_usageDatas, 0.8 * subfigs._scFactor).CreateFigure();

            // The info box is built once and cached in a static field. Each command nests a copy,
            // so moving it here does not shift the cached figure.
            if (SubHelper.SubDrawing_InfoBox == null)
                SubHelper.SubDrawing_InfoBox = new GInfoBox(_app, 0.8).CreateFigure();
            IFigure infoBox = SubHelper.SubDrawing_InfoBox.Copy();

            //=============================================================================
            // Nesting 배치.

            _nest = new LorlevelNest(form, _connDatas, 2);

            _nest.AddFixedFigure(title, 1);
            _nest.AddFixedFigure(twoSub[0], 2);
            _nest.AddFixedFigure(twoSub[1], 3);
            _nest.AddFixedFigure(usage, 4);
            _nest.AddFixedFigure(infoBox, 5);

            bool isSuccess = false;
            double scale = _nest._scale;
            // Each pass rescales, nests and checks the result, then lowers scale by 0.05. The step
            // happens after the successful pass too, so the logged value is 0.05 below the scale
            // that nested. Starting from 1.0, about twenty failed passes drive scale below 0,
            // which shows a message and gives up.
            while (!isSuccess)
            {
                _nest.ChangeScale(scale);
                _nest.RunNest();
                isSuccess = _nest.IsNestingSuccess();
                scale -= 0.05;
                if (scale < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Nesting error.");
                    return false;
                }
            }
            Debug.WriteLine(_group + " Nesting rate : " + scale);

            return true;
        }

        void CreateFigures()
        {
            if (!Run()) return;

            // When the group has neither connectors nor sub-list rows, no form or figures are
            // added.
            if (_nest._connDatas.Count == 0 && _subDatas.Count == 0) return;

            _figures.Add(_nest._form);

            foreach (var item in _nest._connDatas)
            {
                foreach (IFigure fig in item.FigureMapInConnector.Values)
                {
                    // Move changes the figures held by the nest data directly, placing each
                    // connector's figures by that connector's offset.
                    fig.Move(item.MoveVector);
                    _figures.Add(fig);
                }
            }

            foreach (var item in _nest._fixedDatas)
            {
                if (item.Figure == null) continue;
                item.Figure.Move(item.Vector);
                _figures.Add(item.Figure);
            }

            // The box figures are computed from the figures already collected, so this step must
            // come after every move above.
            List<IFigure> boxFigure = SubHelper.GetBoxFigureList(_vh, _figures, _group, AccessConfigService.AccessConfiguration.Domain);
            _figures.AddRange(boxFigure);
        }
    }
}
