using CircuitDesignPackage;
using CircuitDesignPackage.Entity;
using CircuitDesignPackage.Manager;
using ZenbeNex;

namespace CircuitDesignPresentor.Action
{
    /// <summary>
    ///  이름 변경 또는 할당을 하기 위한 <see cref="AbstractUndoStubAction"/> 의
    ///  derived class가 구현해야하는 interface. <see cref="StubActionFactory"/> 에서
    ///  <see cref="AbstractUndoStubAction"/> 을 상속한 class의 {@link
    ///  AbstractUndoStubAction#startEditor(boolean, CommandAction) startEditor} 수행
    ///  후, 실제 이름이 변경되는지 체크하는데 사용된다.
    /// </summary>
    public interface INameRequires
    {
        EntityType CType { get; set; }

        ObjectName OldObjName { get; set; }

        ObjectName RepObjName { get; set; }

        EntityPack OldEnt { get; set; }

        EntityPack RepEnt { get; set; }

        IFigure ChangeFigure { get; set; }

        object[] ObjTreeNodes { get; set; }

        object[] ShareObjTreeNodes { get; set; }

        /// <summary>
        /// Read-only; implementers derive it from the old and replacement values.
        /// </summary>
        bool NameChanged { get; }
    }
}
