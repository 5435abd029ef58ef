using System;
using System.IO;
using System.Linq;
using Bririvo.Licensing.Clm;
using Xunit;

namespace Clm.Tests
{
    // Job L12 (part): the licence server's log queried through ClmFactory's local CLM.
    [Collection("LocalClm")]
    public class LicenseServerLogTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "clm-log-tests-" + Guid.NewGuid().ToString("N"));

        // Made by hand: start-up, two OUT and one IN of two features by two users, one DENIED, one shutdown;
        // the day turns between the two OUT and a TIMESTAMP line follows.
        private const string Log =
            "14:58:10 (lmgrd) -----------------------------------------------\n" +
            "14:58:10 (lmgrd) FlexNet Licensing (v11.16.2.0 build 242433 x64_lsb) started on host1 (IBM PC) (12/17/2026)\n" +
            "14:58:10 (lmgrd) License file(s): /opt/licenses/server.lic\n" +
            "14:58:11 (vendor) Server started on host1 for:\tfeatA featAB featB\n" +
            "23:59:58 (vendor) OUT: \"featA\" user1@node1  AID=act-1 EID=ent-1\n" +
            "00:00:05 (vendor) OUT: \"featB\" user2@node2  (2 licenses)\n" +
            "00:10:00 (lmgrd) TIMESTAMP 12/18/2026\n" +
            "09:15:00 (vendor) IN: \"featA\" user1@node1  AID=act-1 EID=ent-1\n" +
            "09:16:30 (vendor) DENIED: \"featAB\" user2@node2  (Licensed number of users already reached. (-4,342))\n" +
            "09:20:00 (lmgrd) SHUTDOWN request from admin at node host1\n";

        public void Dispose()
        {
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        private LicenseServerLogs Query(ClmQueryLicenseServerLogContent content, ClmLicenseServerLogKind[] kinds, string[] features, string[] users, string[] nodes, string[] aids, string[] eids, DateTime? from, DateTime? to, string log = null)
        {
            Directory.CreateDirectory(folder);
            string file = Path.Combine(folder, "lmgrd.log");
            File.WriteAllText(file, log ?? Log);
            using (ClmFactory factory = new ClmFactory())
            {
                return Start(factory).QueryLicenseServerLog(file, content, kinds, features, users, nodes, aids, eids, from, to);
            }
        }

        private IClmLocal Start(ClmFactory factory)
        {
            factory.InitializeLocal(new Conf { AppProduct = "PRODUCT", AppVersion = "1.0", UrlFNOServices = "http://127.0.0.1:18081/flexnet/services", LoggingPath = folder, DefaultJob = new ConfJob { DefaultFeatureVersion = "1.0" } }, true);
            return (IClmLocal)factory.Clm;
        }

        private static string Show(LicenseServerLog e)
        {
            return string.Join(" ", new[] { e.LogEntryKind.ToString(), e.Feature?.FeatureName, e.User?.Name }.Where(s => s != null));
        }

        [Fact]
        public void L12_LogQueryReadsEveryEntryAndAMissingFileFails()
        {
            LicenseServerLogs all = Query(ClmQueryLicenseServerLogContent.All, null, null, null, null, null, null, null, null);
            Assert.Equal(new[] { "Startup", "Checkout featA user1", "Checkout featB user2", "Checkin featA user1", "Error_checkout featAB user2", "Shutdown admin" }, all.Select(Show));
            Assert.Equal(new[] { new DateTime(2026, 12, 17, 14, 58, 10), new DateTime(2026, 12, 17, 23, 59, 58), new DateTime(2026, 12, 18, 0, 0, 5),
                                 new DateTime(2026, 12, 18, 9, 15, 0), new DateTime(2026, 12, 18, 9, 16, 30), new DateTime(2026, 12, 18, 9, 20, 0) },
                         all.Select(e => e.Timestamp));
            Assert.Equal(-4, all[4].ErrorCode);
            Assert.Equal(2, all[2].User.LicensesInUse);

            using (ClmFactory factory = new ClmFactory())
            {
                IClmLocal clm = Start(factory);
                ClmException e = Assert.IsType<ClmException>(Record.Exception(() => clm.QueryLicenseServerLog(
                    Path.Combine(folder, "missing.log"), ClmQueryLicenseServerLogContent.All, null, null, null, null, null, null, null, null)));
                Assert.Equal(unchecked((int)0x80070002), e.GetHResult());
                Assert.Equal("clmQueryLicenseServerLog", e.MethodeName);
            }
        }

        [Theory]
        [InlineData(new[] { ClmLicenseServerLogKind.Checkout }, null, null, null, null, null, "Checkout featA user1|Checkout featB user2")]
        [InlineData(new[] { ClmLicenseServerLogKind.Checkout, ClmLicenseServerLogKind.Checkin }, null, null, new[] { "node1" }, null, null, "Checkout featA user1|Checkin featA user1")]
        [InlineData(null, new[] { "featA*" }, null, null, null, null, "Checkout featA user1|Checkin featA user1|Error_checkout featAB user2")]
        [InlineData(null, new[] { "featA*" }, new[] { "USER2" }, null, null, null, "Error_checkout featAB user2")]
        [InlineData(null, new[] { "feat?" }, null, null, null, null, "Checkout featA user1|Checkout featB user2|Checkin featA user1")]
        [InlineData(null, new[] { "feat_" }, null, null, null, null, "")]
        [InlineData(null, null, null, null, new[] { "act-*" }, null, "Checkout featA user1|Checkin featA user1")]
        [InlineData(null, null, null, null, null, new[] { "ent-2" }, "")]
        [InlineData(null, null, new[] { "user?", "admin" }, new[] { "node2", "host1" }, null, null, "Checkout featB user2|Error_checkout featAB user2|Shutdown admin")]
        public void FiltersNarrowTheEntries(ClmLicenseServerLogKind[] kinds, string[] features, string[] users, string[] nodes, string[] aids, string[] eids, string expected)
        {
            LicenseServerLogs logs = Query(ClmQueryLicenseServerLogContent.All, kinds, features, users, nodes, aids, eids, null, null);
            Assert.Equal(expected, string.Join("|", logs.Select(Show)));
        }

        [Fact]
        public void FromAndToBoundTheTimeInclusively()
        {
            LicenseServerLogs logs = Query(ClmQueryLicenseServerLogContent.All, null, null, null, null, null, null, new DateTime(2026, 12, 18, 0, 0, 0), new DateTime(2026, 12, 18, 9, 15, 0));
            Assert.Equal("Checkout featB user2|Checkin featA user1", string.Join("|", logs.Select(Show)));
        }

        [Theory]
        [InlineData("10:00:00 (vendor) UPGRADE: \"featA\" user1@node1  (1->3 licenses)", ClmLicenseServerLogKind.Upgrade, 0, 3)]
        [InlineData("10:00:00 (vendor) IN: \"featA\" user1@node1  (USER_DOWN)", ClmLicenseServerLogKind.Userdown, 0, 1)]
        [InlineData("10:00:00 (vendor) System clock has been set back (-88,309)", ClmLicenseServerLogKind.ErrorTimestampWindback, -88, -1)]
        [InlineData("10:00:00 (vendor) System clock has been set back more than 24 hours", ClmLicenseServerLogKind.ErrorTimestampWindback24h, -88, -1)]
        [InlineData("10:00:00 (vendor) Server started on host1 for: featA", null, 0, 0)]
        [InlineData("not a log line: OUT: \"featA\" user1@node1", null, 0, 0)]
        public void EachLineKindIsRecognisedAndOthersAreSkipped(string line, ClmLicenseServerLogKind? kind, int errorCode, int licenses)
        {
            LicenseServerLogs logs = Query(ClmQueryLicenseServerLogContent.All, null, null, null, null, null, null, null, null, line + "\n");
            Assert.Equal(kind.HasValue ? 1 : 0, logs.Count);
            if (kind.HasValue)
            {
                Assert.Equal(kind.Value, logs[0].LogEntryKind);
                Assert.Equal(errorCode, logs[0].ErrorCode);
                Assert.Equal(licenses, logs[0].User?.LicensesInUse ?? -1);
            }
        }

        [Fact]
        public void ContentChoosesWhatIsFilled()
        {
            LicenseServerLogs logs = Query(ClmQueryLicenseServerLogContent.Feature | ClmQueryLicenseServerLogContent.Aid, null, new[] { "featA*" }, null, null, null, null, null, null);
            Assert.Equal(new[] { "Checkout featA", "Checkin featA", "Error_checkout featAB" }, logs.Select(Show));
            Assert.Equal(new[] { "act-1", "act-1", null }, logs.Select(e => e.ActivationId));
            Assert.All(logs, e => Assert.Null(e.EntitlementId));
            Assert.Equal(0, logs[2].ErrorCode);
            Assert.Null(logs[2].ErrorDescription);
            Assert.Equal(new long[] { 5, 8, 9 }, logs.Select(e => e.Id));
        }
    }
}
