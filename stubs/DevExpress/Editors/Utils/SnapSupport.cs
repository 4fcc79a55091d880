// Stand-in for DevExpress.Utils, DevExpress.Utils.Commands and DevExpress.Data.Browsing.Design (not the real library): the interfaces and the binding type that the Snap control interface of the project names, without members because none are called, written from the calls this project makes.
namespace DevExpress.Utils
{
    /// <summary>Something whose updates can be batched.</summary>
    public interface IBatchUpdateable
    {
    }
}

namespace DevExpress.Utils.Commands
{
    /// <summary>A control that runs commands identified by values of TCommandId.</summary>
    public interface ICommandAwareControl<TCommandId>
    {
    }
}

namespace DevExpress.Data.Browsing.Design
{
    /// <summary>A data binding chosen at design time.</summary>
    public partial class DesignBinding
    {
    }
}
