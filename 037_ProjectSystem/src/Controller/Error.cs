/*
 * Result codes for controller operations: no error or one of three failures.
 */
namespace ProjectSystem.Controller
{
    enum Error
    {
        None,
        DuplicateConnectorName,
        CreateConnectorFail,
        ObjectNull,
    }
}
