// STAND-IN: not the real call-list (MemberCaller) service. A loopback stand-in of the requests
// BririMex sends: each is a <Request> with the agent key, the user account, the method and its
// data. It keeps call lists with their contacts per user account, with the account's details,
// purchased calls and balance, and answers from them. An unknown agent key or account gets an
// <Errors> answer with a code.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Stubs
{
    public class MemberCallerService : LoopbackServer
    {
        public class Account
        {
            public XElement Info;
            public int Purchased, Used;
            public readonly List<XElement> Lists = new List<XElement>();
        }

        private readonly HashSet<string> mAgentKeys = new HashSet<string>();
        public readonly Dictionary<string, Account> Accounts = new Dictionary<string, Account>();
        private int mintNextListID = 1;

        public MemberCallerService(string strAgentKey) { mAgentKeys.Add(strAgentKey); }

        public MemberCallerService AddAccount(string strUA, string strFirstName, string strLastName, int intPurchased)
        {
            Accounts[strUA] = new Account
            {
                Purchased = intPurchased,
                Info = new XElement("Account", new XElement("AccountID", strUA), new XElement("FirstName", strFirstName), new XElement("LastName", strLastName),
                    new XElement("Address1", "1 Church St"), new XElement("Address2", ""), new XElement("City", "Springfield"), new XElement("State", "IL"),
                    new XElement("Zip", "62701"), new XElement("Email", strUA + "@church.example"), new XElement("PhoneNumber", "2175550100"))
            };
            return this;
        }

        private static string Errors(string strCode, string strText)
        {
            return new XElement("Response", new XElement("Errors", new XElement("Error", new XElement("Code", strCode), new XElement("Text", strText)))).ToString();
        }

        protected override string Handle(HttpListenerRequest request, string strBody, ref int intStatus)
        {
            XElement req = XElement.Parse(strBody);
            if (!mAgentKeys.Contains((string)req.Element("AgentKey"))) return Errors("101", "Unknown agent key");
            Account acct;
            if (!Accounts.TryGetValue((string)req.Element("UserAccount") ?? "", out acct)) return Errors("102", "Unknown user account");
            XElement data = req.Element("Data");
            switch ((string)req.Element("Method"))
            {
                case "GetCallLists":
                    return new XElement("Response", new XElement("CallLists", acct.Lists.Select(l => new XElement("CallList",
                        l.Element("ListID"), l.Element("ListName"), l.Element("ListDescription"), new XElement("ListSize", l.Descendants("Contact").Count()))))).ToString();
                case "SendCallList":
                    XElement list = new XElement(data.Element("CallList"));
                    int intCalls = list.Descendants("Contact").Count();
                    if (acct.Used + intCalls > acct.Purchased) return Errors("201", "Not enough calls left on the account");
                    list.SetElementValue("ListID", (mintNextListID++).ToString());
                    acct.Lists.Add(list);
                    acct.Used += intCalls;
                    return new XElement("Response", list.Element("ListID")).ToString();
                case "DeleteCallList":
                    int n = acct.Lists.RemoveAll(l => (string)l.Element("ListID") == (string)data.Element("ListID"));
                    return n == 0 ? Errors("202", "No such list") : new XElement("Response", new XElement("Deleted", n)).ToString();
                case "GetUserAccountInfo":
                    return new XElement("Response", acct.Info).ToString();
                case "GetUserAccountStatus":
                    return new XElement("Response", new XElement("Purchased", acct.Purchased), new XElement("Used", acct.Used), new XElement("Balance", acct.Purchased - acct.Used)).ToString();
                default:
                    return Errors("103", "Unknown method");
            }
        }
    }
}
