/*
 * Builds a message that creates the project setting and user constraint documents once, each in
 * its own CREATE query and only when supplied. The message is addressed to the Layout app rather
 * than the active module, and if both inputs are null it carries no queries. Reverse returns null.
 */
using NetDataPkg;
using NetDataAccess;
using AccessConfigService;
using CommPackage;
using CircuitDesignPackage.Setting;


namespace CircuitDesignPresentor.Network
{ // Setting 정보를 DB에 저장한다. 최초 한 번 실행.
    public class NMCSettingCreate : INetMessageCreator
    {
        private readonly ProjectSetting _ps;
        private readonly UserConstraint _uc;

        public NMCSettingCreate(ProjectSetting ps, UserConstraint uc)
        {
            _ps = ps;
            _uc = uc;
        }

        public NetMessage Create()
        {
            // W. Setting은 Application에 종속되지 않으며, Apps.Layout으로 접근한다.
            string setAppName = Apps.Layout.ToString();
            string currentAppName = AccessConfigService.AccessConfiguration.ActiveModule;
            // The setting name combines both module names, so an active module of Mfg gives
            // "MfgLayout" and each module gets its own project setting.
            string settingName = currentAppName + setAppName;

            NetMessage nm = new NetMessage(AccessConfiguration.User, setAppName);

            if (_ps != null)
            {
                NetQuery createProSetQue = new NetQuery() { OperationType = (int)Operations.CREATE, TableType = (int)Tables.ProjectMeta };
                // The project setting is stored as a small document in ProjectMeta under that
                // per-module name.
                NetObjAdder.AddCreateSmallDoc<ProjectSetting>(_ps, settingName, string.Empty, createProSetQue);
                nm.Queries.Add(createProSetQue);
            }

            if (_uc != null)
            {
                NetQuery createUserConQue = new NetQuery() { OperationType = (int)Operations.CREATE, TableType = (int)Tables.MicroDoc };
                // The user constraint is stored in MicroDoc under the fixed name "UserConstraint",
                // so it is not split per module.
                NetObjAdder.AddCreateMicroDoc<UserConstraint>(_uc, "UserConstraint", string.Empty, createUserConQue);
                nm.Queries.Add(createUserConQue);
            }

            return nm;
        }

        public NetMessage Reverse()
        {
            return null;
        }
    }
}
