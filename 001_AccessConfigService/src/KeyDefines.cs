/*
 * INI key names read within each server section for the address and port.
 */
namespace AccessConfigService
{
    public class KeyDefines
    {
        public const string IP = "IP";
        public const string Port = "Port";
        public const string ConnectionTimeout = "ConnectionTimeout";         
    }
}
