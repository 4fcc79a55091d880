using CircuitDesignPackage.Connectivity;
using CircuitDesignPackage.Document;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using CircuitDesignPresentor.Action;
using GuiLabs.Undo;
using Lemonade;
using System.Collections.Generic;

namespace CircuitDesignPresentor.Create
{
    /// <summary>
    /// Shared Convert의 Helper Class
    /// </summary>
    static class SharedConvertUtil
    {
        /// <summary>
        /// 부모 PinManager와 자식 PinManager에 PinNumber 정보를 넣어줌
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="parent">부모 Device</param>
        /// <param name="childs">자식 Pin</param>
        /// <param name="actions">Steps</param>
        public static void AddShareUsedPinNumbers(ICircuitDesign design, EntityPack parent, IEnumerable<EntityPack> childs, List<AbstractAction> actions)
        {
            // 부모 EntityPack의 PinManager를 찾음
            PinManager parentPM = design.Project.FindPinManager(parent.Id, true);

            // PinNumber를 PinManage의 UsedPinNumber에 추가함
            List<int> newPinNumbers = new List<int>();
            // Only pins with MappedNumber set count toward used numbers; other children are
            // ignored.
            foreach (EntityPack child in childs)
            {
                PinEntity pinEntity = child as PinEntity;
                if (pinEntity == null)
                    continue;

                if (pinEntity.MappedNumber)
                {
                    // 부모의 PinManager에 PinNumber를 추가
                    parentPM.AddPinNumber(pinEntity.Number);

                    // Pin의 PinNumber를 Set으로 정의
                    newPinNumbers.Add(pinEntity.Number);
                }
            }

            // Manager 수정 Action
            design.Project.UpdatePinManagers(new List<PinManager>() { parentPM });

            // Step
            if (newPinNumbers.Count != 0)
                actions.Add(new AddShareUsedPinNumber(design, parent.Id, newPinNumbers));
        }

        /// <summary>
        /// 부모 PinManager와 자식 PinManager에 PinNumber 정보를 넣어줌...
        /// </summary>
        /// <param name="design">ICircuitDesign</param>
        /// <param name="pfr">SharedConnector 혹은 단품 Device Paste Logic의 결과</param>
        /// <param name="actions">Steps</param>
        public static bool BatchAddShareUsedPinNumbers(ICircuitDesign design, PasterFilterResult pfr, List<AbstractAction> actions)
        {
            // PinManager 생성
            // PinManager의 NumOfPinCreated, UsedPinNumbers 설정
            Dictionary<string, Pair<EntityPack, List<EntityPack>>>.ValueCollection values = pfr.ParentAndChilds.Values;
            // Each parent gets a new manager rather than the project's existing one, built from
            // the paste result's old pin-create count.
            List<PinManager> managers = new List<PinManager>();
            foreach (Pair<EntityPack, List<EntityPack>> pair in values)
            {
                EntityPack parent = pair.FirstItem;
                List<EntityPack> childs = pair.SecondItem;

                // The pin-create count comes from the pasted source, so new pins keep numbering
                // after the originals.
                int numOfPinCreate = pfr.NumOfOldPinCreates(parent.Id);
                PinManager manager = new PinManager(parent.Id)
                {
                    NumOfPinCreated = numOfPinCreate,
                };

                List<int> newPinNumbers = new List<int>();
                foreach (EntityPack child in childs)
                {
                    PinEntity pinEntity = child as PinEntity;
                    if (pinEntity == null)
                        continue;

                    if (pinEntity.MappedNumber)
                    {
                        // Manager에 PinNumberㄹ를 등록
                        manager.AddPinNumber(pinEntity.Number);

                        // Pin의 PinNumber를 Set으로 정의
                        newPinNumbers.Add(pinEntity.Number);
                    }
                }

                // Managers are collected for every parent, even with no mapped pins, so each
                // pasted parent gets a manager.
                managers.Add(manager);

                // Step
                if (newPinNumbers.Count != 0)
                    actions.Add(new AddShareUsedPinNumber(design, parent.Id, newPinNumbers));
            }

            // Manager 수정 Action
            bool success = design.Project.UpdatePinManagers(managers);

            // Only the manager update's result is returned; the queued steps are kept even when it
            // fails.
            return success;
        }
    }
}
