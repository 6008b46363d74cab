/*
 * Tests WebNetWork's queued HTTP requests and DownLoadFile against the ServerTest server. Each
 * test gets a fresh WebNetWork aimed at the server's HTTP port; its error callback records
 * "title|message" strings, and tests collect replies in a list. Tests pass Pump to WaitFor, so the
 * client's update methods and the MThreadPool update run on every poll. Posts counts the POST
 * lines in the server log, which shows how many requests actually reached the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngineEx.MThread;
using UnityEngineEx.Net;
using Xunit;

namespace UnityEngineEx.Tests
{
    public class WebTests : ServerTest
    {
        readonly WebNetWork web = new WebNetWork();
        readonly List<string> replies = new List<string>();
        readonly List<string> errors = new List<string>();

        public WebTests()
        {
            InitAt(HttpPort);
        }

        /// <summary>
        /// Calling this again points the same instance at another port, as the error test does to
        /// recover.
        /// </summary>
        void InitAt(int port)
        {
            web.Init("http://127.0.0.1:" + port + "/", null, null, (title, message) => errors.Add(title + "|" + message), null);
        }

        void Pump()
        {
            web.OnUpdate(0.02f);
            web.OnLateUpdate();
            web.FixedUpdate();
            MThreadPool.Instance.OnUpdate();
        }

        int Posts()
        {
            lock (Server.Lines)
                return Server.Lines.Count(l => l.StartsWith("http POST"));
        }

        [Fact]
        public void PushedRequestsAreAnsweredInOrderOneAtATime()
        {
            // Posts is read inside the first reply callback; a value of 1 there proves the second
            // request was not sent before the first reply was handled.
            int postsAtFirstReply = -1;
            web.Push(new APIResponse { ErrorCode = 0, ErrorTitle = "标题", ErrorMessage = "first" }, r => { replies.Add(r); postsAtFirstReply = Posts(); });
            web.Push("api/ping", r => replies.Add(r));
            Assert.True(WaitFor(() => replies.Count == 2, Pump));

            Assert.Equal("first", replies[0].FromJSON<APIResponse>().ErrorMessage);
            Assert.Equal("标题", replies[0].FromJSON<APIResponse>().ErrorTitle);
            // The server echoes a pushed response object back and answers a path push with the
            // requested path in ErrorMessage, which these asserts rely on.
            Assert.Equal("/api/ping", replies[1].FromJSON<APIResponse>().ErrorMessage);
            Assert.Equal(1, postsAtFirstReply);
            Assert.Empty(errors);
        }

        [Fact]
        public void AFatalErrorCodeStopsTheQueue()
        {
            // A response carrying ErrorCode 7 must reach the error callback and stop the queue, so
            // the later push is never posted and gets no reply.
            web.Push(new APIResponse { ErrorCode = 7, ErrorTitle = "title", ErrorMessage = "message" }, r => replies.Add(r));
            Assert.True(WaitFor(() => errors.Count == 1, Pump));
            Assert.Equal("title|message", errors[0]);

            web.Push("api/later", r => replies.Add(r));
            for (int i = 0; i < 20; i++)
                Pump();
            System.Threading.Thread.Sleep(200);
            Assert.Empty(replies);
            Assert.Equal(1, Posts());
        }

        [Fact]
        public void AServerThatDoesNotAnswerReportsAnError()
        {
            // Nothing answers on this port, so the request must end in one error whose title is
            // "错误" with a non-empty message, and checkIsError reports true.
            InitAt(FreePort());
            web.Push("api/ping", r => replies.Add(r));
            Assert.True(WaitFor(() => errors.Count == 1, Pump));
            Assert.StartsWith("错误|", errors[0]);
            Assert.True(errors[0].Length > 3);
            Assert.True(web.checkIsError());
            Assert.Empty(replies);

            // After RecvPopError(0) and re-pointing at the live server, the queue must serve a new
            // request again.
            web.RecvPopError(0);
            InitAt(HttpPort);
            web.Push("api/again", r => replies.Add(r));
            Assert.True(WaitFor(() => replies.Count == 1, Pump));
            Assert.Equal("/api/again", replies[0].FromJSON<APIResponse>().ErrorMessage);
        }

        [Fact]
        public void ARequestThatTimesOutIsReportedAndItsLateAnswerDropped()
        {
            web.Push("api/slow", r => replies.Add(r));
            // A delta of 0 followed by 30000 pushes the request past its timeout without real
            // waiting, while the server log shows it was still sent.
            web.OnUpdate(0f);
            web.OnUpdate(30000f);
            Assert.True(ServerPrinted("http POST /api/slow?SID="));
            for (int i = 0; i < 50; i++, System.Threading.Thread.Sleep(20))
                Pump();
            // Exactly one error is expected, and the late answer from the server must never reach
            // the reply callback.
            Assert.Equal(new[] { "错误|返回至登录页面" }, errors);
            Assert.Empty(replies);
        }

        [Fact]
        public void TheSidGoesIntoTheRequestUrl()
        {
            // Whatever string SID holds must appear verbatim after "?SID=" in the posted URL.
            string sid = "session-42".ToAESEncrypt("YOUR_AES_KEY");
            web.SID = sid;
            Assert.Equal(sid, web.SID);
            web.Push("api/ping", r => replies.Add(r));
            Assert.True(WaitFor(() => replies.Count == 1, Pump));
            lock (Server.Lines)
                Assert.Contains(Server.Lines, l => l == "http POST /api/ping?SID=" + sid);
        }

        [Fact]
        public void DownloadsAWholeFileResumesAPartAndReportsAMissingOne()
        {
            // 5000 bytes where byte i holds (i*7) mod 256.
            byte[] content = Enumerable.Range(0, 5000).Select(i => (byte)(i * 7)).ToArray();
            File.WriteAllBytes(Path.Combine(Folder, "pack.bin"), content);
            string url = "http://127.0.0.1:" + HttpPort + "/pack.bin";
            string whole = Path.Combine(Folder, "whole.bin");
            string part = Path.Combine(Folder, "part.bin");
            // part.bin starts with the first 1200 bytes, so the second loop pass tests resuming
            // while the first tests a fresh download.
            File.WriteAllBytes(part, content.Take(1200).ToArray());

            foreach (string target in new[] { whole, part })
            {
                List<object> done = new List<object>();
                DownLoadFile download = new DownLoadFile();
                download.DeownloadFile(target, url, target, t => done.Add(t), t => done.Add("failed"));
                Assert.True(WaitFor(() => done.Count == 1));
                // The success callback receives the third argument passed to DeownloadFile, here
                // the target path, and len and curlen must both end at 5000.
                Assert.Equal(target, done[0]);
                Assert.Equal(content, File.ReadAllBytes(target));
                Assert.Equal(content.Length, download.len);
                Assert.Equal(content.Length, download.curlen);
            }
            lock (Server.Lines)
                Assert.Contains(Server.Lines, l => l == "http GET /pack.bin");

            List<object> missing = new List<object>();
            // Both a missing URL and a local folder that does not exist must call the failure
            // callback with that third argument, in this order.
            new DownLoadFile().DeownloadFile(Path.Combine(Folder, "local.bin"), url.Replace("pack", "none"), "none", t => missing.Add("ok"), t => missing.Add(t));
            Assert.True(WaitFor(() => missing.Count == 1));
            new DownLoadFile().DeownloadFile(Path.Combine(Folder, "no folder", "local.bin"), url, "no folder", t => missing.Add("ok"), t => missing.Add(t));
            Assert.True(WaitFor(() => missing.Count == 2));
            Assert.Equal(new object[] { "none", "no folder" }, missing);
        }
    }
}
