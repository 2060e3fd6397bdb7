// STAND-IN: not the real Unite service. A loopback stand-in of the people-sync service that
// BririMex's UniteGetPeople and UnitePutPeople call: it stores the people put to it per token
// (XML <People><Person ID="n">...</Person></People>), returns one person or all people, and
// refuses a token it does not know with 401.
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace Stubs
{
    public class UniteService : LoopbackServer
    {
        private readonly Dictionary<string, SortedDictionary<int, XElement>> mPeople = new Dictionary<string, SortedDictionary<int, XElement>>();

        public UniteService(params string[] tokens)
        {
            foreach (string t in tokens) mPeople[t] = new SortedDictionary<int, XElement>();
        }

        protected override string Handle(HttpListenerRequest request, string strBody, ref int intStatus)
        {
            string strAuth = request.Headers["Authorization"] ?? "";
            string strToken = strAuth.StartsWith("Bearer ") ? strAuth.Substring(7) : "";
            SortedDictionary<int, XElement> people;
            if (!mPeople.TryGetValue(strToken, out people)) { intStatus = 401; return "<Error>Unknown token</Error>"; }
            if (!request.Url.AbsolutePath.TrimEnd('/').EndsWith("/people")) { intStatus = 404; return "<Error>Not found</Error>"; }
            if (request.HttpMethod == "PUT")
            {
                XElement doc = XElement.Parse(strBody);
                int n = 0;
                foreach (XElement p in doc.Elements("Person")) { people[(int)p.Attribute("ID")] = p; n++; }
                return "<Result Stored=\"" + n + "\" />";
            }
            int intID;
            if (int.TryParse(request.QueryString["id"], out intID) && intID > 0)
            {
                XElement p;
                if (!people.TryGetValue(intID, out p)) { intStatus = 404; return "<Error>No person " + intID + "</Error>"; }
                return new XElement("People", p).ToString(SaveOptions.DisableFormatting);
            }
            return new XElement("People", people.Values).ToString(SaveOptions.DisableFormatting);
        }
    }
}
