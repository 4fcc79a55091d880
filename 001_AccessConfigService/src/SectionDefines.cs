/*
 * INI section names; Set reads the first five into server entries, and fills License and PatchFile
 * from install values.
 */
namespace AccessConfigService
{
    public class SectionDefines
    {
        public const string Auth = "AServer";
        public const string Middleware = "MServer";
        public const string Database = "Database";
        public const string License = "License";
        public const string PatchFile = "PatchFile";
        public const string Settings = "Settings";
    }
}
