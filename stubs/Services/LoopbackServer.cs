// STAND-IN support: a small HTTP server on 127.0.0.1 that the service stand-ins build on.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace Stubs
{
    public abstract class LoopbackServer : IDisposable
    {
        private readonly HttpListener mListener = new HttpListener();
        public string Address { get; private set; }

        /// <summary>Starts listening on http://127.0.0.1:PORT/ (port 0 picks a free one).</summary>
        public LoopbackServer Start(int intPort = 0)
        {
            if (intPort == 0) intPort = FreePort();
            Address = "http://127.0.0.1:" + intPort + "/";
            mListener.Prefixes.Add(Address);
            mListener.Start();
            new Thread(Loop) { IsBackground = true }.Start();
            return this;
        }

        public static int FreePort()
        {
            var l = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int p = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return p;
        }

        private void Loop()
        {
            while (mListener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = mListener.GetContext(); } catch (Exception) { return; }
                try
                {
                    string strBody;
                    using (StreamReader rdr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8)) strBody = rdr.ReadToEnd();
                    int intStatus = 200;
                    string strAnswer;
                    lock (this) strAnswer = Handle(ctx.Request, strBody, ref intStatus);
                    Reply(ctx, intStatus, strAnswer);
                }
                catch (Exception ex)
                {
                    Reply(ctx, 500, ex.Message);
                }
            }
        }

        private static void Reply(HttpListenerContext ctx, int intStatus, string strAnswer)
        {
            byte[] data = Encoding.UTF8.GetBytes(strAnswer ?? "");
            ctx.Response.StatusCode = intStatus;
            ctx.Response.ContentType = "text/xml; charset=utf-8";
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }

        /// <summary>Answers one request; the status is 200 unless set.</summary>
        protected abstract string Handle(HttpListenerRequest request, string strBody, ref int intStatus);

        public void Dispose()
        {
            try { mListener.Stop(); mListener.Close(); } catch (Exception) { }
        }
    }
}
