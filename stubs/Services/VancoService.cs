// STAND-IN: not the real online-giving (Vanco) service. A plain loopback stand-in of the calls
// BririMex makes: a login that gives a session to the users it knows, and the fund history of a
// client for a date range from the transactions it holds. It answers errors for a bad login, an
// unknown session and a bad date range, in the same <VancoWS> XML.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Stubs
{
    public class VancoService : LoopbackServer
    {
        public class Gift
        {
            public string ClientID, TransactionRef, CustomerRef, CustomerName, FundID, FundName;
            public DateTime ProcessDate;
            public decimal Amount;
        }

        private readonly Dictionary<string, string> mPasswords = new Dictionary<string, string>();
        private readonly Dictionary<string, string> mSessions = new Dictionary<string, string>();
        public readonly List<Gift> Gifts = new List<Gift>();

        public VancoService AddUser(string strUserID, string strPassword) { mPasswords[strUserID] = strPassword; return this; }

        private static string Error(string strCode, string strText)
        {
            return new XElement("VancoWS", new XElement("Response", new XElement("Errors",
                new XElement("Error", new XElement("ErrorCode", strCode), new XElement("ErrorDescription", strText))))).ToString();
        }

        protected override string Handle(HttpListenerRequest request, string strBody, ref int intStatus)
        {
            XElement doc = XElement.Parse(strBody);
            string strType = (string)doc.Element("Auth")?.Element("RequestType");
            XElement vars = doc.Element("Request")?.Element("RequestVars") ?? new XElement("RequestVars");
            string V(string name) => ((string)vars.Element(name) ?? "").Trim();
            if (strType == "Login")
            {
                string strPassword;
                if (!mPasswords.TryGetValue(V("UserID"), out strPassword) || strPassword != V("Password")) return Error("380", "Invalid login");
                string strSession = Guid.NewGuid().ToString("N");
                mSessions[strSession] = V("UserID");
                return new XElement("VancoWS", new XElement("Response", new XElement("SessionID", strSession))).ToString();
            }
            if (strType == "EFTFundHistory")
            {
                if (!mSessions.ContainsKey(((string)doc.Element("Auth").Element("SessionID") ?? "").Trim())) return Error("370", "Unknown or expired session");
                DateTime dteFrom, dteTo;
                if (!DateTime.TryParseExact(V("FromDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteFrom) ||
                    !DateTime.TryParseExact(V("ToDate"), "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out dteTo) || dteFrom > dteTo)
                    return Error("351", "Invalid date range");
                var gifts = Gifts.Where(g => g.ClientID == V("ClientID") && g.ProcessDate >= dteFrom && g.ProcessDate <= dteTo);
                return new XElement("VancoWS", new XElement("Response", new XElement("Transactions",
                    gifts.Select(g => new XElement("Transaction",
                        new XElement("TransactionRef", g.TransactionRef), new XElement("CustomerRef", g.CustomerRef), new XElement("CustomerName", g.CustomerName),
                        new XElement("ProcessDate", g.ProcessDate.ToString("yyyy-MM-dd")),
                        new XElement("Funds", new XElement("Fund", new XElement("FundID", g.FundID), new XElement("FundName", g.FundName),
                            new XElement("FundAmount", g.Amount.ToString(CultureInfo.InvariantCulture))))))))).ToString();
            }
            return Error("999", "Unknown request " + strType);
        }
    }
}
