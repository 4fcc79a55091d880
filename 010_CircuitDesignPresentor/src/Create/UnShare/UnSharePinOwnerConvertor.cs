using System;
using System.Collections.Generic;
using CircuitDesignPackage;
using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Create.Text;
using GuiLabs.Undo;
using Lemonade;

namespace CircuitDesignPresentor.Create.UnShare
{
    //PG_Create 등을 Owner로 가지는 Share를 UnShare
    public class UnSharePinOwnerConvertor<T> : UnShareConvertor<T>
        where T : EntityPack
    {
        private UnShareModelPack _newModel;

        public UnSharePinOwnerConvertor(ICircuitDesign design, CacheProjectManager cpm, string schmId) : base(design, cpm, schmId)
        {
            _newModel = new UnShareModelPack();
        }

        /// <summary>
        /// Returns null when the part is not shared, the original model is incomplete or the chosen
        /// run fails; otherwise returns the shared operation info that every step below filled in.
        /// </summary>
        public override EntityOperationInfo UnShare()
        {
            if (!IsShared) return null;
            if (!_orgModel.IsConfigured) return null;
            //1. 새로운 엔터티,회로 모델 생성
            var preResult = false;

            // An unrecognised share type leaves preResult false, so the method returns null
            // without queuing anything.
            switch (_uptModelType)
            {
                case UnShareType.MultipleSharedInDesign:
                    preResult = RunAdditionModel();
                    break;
                case UnShareType.OneSharedInDesign:
                    preResult = RunExchangeModel();
                    break;
                case UnShareType.OneSharedInProject:
                    preResult = RunOnlyUnShareModel();
                    break;
            }
            // Stop before touching the pin manager, so a failed model build leaves no pin-manager
            // change queued.
            if (!preResult) return null;

            //2. 핀 매니저의 업데이트
            if (!_orgModel.FirstSchm.Inline)
            {
                // Inline first schematics skip the pin manager update entirely.
                PinManagerUpdator();
            }

            return _eoi;
        }

        //추가 변경
        public bool RunAdditionModel()
        {
            //기존 모델을 삭제하지 않고, 새로운 모델 추가. 이후 각 단의 회로및 엔터티 정보 업데이트 진행
            //1. 새로운 모델 생성. 수정된 정보에 의해, 이름이 변경된다.
            _newModel = CreateNewModel<T>(_orgModel.Entity, null, _orgModel.FirstSchm, false);
            // Nothing has been queued yet at this point, so bailing out here leaves _eoi
            // untouched.
            if (!_newModel.IsConfigured) return false;

            //2.공유 해제 작업 지시 리스트 생성
            List<EntityPack> unShareEntities = new List<EntityPack>();
            // The original entity is always first in the list handed to UnShareModelAction; child
            // pin entities are appended after it.
            unShareEntities.Add(_orgModel.Entity);

            //3.핀에 오프 페이지 표시기호가 있을 경우 제거
            RmvAttributeSymbol(_newModel.FirstSchm, "OffPage");

            //5. 이름 표시기호 업데이트
            List<AbstractAction> nameActions = new TextUpdator(_design, _newModel.FirstSchm).ChangeActions(_newModel.Entity.Name, CircuitAttribute.Name);
            //nameActions가 이후 Entity가 생성이 된 후 진행 되어야 하므로, 이 클래스에서 별도로 리스트를 만들어 줄 필요 없이, EntityOperationInfo 클래스의 추가적인 리스트를 사용
            _eoi.EtcActions.AddRange(nameActions);

            //6.상위 회로 연결성(새로운 Cvty를 생성) 정보 업데이트: 생성되는 Figures 정보의 Category와 형태를 설정
            EntityConn orgParentCvty_Copy = new EntityConn(_orgModel.Cvty);
            //자신 정보 삭제
            Usage orgParentUsage_Copy = new Usage(_orgModel.Usage);
            // The copy of the original usage drops only this schematic, so the other places that
            // still share the original keep it.
            orgParentUsage_Copy.RmvSchemUsage(_orgModel.FirstSchm.Id);

            //실행될 Action에 추가
            _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Cvty, orgParentCvty_Copy));
            _eoi.UpdateUsages.Add(new Pair<ICircuitEntity, ICircuitEntity>(_orgModel.Usage, orgParentUsage_Copy));

            //9.하위 기호의 회로(Circuit)/엔터티(Entity)/핀매니저(PinManager) 업데이트:
            //기존 기호(회로포함)가 소속되었던 리스트 내부에 소속되도록 변경(순서는 뒤로)
            //핀(PG_PIN 등), PG_Create가 상위 엔터티가 되고, 다음 리스트의 단계에서는 PG_Create가 상위회로의 기호가 된다.
            ChildConnectionUpdator(_orgModel, _newModel, unShareEntities, orgParentCvty_Copy);

            //7.상위 기호의 회로(Circuit)/엔터티(Entity)/핀매니저(PinManager)/펀션(Function) 업데이트:
            ParentConnectionUpdator(_orgModel, _newModel);

            //14. 삭제 실행 Action 고정 값을 매개변수로 하여 리턴
            _eoi.EtcActions.Add(new Action.UnShareModelAction(_design, unShareEntities, 1));

            return true;
        }

        //교환 변경
        public bool RunExchangeModel(bool reUseName = false)
        {
            //기존 모델을 교체함.
            //1. 새로운 모델 생성. 수정된 정보에 의해, 이름이 변경된다.
            //true 파라메터 => Cvty의 업데이트를 필요로함.
            _newModel = CreateNewModel<T>(_orgModel.Entity, _orgModel.Cvty, _orgModel.FirstSchm, reUseName);
            if (!_newModel.IsConfigured) return false;

            //2.공유 해제 작업 지시 리스트 생성
            List<EntityPack> unShareEntities = new List<EntityPack>();
            unShareEntities.Add(_orgModel.Entity);

            //3.핀에 오프 페이지 표시기호가 있을 경우 제거
            RmvAttributeSymbol(_newModel.FirstSchm, "OffPage");

            //5. 이름 표시기호 업데이트
            List<AbstractAction> nameActions = new TextUpdator(_design, _newModel.FirstSchm).ChangeActions(_newModel.Entity.Name, CircuitAttribute.Name);
            //nameActions가 이후 Entity가 생성이 된 후 진행 되어야 하므로, 이 클래스에서 별도로 리스트를 만들어 줄 필요 없이, EntityOperationInfo 클래스의 추가적인 리스트를 사용
            _eoi.EtcActions.AddRange(nameActions);

            //6.기존 사용 정보 삭제
            _eoi.DeleteUsages.Add(_orgModel.Usage);

            //8.하위 기호의 회로(Circuit)/엔터티(Entity)/핀매니저(PinManager) 업데이트:
            //기존 기호(회로포함)가 소속되었던 리스트 내부에 소속되도록 변경(순서는 뒤로)
            //핀(PG_PIN 등), PG_Create가 상위 엔터티가 되고, 다음 리스트의 단계에서는 PG_Create가 상위회로의 기호가 된다.
            ChildConnectionUpdator(_orgModel, _newModel, unShareEntities);

            //9.상위 기호의 회로(Circuit)/엔터티(Entity)/핀매니저(PinManager)/펀션(Function) 업데이트:
            ParentConnectionUpdator(_orgModel, _newModel);

            //11. 삭제 실행 Action 고정 값을 매개변수로 하여 리턴
            _eoi.EtcActions.Add(new Action.UnShareModelAction(_design, unShareEntities, 1));

            return true;
        }

        //공유 제거 변경
        public bool RunOnlyUnShareModel()
        {
            return RunExchangeModel(true);
        }

        /// <summary>
        /// uptCvty is the copy of the original connectivity that is kept alive in the additive
        /// case; pin children and single-use children are moved from it to the new model. In the
        /// exchange case it is null and the original connectivity is left as it was.
        /// </summary>
        public bool ChildConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel, List<EntityPack> unShareEntities, EntityConn uptCvty = null)
        {
            var pinMgr = ManagerFactory.FindUpdatedSharePinMgr(_design, _cpm, orgModel.Entity.Id);
            var rmvPinNumbers = new List<int>();

            foreach (var childSchmId in orgModel.FirstSchm.ChildIds.Keys)
            {
                var childSchm = FindQueries.Schm(_design, childSchmId);
                // Missing schematics or connectivity are skipped silently rather than aborting, so
                // a partly broken child list still converts the rest.
                if (childSchm == null) continue;
                var childCvty = FindQueries.Cvty(_design, childSchm);
                if (childCvty == null) continue;
                var usage = FindQueries.Usage(_design, childCvty.EntityId);

                //Pin Entity과 Circuit 복제
                if (childSchm.Type == DocumentType.Pin)
                {
                    //1.핀 엔터티를 찾는다.
                    var pinEntity = FindQueries.EntityByCvty<EntityPack>(_design, childCvty);

                    var pinModel = CreateNewModel<PinEntity>(pinEntity, childCvty, childSchm, true);
                    // A pin whose copy cannot be built stays attached to the original and is not
                    // added to the delete list.
                    if (!pinModel.IsConfigured) continue;

                    unShareEntities.Add(pinEntity);

                    //매핑된 핀 번호 제거
                    var pe = pinEntity as PinEntity;
                    if (pe != null && pe.MappedNumber)
                    {
                        pinMgr.RmvPinNumber(pe.Number);
                        // Numbers removed here are also collected, so RmvShareUsedPinNumber can
                        // replay the removal against the pin manager with id pinMgr.Id.
                        rmvPinNumbers.Add(pe.Number);
                    }

                    // Swap the old pin connectivity for the new copy in the child list; the parent
                    // link is set on the copy so both directions agree.
                    newModel.Cvty.RmvChildId(childCvty.Id);
                    if (uptCvty != null) uptCvty.RmvChildId(childCvty.Id);

                    newModel.Cvty.AddChildId(pinModel.Cvty.Id);
                    pinModel.Cvty.ParentId = newModel.Cvty.Id;

                    _eoi.DeleteUsages.Add(usage);
                }
                else
                {
                    var orgChildCvty_Copy = new EntityConn(childCvty);
                    // The pair records the original and its copy; the copy is changed after it is
                    // queued, so the queued update carries the new parent id.
                    _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(childCvty, orgChildCvty_Copy));
                    orgChildCvty_Copy.ParentId = newModel.Cvty.Id;
                    newModel.Cvty.AddChildId(orgChildCvty_Copy.Id);

                    if (uptCvty != null)
                    {
                        int totalChildCount = ParentCvtyToChildSchmCount(uptCvty, usage);
                        // When the child is used under this parent more than once it keeps its
                        // link in the original copy; only with a count of 1 or less is it removed
                        // there.
                        if (totalChildCount > 1) continue;
                        uptCvty.RmvChildId(childCvty.Id);
                    }
                }
            }

            // This action is queued even when no pin number was removed, in which case it carries
            // an empty list.
            _eoi.EtcActions.Add(new Action.RmvShareUsedPinNumber(_design, pinMgr.Id, rmvPinNumbers));

            var pc = newModel.Entity as IPinContainer;
            if (pc != null)
            {
                // Take the pin-created counter from the updated share pin manager so new pins on
                // the copy continue numbering from it.
                pc.NumOfPinCreated = pinMgr.NumOfPinCreated;
            }

            return true;
        }

        //상위 회로의 연결성 업데이트(공유 변경시에만)
        private bool ParentConnectionUpdator(UnShareModelPack orgModel, UnShareModelPack newModel)
        {
            //Cvty가 바뀌었을 경우에만
            if (orgModel.Cvty.Id.Equals(newModel.Cvty.Id)) return false;

            //기준 기호의 상위회로 유무
            if (!orgModel.FirstSchm.ExistParent) return false;
            //상위 회로 찾기
            var parentSchm = FindQueries.Schm(_design, orgModel.FirstSchm.ParentId);
            if (parentSchm == null) return false;
            //상위페이지의 EntityCvty 찾기
            var parentCvty = FindQueries.Cvty(_design, parentSchm);
            if (parentCvty == null) return false;

            //복제, 복제된 회로에 교체될 Child 정보를 입력
            var parentCvty_Copy = new EntityConn(parentCvty);
            _eoi.UpdateCvties.Add(new Pair<ICircuitEntity, ICircuitEntity>(parentCvty, parentCvty_Copy));
            parentCvty_Copy.AddChildId(newModel.Cvty.Id);
            // The new model is linked to the parent before the count check, so it is attached even
            // when the old child id is kept.
            newModel.Cvty.ParentId = parentCvty_Copy.Id;

            //자식 개체가 1개 인 체로 실행 되지 않음.
            var totalChildCount = ParentCvtyToChildSchmCount(parentCvty, orgModel.Usage);
            // The parent keeps the original child id when more than one usage hangs under it; for
            // example 2 placements under one parent leave the original in place.
            if (totalChildCount > 1) return false;

            //Parent CVTY에서 지우기.
            parentCvty_Copy.RmvChildId(orgModel.Cvty.Id);

            return true;
        }

        /// <summary>
        /// Counts how many distinct schematics in childUsage have a parent schematic bound to
        /// parentCvty. For example usage schematics A, B, C with parents P1, P1, P2, where only P1
        /// maps to parentCvty, gives 2. Returns 0 for null input.
        /// </summary>
        private int ParentCvtyToChildSchmCount(EntityConn parentCvty, Usage childUsage)
        {
            int result = 0;
            if (parentCvty == null) return result;
            if (childUsage == null) return result;

            //사용된 회로 정보
            var uniqueUsageSchmInfo = new Dictionary<string, int>();

            //상위 정보
            var parentSchmInfo = new Dictionary<string, int>();

            foreach (var orgChildSchmId in childUsage.SchmIds)
            {
                // Duplicate schematic ids in the usage are counted once.
                if (uniqueUsageSchmInfo.ContainsKey(orgChildSchmId)) continue;
                uniqueUsageSchmInfo.Add(orgChildSchmId, 0);
                var orgChildSchm = FindQueries.Schm(_design, orgChildSchmId);
                if (orgChildSchm == null) continue;
                if (!orgChildSchm.ExistParent) continue;
                if (parentSchmInfo.ContainsKey(orgChildSchm.ParentId))
                    parentSchmInfo[orgChildSchm.ParentId] += 1;
                else
                    parentSchmInfo.Add(orgChildSchm.ParentId, 1);
            }

            Dictionary<string, List<string>> indexingInfo = new Dictionary<string, List<string>>();
            foreach (string parentSchmId in parentSchmInfo.Keys)
            {
                string schmId = parentSchmId;
                var schm = FindQueries.Schm(_design, schmId);
                if (schm == null) continue;

                // Groups parent schematics by their connectivity id, since several parent
                // schematics can share one connectivity.
                if (indexingInfo.ContainsKey(schm.EntityConnId)) indexingInfo[schm.EntityConnId].Add(schm.Id);
                else indexingInfo.Add(schm.EntityConnId, new List<string>() { schm.Id });
            }

            //해당 개체를 대상으로 하지 않을 경우
            if (!indexingInfo.ContainsKey(parentCvty.Id)) return result;

            List<string> parentSchmIds = indexingInfo[parentCvty.Id];

            foreach (var parentSchmId in parentSchmIds)
            {
                var schmId = parentSchmId;
                if (!parentSchmInfo.ContainsKey(schmId)) continue;
                result += parentSchmInfo[schmId];
            }

            return result;
        }

        public UnShareModelPack NewModel { get { return _newModel; } }
    }
}
