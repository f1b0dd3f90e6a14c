using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BrilaDex.GUI.Models;
using BrilaDex.GUI.Network;
using Xunit;

namespace BrilaDex.Tests.Gui
{
    /// <summary>
    /// The updater reads the released versions from the address its setting (RemoteUpdateAddress) names:
    /// each check runs in a domain whose configuration points it at a loopback server.
    /// </summary>
    public class UpdaterTests
    {
        [Fact]
        public void ReadsTheVersionListServedOnLoopback()
        {
            var server = StartServer("[{\"name\":\"BrilaDex.GUI\",\"version\":\"9.1.2\",\"notesTexts\":{\"9.1.2\":{\"en\":\"Faster\"}}}]", out var port);
            try
            {
                var result = Check("http://127.0.0.1:" + port + "/versions.json?product=BrilaDex");
                Assert.Equal("BrilaDex.GUI 9.1.2 Faster", result);
                Assert.Contains("product=BrilaDex&random=", (string)server.Tag);
            }
            finally
            {
                ((HttpListener)server.Listener).Close();
            }
        }

        [Fact]
        public void AnUnreachableServerComesBackAsAnError()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Assert.StartsWith("error: ", Check("http://127.0.0.1:" + port + "/versions.json?product=BrilaDex"));
        }

        [Fact]
        public void ABrokenVersionListIsRefused()
        {
            Assert.False(new UpdaterDataParser().TryParseVersionJson("{not json", out var result));
            Assert.Null(result);
        }

        static string Check(string address)
        {
            var config = Path.GetTempFileName();
            File.WriteAllText(config, "<configuration><appSettings><add key=\"RemoteUpdateAddress\" value=\"" + address.Replace("&", "&amp;") + "\" /></appSettings></configuration>");
            var domain = AppDomain.CreateDomain("updater", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            try
            {
                var check = (UpdateCheck)domain.CreateInstanceAndUnwrap(typeof(UpdateCheck).Assembly.FullName, typeof(UpdateCheck).FullName);
                return check.Run();
            }
            finally
            {
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }

        static ServerState StartServer(string json, out int port)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            var state = new ServerState { Listener = listener };
            listener.BeginGetContext(ar =>
            {
                var context = listener.EndGetContext(ar);
                state.Tag = context.Request.Url.Query;
                var body = Encoding.UTF8.GetBytes(json);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }, null);
            return state;
        }

        class ServerState
        {
            public object Listener;
            public object Tag;
        }

        /// <summary>
        /// Runs one version check with UpdaterWebClient and UpdaterDataParser, as MainCore joins them.
        /// </summary>
        public class UpdateCheck : MarshalByRefObject
        {
            public string Run()
            {
                var done = new ManualResetEventSlim();
                string result = null;
                var client = new UpdaterWebClient();
                client.WebResultReceived += (s, e) =>
                {
                    if (e.Data.Content is Exception ex)
                        result = "error: " + ex.Message;
                    else if (new UpdaterDataParser().TryParseVersionJson((string)e.Data.Content, out List<SoftwareInfo> list))
                        result = list[0].Name + " " + list[0].Version + " " + list[0].NotesTexts[list[0].Version]["en"];
                    done.Set();
                };
                client.CheckActualVersion();
                done.Wait(TimeSpan.FromSeconds(20));
                return result;
            }
        }
    }
}
