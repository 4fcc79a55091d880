using System.Collections.Generic;
using System.Linq;
using AccessConfigService;
using CircuitDesignPackage.Data;
using CircuitDesignPresentor.Helper.Library;
using CircuitDesignPresentor.Network;
using CommPackage;
using NetDataAccess;
using NetDataPkg.LibBaseData;
using Xunit;

namespace CADvizor.Tests.Network
{
    // The older library's part records, which the connector creation and the report plug-ins read
    // through DBCommand: a part saved with UpdateDatas (basis, physical, electrical, ETC, relation,
    // cavity and pin records) comes back whole from GetLibraryInfosByIds and from a search by part
    // number, so writes and reads reach the same database and collections of the server stand-in.
    // A stored cavity of the part that its relation record does not list is left out.
    [Collection(ServerStandIn.Collection)]
    public class LibraryRecordsJobTests
    {
        [Fact]
        public void PartSavedIsReadBackWithTheCavitiesItsRelationLists()
        {
            // The session's user and domain are given back afterwards: the login job expects a
            // client that has not logged in yet.
            string user = AccessConfiguration.User, domain = AccessConfiguration.Domain;
            try
            {
                SaveAndReadBack();
            }
            finally
            {
                AccessConfiguration.User = user;
                AccessConfiguration.Domain = domain;
            }
        }

        private static void SaveAndReadBack()
        {
            Assert.Equal(Handshakes.Success, NetObjUtil.UserLogin("kim", ServerStandIn.KimPassword, false));

            const string id = "part-P100";
            var part = new LibraryInfo();
            part.LibBase.Id = id;
            part.LibBase.PARTNo = "P-100";
            part.LibBase.SerialNo = "7";
            part.LibBase.Type = "Housing";
            part.PhysicalData.Id = id;
            part.ElectricalData.Id = id;
            part.EtcData.Id = id;
            part.EtcData.Color = "RD";
            part.RelationData.Id = id;
            part.RelationData.CavityIds.Add("cav-1");
            part.RelationData.PinIds.Add("pin-1");
            part.CavityDatas.Add(new CavityData { Id = "cav-1", ParentId = id, CavityNo = 1 });
            part.PinDatas.Add(new PinData { Id = "pin-1", ParentId = id, PinNo = 1 });
            Assert.True(DBCommand.UpdateDatas(new List<LibraryInfo> { part }));
            // A cavity stored under the part but not listed in its relation record.
            Assert.True(DBCommand.UpdataBaseDatas(new List<LibraryBasis>(), new List<ETCData>(), new List<PhysicalData>(),
                new List<ElectricalData>(), new List<RelationData>(),
                new List<CavityData> { new CavityData { Id = "cav-2", ParentId = id, CavityNo = 2 } }, new List<PinData>()));

            LibraryInfo read = DBCommand.GetLibraryInfosByIds(new[] { id }, Apps.DataViewer)[id];
            Assert.Equal("P-100", read.LibBase.PARTNo);
            Assert.Equal("RD", read.EtcData.Color);
            Assert.Equal(new[] { "cav-1" }, read.CavityDatas.Select(c => c.Id));
            Assert.Equal(new[] { "pin-1" }, read.PinDatas.Select(p => p.Id));

            var found = DBCommand.GetLibraryInfoByReference(new Dictionary<string, List<string>> { { "PARTNo", new List<string> { "P-100" } } });
            Assert.Equal(new[] { "P-100/7" }, found.Keys);
            Assert.Equal(new[] { "cav-1" }, found["P-100/7"].CavityDatas.Select(c => c.Id));
            Assert.Null(DBCommand.FindBaseData("part-none"));
        }

        [Fact]
        public void TheLastRevisionOfAHistoryNotStartingAtOneIsFound()
        {
            var rev = new NetDataPkg.Revision();
            rev.Histories.Add(new NetDataPkg.History(2, "kim", ""));
            rev.Histories.Add(new NetDataPkg.History(3, "kim", ""));
            Assert.Equal(3, rev.GetHistory(3).RevisionNumber);
        }
    }
}
