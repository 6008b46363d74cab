using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngineEx.LogInterface;
using UnityEngineEx.MThread;
using Xunit;

namespace UnityEngineEx.Tests
{
    public class RuntimeTests
    {
        [Fact]
        public void DebugerReachesHandlersOnlyWhenEnabledAndAlwaysTheDayFile()
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            string tag = " #" + Guid.NewGuid();
            List<string> seen = new List<string>();
            Debuger log = Debuger.Instance;
            log.Init(s => seen.Add("L " + s), s => seen.Add("W " + s), s => seen.Add("E " + s));
            log.SetLogFile(true, folder);
            try
            {
                log.LogEnable = true;
                log.Log("one" + tag);
                log.LogWarning("two" + tag);
                log.LogError("three" + tag);
                log.LogEnable = false;
                log.Log("four" + tag);
                log.LogError("five" + tag);

                Assert.Equal(new[] { "L one" + tag, "W two" + tag, "E three" + tag }, seen.Where(s => s.EndsWith(tag)));
                string text = File.ReadAllText(Path.Combine(folder, "Log_" + DateTime.Now.ToString("yyyy-MM-dd") + ".log"));
                foreach (string line in new[] { "Log:one", "Waring:two", "Error:three", "Log:four", "Error:five" })
                {
                    Assert.Contains(line + tag, text);
                }
            }
            finally
            {
                log.SetLogFile(false, null);
                log.Init(null);
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void SubThreadWorkAndMainThreadCallbacks()
        {
            int caller = Thread.CurrentThread.ManagedThreadId;
            int worker = caller;
            object got = null;
            ManualResetEvent done = new ManualResetEvent(false);
            MThreadPool.Instance.NewThreadToSub(p => { got = p; worker = Thread.CurrentThread.ManagedThreadId; done.Set(); }, "param");
            Assert.True(done.WaitOne(5000));
            Assert.Equal("param", got);
            Assert.NotEqual(caller, worker);

            int ranOn = 0;
            MThreadPool.Instance.NewThreadToSub(p => MThreadPool.Instance.NewThreadToMain(q => ranOn = Thread.CurrentThread.ManagedThreadId, null), null);
            Thread.Sleep(300);
            Assert.Equal(0, ranOn);
            MThreadPool.Instance.OnUpdate();
            Assert.Equal(caller, ranOn);

            List<string> ran = new List<string>();
            MThreadPool.Instance.NewThreadToMain(p => ran.Add("a"), null);
            MThreadPool.Instance.NewThreadToMain(p => { ran.Add("b"); throw new InvalidOperationException(); }, null);
            MThreadPool.Instance.NewThreadToMain(p => ran.Add("c"), null);
            Assert.Throws<InvalidOperationException>(() => MThreadPool.Instance.OnUpdate());
            MThreadPool.Instance.OnUpdate();
            MThreadPool.Instance.OnUpdate();
            Assert.Equal(new[] { "a", "b", "c" }, ran);
        }
    }
}
