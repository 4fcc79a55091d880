/*
 * Controller operation contract with three members: a key-down handler, a mouse-up handler taking
 * a size category and a disConnMode flag, and an ExcuteAction flag.
 */
using CircuitDesignPresentor.Controller;

namespace CircuitDesignPresentor
{
    /// <summary>
    /// CircuitController Operate Interface
    /// </summary>
    public interface IControllerOperation
    {
        void KeyDownOperate();
        void MouseUpOperate(int sizeCatg,bool disConnMode);
        bool ExcuteAction { get; }
    }

}
