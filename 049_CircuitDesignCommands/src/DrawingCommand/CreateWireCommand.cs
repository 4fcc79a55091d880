/*
 * Starts wire drawing with one of three tool setups. If a pending wire request is found and its
 * name is allowed, a WireDrawTool is preset with a new WireEntity. Without one, the current
 * selection is inspected. If every selected figure is a pin, more than one is selected, and all of
 * them belong to exactly one schematic connection entity, a MultiWireDrawTool gets the entity–pin
 * pairs. Any other selection, including an empty one, gets a plain WireDrawTool.
 */
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Entity.Request;
using CircuitDesignPresentor;
using CircuitDesignPresentor.CreationTool;
using CommPackage;
using ZenbeNex;
using ZenbeNex.Controller;
using ZenbeNex.View;
using System.Collections.Generic;
using CircuitDesignPresentor.ExtendFigure;
using AccessConfigService;


namespace CircuitDesignCommands.DrawingCommand
{
    public class CreateWireCommand : CircuitCommand
    {
        private string _requestId;

        public CreateWireCommand(ICircuitDesign design, string requestId) : base(design)
        {
            _requestId = requestId;
        }

        /// <summary>
        /// This constructor leaves _requestId null, so GetLogicRequestEntity returns null and Run
        /// always goes through the selection check.
        /// </summary>
        public CreateWireCommand(ICircuitDesign design) : base(design) { }

        public override bool Run()
        {
            if (_design == null) return false;

            EntityPack o = GetLogicRequestEntity();
            if (o != null && !IsAllowName(o)) o = null;
            if (o == null)
            {
                //1) 일단 상태 체크 시작
                var singleSelect = true;
                var oneMatch = false;
                var matchDevNames = new List<string>();
                var selectLineNames = new List<string>();
                var result = new List<string[]>();

                ISelectionService selService = _design.Presentor.SelectionService;
                IDictionary<string, IFigure> selFigs = selService.SelectionFigures;
                //선택된 연결선
                foreach (var fig in selFigs)
                {
                    //선택된게 pin 인가
                    var kindOfEntity = fig.Value is PinFigure;
                    if (kindOfEntity == false)
                    {
                        // One non-pin figure is enough to rule out the multi-wire path, but every
                        // selected key is still collected.
                        singleSelect = false;
                    }

                    selectLineNames.Add(fig.Key);
                }

                if (singleSelect)
                {
                    var entitys =
                        _design.CDocument.SchematicConnMgr.Entities;
                    
                    // Each connection entry's value is used as a SchmConn, and its ChildIds keys
                    // are compared with the selected figure keys. Each match records the entity
                    // key once in matchDevNames and adds the pair [entity key, pin name] to result
                    // every time.
                    foreach (var entity in entitys)
                    {
                        var childs = ((SchmConn)entity.Value).ChildIds;
                        foreach (var child in childs)
                        {
                            var uniqueNameOfPin = child.Key;

                            foreach (var lineUniqueName in selectLineNames)
                            {
                                // 선택된 Line과 연관된 핀이 동일한?
                                if (uniqueNameOfPin.Equals(lineUniqueName))
                                {
                                    var overlap = false;
                                    foreach (var item in matchDevNames)
                                    {
                                        if (item.Equals(entity.Key))
                                        {
                                            overlap = true;
                                            break;
                                        }
                                    }

                                    if (!overlap)
                                    {
                                        matchDevNames.Add(entity.Key); // 중복 처리
                                    }

                                    var arrayStr = new string[2];
                                    arrayStr[0] = entity.Key;
                                    arrayStr[1] = uniqueNameOfPin;
                                    result.Add(arrayStr);

                                }
                            }
                        } // of inner foreach
                    } // pf foreach
                } // of if (singleSelet)
                
                // For example, pins P1 and P2 both under entity D1 give matchDevNames [D1] and
                // result [[D1,P1],[D1,P2]], so the multi-wire tool is chosen. If P2 were under D2
                // instead, the two names would lead to a plain WireDrawTool.
                if (matchDevNames.Count == 1) // matchDevNames == 겹치지 않은 장비
                    oneMatch = true;

                //2) WireDrawTool 으로 보내기
                if (singleSelect != false & oneMatch != false && selectLineNames.Count > 1)
                {
                    var tool = new MultiWireDrawTool(_design, result);
                    _design.Presentor.Controller = tool;
                    return true;
                }
                else
                {
                    var tool = new WireDrawTool(_design);
                    _design.Presentor.Controller = tool;
                    return true;
                }
            }
            else
            {
                var tool = new WireDrawTool(_design, o);
                _design.Presentor.Controller = tool;
            }
            return true;
        }

        private EntityPack GetLogicRequestEntity()
        {
            // Uses the same checks as the other request lookups, but searches for a WireRequest
            // and copies Id, Name and LibraryId into a new WireEntity. An id already used by an
            // entity gives null.
            if (_design.CDocument.UnitRequestMgr == null || string.IsNullOrEmpty(_requestId)) return null;

            var entity = FindQueries.EntityById<EntityPack>(_design, _requestId);
            if (entity != null) return null;

            var unitReq = _design.CDocument.UnitRequestMgr.Find<WireRequest>(_requestId);
            if (unitReq == null) return null;

            var item = new WireEntity { Id = unitReq.Id, Name = unitReq.Name, LibraryId = unitReq.LibraryId };
            return item;
        }
    }
}
