// Runs one service stand-in on loopback until Enter is pressed:
//   Services.exe unite PORT TOKEN...
//   Services.exe vanco PORT USER PASSWORD
//   Services.exe membercaller PORT AGENTKEY ACCOUNT
//   Services.exe webservice PORT DATABASETOKEN...
using System;

namespace Stubs
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2) { Console.WriteLine("Usage: Services.exe unite PORT [TOKEN...] | vanco PORT [USER PASSWORD] | membercaller PORT [AGENTKEY ACCOUNT] | webservice PORT [DATABASETOKEN...]"); return 2; }
            int intPort = int.Parse(args[1]);
            string[] rest = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 2));
            if (args[0] == "webservice")
            {
                using (WebServiceStandIn ws = new WebServiceStandIn().Start(intPort))
                {
                    foreach (string token in rest) ws.RegisterDatabaseToken(token);
                    Console.WriteLine("webservice stand-in listening on " + ws.Address);
                    Console.ReadLine();
                }
                return 0;
            }
            LoopbackServer server;
            switch (args[0])
            {
                case "unite": server = new UniteService(rest); break;
                case "membercaller": server = new MemberCallerService(rest.Length > 0 ? rest[0] : "agent").AddAccount(rest.Length > 1 ? rest[1] : "ua1", "Pat", "Church", 100); break;
                case "vanco": server = new VancoService().AddUser(rest.Length > 0 ? rest[0] : "user", rest.Length > 1 ? rest[1] : "secret"); break;
                default: Console.WriteLine("Unknown service " + args[0]); return 2;
            }
            using (server.Start(intPort))
            {
                Console.WriteLine(args[0] + " stand-in listening on " + server.Address);
                Console.ReadLine();
            }
            return 0;
        }
    }
}
