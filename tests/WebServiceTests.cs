/*
 * Exercises VelroLor's web-service calls against a loopback HTTP service that is shared by the
 * whole class through an xUnit class fixture. Because xUnit builds a new test class instance for
 * every test, the constructor runs before each one: it empties every collection the service
 * records into and resets BRIRIMEX_WEBSERVICE_URL to the service's address. Tests that point the
 * URL at a closed port rely on that reset. The tests cover version lookups, error and activity
 * reports, licence refusals, uploads and batch syncing behind a database token, outage handling,
 * sending tables, and receiving batches into a TestDb.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BririMex;
using Stubs;
using Xunit;

/// <summary>The maker's web service through VelroLor, against its loopback stand-in.</summary>
public class WebServiceTests : IClassFixture<WebServiceTests.Service>
{
    /// <summary>One stand-in for the class; each test starts from an empty store.</summary>
    public sealed class Service : IDisposable
    {
        /// <summary>
        /// Start returns the same instance, so the service is started once for the class and
        /// stopped by Dispose after its last test.
        /// </summary>
        public readonly WebServiceStandIn StandIn = new WebServiceStandIn().Start();
        public void Dispose() { StandIn.Dispose(); }
    }

    private readonly WebServiceStandIn service;
    private readonly VelroLor ext = new VelroLor();

    /// <summary>
    /// The URL is a process-wide variable, so it is reset here in case an earlier test pointed it
    /// elsewhere.
    /// </summary>
    public WebServiceTests(Service fixture)
    {
        service = fixture.StandIn;
        service.ErrorReports.Clear();
        service.CustomerActivity.Clear();
        service.DatabaseTokens.Clear();
        service.Uploads.Clear();
        service.Deletions.Clear();
        service.AttendanceBatches.Clear();
        service.OfferingBatches.Clear();
        Environment.SetEnvironmentVariable("BRIRIMEX_WEBSERVICE_URL", service.Address);
    }

    [Fact]
    public void VersionsComeFromTheServiceSettings()
    {
        string product = "", sp = "", fp = "", error = "";
        Assert.Equal("2.1.0", ext.Web_GetWebServiceVersion());
        Assert.True(ext.Web_GetCurrentProductVersionAndSP("1", ref product, ref sp, ref error));
        Assert.Equal("8.2 SP3", product + " " + sp);
        Assert.True(ext.Web_GetCurrentProductVersionAndFP("1", "8.2", ref product, ref fp, ref error));
        Assert.Equal("FP1", fp);
        // Product type 9 fails, and the service's message comes back in error.
        Assert.False(ext.Web_GetCurrentProductVersionAndSP("9", ref product, ref sp, ref error));
        Assert.Equal("Unknown product type 9", error);
    }

    [Fact]
    public void ErrorReportsAndCustomerActivityAreStored()
    {
        string fix = "", error = "";
        // The AppInfo XML fields are stored with the error as
        // number|description|form.procedure|user|guid|version, which gives "13|Type
        // mismatch|frmMain.Load|PAT|abc123|8.2".
        Assert.True(ext.Web_InsertSSErrorFromVB6("<AppInfo><ChurchDatabaseGuid>abc123</ChurchDatabaseGuid><UserID>PAT</UserID><ProductVersion>8.2</ProductVersion></AppInfo>",
            DateTime.Now, "13", "Type mismatch", "frmMain", "Load", 2, "", ref fix, ref error));
        // This call's record is shorter: number|description|procedure|user.
        Assert.True(ext.Web_InsertErrorReport("cust", "db", "SP3", DateTime.Now, "5", "Bad call", 10, "Save", "modMain", "8.2", 1, "PAT", "PC1", "", ref error));
        Assert.True(ext.Web_InsertCustomerActivity("cust", ext.W_Success, DateTime.Now, "Asked for an upgrade", "PAT", "PC1", ref error));
        Assert.Equal(new[] { "13|Type mismatch|frmMain.Load|PAT|abc123|8.2", "5|Bad call|Save|PAT" }, service.ErrorReports.ToArray());
        Assert.Equal(new[] { "1|Asked for an upgrade|PAT" }, service.CustomerActivity.ToArray());
    }

    [Fact]
    public void LicenceChecksAreRefusedWithACodeAndAMessage()
    {
        // active starts true so the test can see it cleared by the refusal.
        bool active = true, none = false, inactive = false;
        DateTime end = DateTime.MinValue;
        string token = "", error = "";
        // For an unknown account, registration returns false, clears active and leaves the token
        // empty.
        Assert.False(ext.Web_RegisterCustomerAccount("T-1", "INV-9", ref active, ref none, ref end, ref token, ref error));
        Assert.False(active);
        Assert.Equal("", token);
        // Cleared so that the check below sees only this call's message.
        error = "";
        Assert.Equal(ext.W_CustomerAccountNotFound, ext.Web_RegisterDatabase("cust", "guid", "First Church", "Town", "IL", "", "", "", "", "", ref token, ref error));
        Assert.NotEqual("", error);
        // Each refusal returns its own code constant, together with a message.
        Assert.Equal(ext.W_SupportContractNotFound, ext.Web_CheckSupportContractStatus("T-1", "cust", ref end, ref error));
        Assert.Equal(ext.W_CustomerAccountNotFound, ext.Web_ActivateDatabase("cust", "db", ref error));
        Assert.Equal(ext.W_CustomerAccountNotFound, ext.Web_CheckDatabaseStatus("cust", "db", ref inactive, ref error));
    }

    [Fact]
    public void UploadBatchesSyncDatesAndDeletionsWorkBehindARegisteredToken()
    {
        // Uploads are accepted only for a registered token.
        service.RegisterDatabaseToken("db-1");
        string error = "", xml = "<People DatabaseToken=\"db-1\"><Person PersonID=\"4\" /></People>";
        Assert.Equal(ext.W_Success, ext.Web_UpdatePeople(ref xml, ref error));
        // Uploads are keyed first by token and then by the root element's name.
        Assert.Equal("4", (string)service.Uploads["db-1"]["People"].Element("Person").Attribute("PersonID"));
        xml = "<People DatabaseToken=\"unknown\" />";
        // An unknown token gives W_Failed, with the service's message in error.
        Assert.Equal(ext.W_Failed, ext.Web_UpdatePeople(ref xml, ref error));
        Assert.Equal("Unknown database token", error);

        service.AttendanceBatches["db-1"] = new[] { 1, 2 }.Select(i => new WebServiceStandIn.Batch { ID = i, BatchDate = new DateTime(2024, 5, i), Detail = new XElement("Batch", new XAttribute("ID", i)) }).ToList();
        // Both batches are listed because neither has a sync date yet.
        Assert.Equal(ext.W_Success, ext.Web_GetAttendanceBatchListXML(1, "db-1", 0, ref xml, ref error));
        Assert.Equal(2, XElement.Parse(xml).Elements("Batch").Count());
        Assert.Equal(ext.W_Success, ext.Web_GetAttendanceBatchDetailXML(1, "db-1", 2, ref xml, ref error));
        Assert.Equal("2", (string)XElement.Parse(xml).Attribute("ID"));
        Assert.Equal(ext.W_Success, ext.Web_SetAttendanceBatchSyncDate("db-1", 2, DateTime.Now, ref error));
        ext.Web_GetAttendanceBatchListXML(1, "db-1", 0, ref xml, ref error);
        // After batch 2 gets a sync date, the list returns only batch 1, so synced batches are
        // left out.
        Assert.Equal(new[] { "1" }, XElement.Parse(xml).Elements("Batch").Select(b => (string)b.Attribute("ID")).ToArray());

        using (TestDb db = new TestDb())
        {
            // The record goes into the database named by the settings, which TestDb pointed at its
            // own folder; sending it then stamps SentDateTime.
            SSWebTools.InsertWebToolsDeletionRecord(42, SSWebTools.gucWTIDTypePerson);
            Assert.Equal(ext.W_Success, new SSWebTools().SendPendingRecordDeletions(db.ConnectionString, "db-1", ref error));
            Assert.Equal("42", (string)service.Deletions.Single().Attribute("RecordID"));
            // Convert.ToInt64 accepts whatever integer type the provider returns for COUNT(*).
            Assert.Equal(1L, Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM WebToolsDeletion WHERE SentDateTime IS NOT NULL")));
        }
    }

    [Fact]
    public void AServiceThatIsDownGivesAnErrorCodeAndAMessage()
    {
        // FreePort gives a port with nothing listening on it, so every call fails to connect.
        Environment.SetEnvironmentVariable("BRIRIMEX_WEBSERVICE_URL", "http://127.0.0.1:" + LoopbackServer.FreePort() + "/SSWebService.svc");
        string error = "", xml = "<People DatabaseToken=\"db-1\" />";
        Assert.Equal(ext.W_Failed, ext.Web_UpdatePeople(ref xml, ref error));
        Assert.NotEqual("", error);
        // On failure the version call returns an empty string rather than throwing.
        Assert.Equal("", ext.Web_GetWebServiceVersion());
        error = "";
        Assert.Equal(ext.W_Failed, ext.Web_IsWebsiteHostAvailable("http://127.0.0.1:" + LoopbackServer.FreePort() + "/", ref error));
        Assert.NotEqual("", error);
        Assert.Equal(ext.W_Success, ext.Web_IsWebsiteHostAvailable(service.Address, ref error));
    }

    [Fact]
    public void ChosenTablesAreSentToTheServiceWithTheDeletions()
    {
        service.RegisterDatabaseToken("db-1");
        using (TestDb db = SubgroupTests.Church())
        {
            // A contributor linking Ann and Bob with envelope 100.
            db.Exec("INSERT INTO Contributor (Person1ID, Person2ID, Envelope) VALUES (" + SubgroupTests.Ann + ", " + SubgroupTests.Bob + ", 100)");
            db.Exec("INSERT INTO ContributionFund (FundName, IsActive) VALUES ('General', True)");
            SSWebTools.InsertWebToolsDeletionRecord(77, SSWebTools.gucWTIDTypePerson);
            // The table list may contain spaces after the commas; a result of "1" means success.
            string result = ext.Web_CallTransmitTheDataProcedureForm("db-1", "Person, Contributor, ContributionFund, UserSecurity", db.Path, "BririMex", SubgroupTests.Bob, SubgroupTests.Di, "", db.Folder, 1);
            Assert.Equal("1", result);
            // Upload names differ from table names: Person becomes People, Contributor becomes
            // Contributors and ContributionFund becomes ContributionFunds, while UserSecurity is
            // unchanged.
            var up = service.Uploads["db-1"];
            Assert.Equal(new[] { "Bob", "Cy", "Di" }, up["People"].Elements("Row").Select(r => (string)r.Attribute("FirstName")).ToArray());
            Assert.Equal("100", (string)up["Contributors"].Element("Row").Attribute("Envelope"));
            Assert.Equal("General", (string)up["ContributionFunds"].Element("Row").Attribute("FundName"));
            // The ADMIN row is already present in a fresh database.
            Assert.Equal("ADMIN", (string)up["UserSecurity"].Element("Row").Attribute("UserID"));
            Assert.Equal("77", (string)service.Deletions.Single().Attribute("RecordID"));
            // Each table sent is also written as XML into the folder argument.
            Assert.True(System.IO.File.Exists(System.IO.Path.Combine(db.Folder, "Person.xml")));

            // An unknown table makes the call return text starting with "0: Unknown table:" and
            // the table's name.
            Assert.StartsWith("0: Unknown table: Pets", ext.Web_CallTransmitTheDataProcedureForm("db-1", "Person,Pets", db.Path, "", 0, 0, "", "", 0));
            Environment.SetEnvironmentVariable("BRIRIMEX_WEBSERVICE_URL", "http://127.0.0.1:" + LoopbackServer.FreePort() + "/SSWebService.svc");
            // With the service unreachable, the failure is reported as "0: " followed by the table
            // and the error.
            Assert.StartsWith("0: Person: ", ext.Web_CallTransmitTheDataProcedureForm("db-1", "Person", db.Path, "", 0, 0, "", "", 0));
        }
    }

    [Fact]
    public void WebBatchesAreReceivedIntoTheWorkDatabaseAndOfferedNoMore()
    {
        service.RegisterDatabaseToken("db-1");
        // Two offering batches, IDs 5 and 6, each holding one Gift whose Envelope is 100 plus the
        // ID.
        service.OfferingBatches["db-1"] = new[] { 5, 6 }.Select(i => new WebServiceStandIn.Batch { ID = i, BatchDate = new DateTime(2024, 7, i), Detail = new XElement("Batch", new XAttribute("ID", i), new XElement("Gift", new XAttribute("Envelope", 100 + i))) }).ToList();
        using (TestDb db = new TestDb())
        {
            Assert.Equal("2 batches received", ext.Web_CallReceiveTheDataProcedureForm("db-1", "Offering", 0, 0, db.Path, ""));
            // WebBatch rows keep the service's batch IDs, and their type is the one passed to the
            // receive call.
            Assert.Equal("5|Offering|2024-07-05; 6|Offering|2024-07-06", string.Join("; ", db.Rows("SELECT WebBatchID, BatchType, BatchDate FROM WebBatch ORDER BY WebBatchID").Select(r => r[0] + "|" + r[1] + "|" + ((DateTime)r[2]).ToString("yyyy-MM-dd"))));
            Assert.Contains("Envelope=\"106\"", (string)db.Scalar("SELECT BatchXML FROM WebBatch WHERE WebBatchID = 6"));
            // Every received batch gets a sync date, so the second receive finds none.
            Assert.True(service.OfferingBatches["db-1"].All(b => b.SyncDate.HasValue));
            Assert.Equal("0 batches received", ext.Web_CallReceiveTheDataProcedureForm("db-1", "Offering", 0, 0, db.Path, ""));
            // An unknown token makes the result start with "Failed: ".
            Assert.StartsWith("Failed: ", ext.Web_CallReceiveTheDataProcedureForm("unknown", "Attendance", 0, 0, db.Path, ""));
        }
    }
}
