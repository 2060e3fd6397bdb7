/*
 * Starts a local HTTP service object for each test and points VelroLor at its address, either
 * directly or through environment variables. It then checks both the parsed results and the codes
 * or error texts each call reports. Failures come back through ref or out strings, not exceptions,
 * so each refusal is checked by its code.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using BririMex;
using Stubs;
using Xunit;

/// <summary>The calls to outside services, against their loopback stand-ins.</summary>
public class OutsideServiceTests
{
    [Fact]
    public void UnitePeopleArePutAndGotBackByTokenAndAWrongTokenIsRefused()
    {
        // The service accepts only the token given to its constructor.
        using (UniteService unite = new UniteService("tok-1"))
        {
            unite.Start();
            VelroLor ext = new VelroLor();
            string code = "";
            // The call sets code through ref to the HTTP status as text.
            ext.UnitePutPeople(unite.Address, "tok-1", "<People><Person ID=\"4\"><Name>Ann Smith</Name></Person><Person ID=\"9\"><Name>Bob Smith</Name></Person></People>", ref code);
            Assert.Equal("200", code);
            // Asking for ID 9 gives a People element holding only that person, and ID 0 gives
            // every stored person in the order they were put.
            XElement one = XElement.Parse(ext.UniteGetPeople(unite.Address, "tok-1", 9, ref code));
            Assert.Equal("Bob Smith", one.Element("Person").Element("Name").Value);
            XElement all = XElement.Parse(ext.UniteGetPeople(unite.Address, "tok-1", 0, ref code));
            Assert.Equal(new[] { "4", "9" }, all.Elements("Person").Select(p => (string)p.Attribute("ID")).ToArray());
            // A wrong token sets code to 401 and does not throw.
            ext.UniteGetPeople(unite.Address, "wrong", 0, ref code);
            Assert.Equal("401", code);
        }
        string down = "";
        // FreePort gives a port with nothing listening, so the call cannot connect and reports -1
        // instead of a status.
        new VelroLor().UniteGetPeople("http://127.0.0.1:" + LoopbackServer.FreePort() + "/", "tok-1", 0, ref down);
        Assert.Equal("-1", down);
    }

    [Fact]
    public void GiftsOfADateRangeAreFetchedWithASessionAndLoadedAsOfferings()
    {
        using (VancoService vanco = new VancoService().AddUser("church1", "s3cret"))
        {
            vanco.Start();
            vanco.Gifts.Add(new VancoService.Gift { ClientID = "C1", TransactionRef = "T1", CustomerRef = "101", CustomerName = "Ann Smith", FundID = "1", FundName = "General", ProcessDate = new DateTime(2024, 3, 3), Amount = 25.50m });
            vanco.Gifts.Add(new VancoService.Gift { ClientID = "C1", TransactionRef = "T2", CustomerRef = "102", CustomerName = "Bob Jones", FundID = "2", FundName = "Missions", ProcessDate = new DateTime(2024, 4, 9), Amount = 10m });
            vanco.Gifts.Add(new VancoService.Gift { ClientID = "C1", TransactionRef = "T3", CustomerRef = "101", CustomerName = "Ann Smith", FundID = "1", FundName = "General", ProcessDate = new DateTime(2024, 6, 1), Amount = 5m });
            // The last argument of the calls below picks the address. True uses the test variable,
            // set to this service, and false uses the other variable, which points at a port with
            // no listener, so that call fails.
            Environment.SetEnvironmentVariable("BRIRIMEX_VANCO_TEST_URL", vanco.Address);
            Environment.SetEnvironmentVariable("BRIRIMEX_VANCO_URL", "http://127.0.0.1:" + LoopbackServer.FreePort() + "/");
            VelroLor ext = new VelroLor();
            string error;

            Assert.Equal("", ext.VancoGetSessionID("church1", "wrong", out error, true));
            // Errors read as the service's code, a colon and its text.
            Assert.Equal("380: Invalid login", error);
            Assert.Equal("", ext.VancoGetSessionID("church1", "s3cret", out error, false));
            Assert.NotEqual("", error);
            string session = ext.VancoGetSessionID("church1", "s3cret", out error, true);
            Assert.Equal("", error);

            // An unknown session gives an empty result with code 370, and a start date after the
            // end date gives code 351.
            Assert.Equal("", ext.VancoGetFundHistory("C1", "nosuch", "2024-01-01", "2024-12-31", out error, true));
            Assert.Equal("370: Unknown or expired session", error);
            ext.VancoGetFundHistory("C1", session, "2024-12-31", "2024-01-01", out error, true);
            Assert.Equal("351: Invalid date range", error);
            // The range takes in the first two gifts only, because the third was processed after
            // its end.
            string history = ext.VancoGetFundHistory("C1", session, "2024-03-01", "2024-04-30", out error, true);
            Assert.Equal("", error);

            VelroLor.VancoOfferingCollection offerings = ext.VancoLoadOfferingsFromXML(history, out error);
            Assert.Equal("", error);
            var got = offerings.GetEnumerator().Cast<VelroLor.VancoOffering>().Select(o => o.CustomerName + "|" + o.FundName + "|" + o.Amount + "|" + o.ProcessDate.Value.ToString("yyyy-MM-dd")).ToArray();
            Assert.Equal(new[] { "Ann Smith|General|25.50|2024-03-03", "Bob Jones|Missions|10|2024-04-09" }, got);

            // XML without fund history gives an empty collection and this error, while text that
            // is not XML only sets a non-empty error.
            Assert.Equal(0, ext.VancoLoadOfferingsFromXML("<Members/>", out error).Count());
            Assert.Equal("The XML holds no fund history.", error);
            ext.VancoLoadOfferingsFromXML("not xml", out error);
            Assert.NotEqual("", error);
        }
    }

    [Fact]
    public void CallListIsSentListedCountedAndDeletedAndAnUnknownAccountIsRefused()
    {
        using (MemberCallerService calls = new MemberCallerService("agent-7").AddAccount("ua1", "Pat", "Church", 50))
        {
            calls.Start();
            Environment.SetEnvironmentVariable("BRIRIMEX_MEMBERCALLER_URL", calls.Address);
            Environment.SetEnvironmentVariable("BRIRIMEX_MEMBERCALLER_AGENT_KEY", "agent-7");
            VelroLor ext = new VelroLor();
            VelroLor.MemberCallerContactCollection contacts = null;
            // The same contact object is filled and added twice, and contacts starts null until
            // AddContactToCollection fills it through ref.
            VelroLor.MemberCallerContact contact = new VelroLor.MemberCallerContact { PhoneNumber = "2175550101", Description = "Ann <Smith> & \"family\"" };
            ext.AddContactToCollection(ref contact, ref contacts);
            contact.PhoneNumber = "2175550102";
            contact.Description = "Bob Jones";
            ext.AddContactToCollection(ref contact, ref contacts);
            Assert.Equal(2, contacts.Count());

            // The return is the new list's id, 1 for the account's first list.
            string listID = ext.SendCallLists("ua1", "", "Choir reminder", "Practice moved", ref contacts);
            Assert.Equal("1", listID);
            // The characters <, >, & and the double quotes are removed from the description, not
            // escaped, which leaves two spaces where the ampersand stood.
            Assert.Equal("Ann Smith  family", calls.Accounts["ua1"].Lists[0].Descendants("Description").First().Value);

            VelroLor.MemberCallerCallListCollection lists = null;
            ext.GetCallLists("ua1", ref lists);
            // The list collection is walked with MoveNext and Current, and MoveNext returns false
            // after the single list.
            Assert.True(lists.MoveNext());
            var list = (VelroLor.MemberCallerCallList)lists.Current;
            Assert.Equal("1|Choir reminder|Practice moved|2", list.ListID + "|" + list.ListName + "|" + list.ListDescription + "|" + list.ListSize);
            Assert.False(lists.MoveNext());

            string purchased = "", used = "", balance = "";
            ext.GetUserAccountStatus("ua1", ref purchased, ref used, ref balance);
            // Used counts the two contacts sent, so the balance is 50 - 2 = 48.
            Assert.Equal("50/2/48", purchased + "/" + used + "/" + balance);
            VelroLor.MemberCallerAccountInfo acct = null;
            ext.GetUserAccountInfo("ua1", ref acct);
            Assert.Equal("Pat Church 62701", acct.FirstName + " " + acct.LastName + " " + acct.Zip);

            Assert.True(ext.DeleteCallList("ua1", listID));
            ext.GetCallLists("ua1", ref lists);
            Assert.Equal(0, lists.Count());

            // For an unknown account, SendCallLists returns the service's error answer instead of
            // an id, and ParseErrorCodes splits it into parallel code and text arrays.
            string answer = ext.SendCallLists("nobody", "", "x", "", ref contacts);
            string[] codes = null, texts = null;
            Assert.True(ext.ParseErrorCodes(answer, ref codes, ref texts));
            Assert.Equal("102: Unknown user account", codes[0] + ": " + texts[0]);
            Assert.False(ext.DeleteCallList("nobody", "1"));
            ext.ClearCollection(ref contacts);
            Assert.Equal(0, contacts.Count());
        }
    }
}
