/*
 * Runs HTTP requests one at a time and hands their replies back on the calling thread. Push builds
 * a URL and queues a NetMessage; when idle, OnUpdate starts the queue's head on a background
 * thread through MThreadPool, and the reply is posted back with NewThreadToMain, so
 * MThreadPool.Instance.OnUpdate must keep being called for recv to run. recv moves the finished
 * request to m_RecvData, and a later OnUpdate hands it to its callback, one per call. Errors wait
 * in m_ErrorMsg and are shown through ErrorAct, which pauses OnUpdate until RecvPopError; error
 * codes 7 and 8 stop the class for good.
 */
using System;
using System.Collections.Generic;
using UnityEngineEx.MThread;

namespace UnityEngineEx.Net
{
    public class WebNetWork
    {
        string m_SID;
        string m_ServerURL;
        /// <summary>
        /// Requests not yet answered; the head stays here while it is in flight and only recv
        /// dequeues it.
        /// </summary>
        Queue<NetMessage> m_Data = new Queue<NetMessage>();
        /// <summary>
        /// Answered requests waiting for OnUpdate to pass their text to the callback.
        /// </summary>
        Queue<NetMessage> m_RecvData = new Queue<NetMessage>();

        /// <summary>
        /// The request in flight, or null when none is or when ErrorMessage gave it up; recv drops
        /// replies that arrive while it is null.
        /// </summary>
        NetMessage m_WaitingData;

        /// <summary>
        /// Pending error texts keyed by title. ErrorMessage always uses one fixed key, so at most
        /// one is pending, and Add throws ArgumentException if one already is.
        /// </summary>
        Dictionary<string, string> m_ErrorMsg = new Dictionary<string, string>();
        /// <summary>
        /// Set only by reply codes 7 or 8; nothing in this class clears it, so Push and OnUpdate
        /// stop working from then on.
        /// </summary>
        bool m_IsError = false;
        /// <summary>
        /// False from the start of a request until recv or RecvPopError.
        /// </summary>
        bool m_IsIdle = true;
        /// <summary>
        /// Set by Push and cleared by OnLateUpdate, so the indicator flag is taken once per frame's
        /// pushes.
        /// </summary>
        bool bIndicatorUpdate = false;
        //********Action
        System.Action IndicatorAct;
        System.Action CloseAct;
        Action<string, string> ErrorAct;
        System.Action InputScreenAct;
        //boolean
        bool m_bIndicator = false;
        /// <summary>
        /// True while an error popup is shown; OnUpdate does nothing until RecvPopError clears it.
        /// </summary>
        bool bPop = false;
        /// <summary>
        /// Sum of deltaTime since the current request started; OnUpdate compares it with 20000.
        /// </summary>
        float m_SendTime = 0f;

        public WebNetWork()
        {
            m_SID = "";
            IndicatorAct = null;
            CloseAct = null;
            ErrorAct = null;
            InputScreenAct = null;
            
        }

        public void Init(string strUrl, System.Action IndicatorAct, System.Action CloseAct, Action<string, string> ErrorAct, System.Action InputScreenAct)
        {
            m_ServerURL = strUrl;
            this.IndicatorAct = IndicatorAct;
            this.CloseAct = CloseAct;
            this.ErrorAct = ErrorAct;
            this.InputScreenAct = InputScreenAct;
            
        }

        /// <summary>
        /// A null value stores the text "null", which Push then sends as the SID. Any other value
        /// is decrypted and encrypted again with the same key through EncryptHelper, and that
        /// result is what Push appends.
        /// </summary>
        public string SID{
            get { return m_SID; }
            set {
                if (value == null)
                {
                    m_SID = "null";
                    return;
                }
                string str = EncryptHelper.ToAESDecrypt<string>(value, "YOUR_AES_KEY");
                m_SID = EncryptHelper.ToAESEncrypt<string>(str, "YOUR_AES_KEY");
            }
        }
        /// <summary>
        /// Queues an error for OnUpdate to show and drops the in-flight request, so recv ignores
        /// its late reply; m_IsIdle stays false until RecvPopError.
        /// </summary>
        public void ErrorMessage(string strContents)
        {
            m_ErrorMsg.Add("错误", strContents);
            m_WaitingData = null;
        }

        public void OnUpdate(float deltaTime)
        {
            if (m_IsError)
            {
                return;
            }
            if (bPop)
            {
                return;
            }
            
            // Shows one pending error per call and sets bPop so that later calls return at once;
            // the rest of this call still runs.
            if (m_ErrorMsg.Count > 0)
            {
                string removekey = "";
                foreach (string key in m_ErrorMsg.Keys)
                {
                    LogInterface.Debuger.Instance.Log(key + ":" + m_ErrorMsg[key]);
                    removekey = key;
                    if (ErrorAct != null)
                        ErrorAct(key, m_ErrorMsg[key]);
                    bPop = true;
                    break;
                }
                m_ErrorMsg.Remove(removekey);
            }
            if(m_RecvData.Count > 0)
            {
                NetMessage recvData = m_RecvData.Dequeue();
                // Each reply is parsed as APIResponse first. Codes 7 and 8 go to ErrorAct, set
                // m_IsError and skip the callback and the rest of the call; any other reply, or
                // one that parses to null, goes to FuncReturn as raw text.
                APIResponse response = recvData.RecvData.FromJSON<APIResponse>();
                if (response != null)
                {
                    switch (response.ErrorCode)
                    {
                        case 7:
                        case 8:
                            if (ErrorAct != null)
                                ErrorAct(response.ErrorTitle, response.ErrorMessage);
                            m_IsError = true;
                            return;
                    }
                    
                }
                if (recvData.FuncReturn != null)
                {
                    recvData.FuncReturn(recvData.RecvData);
                }
                LogInterface.Debuger.Instance.Log(DateTime.Now.ToString() + "\t[Response]\t" + recvData.RecvData);
            }
            // While a request is in flight nothing new starts. Once m_SendTime passes 20000, in
            // whatever unit the host passes as deltaTime, ErrorMessage gives the request up.
            if (!m_IsIdle)
            {
                m_SendTime += deltaTime;
                if (m_Data.Count > 0 && m_SendTime > 20000f)
                    ErrorMessage("返回至登录页面");
                return;
            }
            // The head is peeked, not dequeued, so it stays in m_Data until recv; m_SendTime
            // restarts for the timeout.
            if (m_Data.Count > 0)
            {
                m_SendTime = 0f;
                m_IsIdle = false;
                m_WaitingData = m_Data.Peek();
                LogInterface.Debuger.Instance.Log(DateTime.Now.ToString() + "\t[Rquest]\t" + m_WaitingData.m_URL);
                MThreadPool.Instance.NewThreadToSub(ToSubThread, m_WaitingData);
            }
        }

        public void OnLateUpdate()
        {
            // Right after a Push that left exactly one request queued, the indicator flag follows
            // that request; with more queued it is left as it is.
            if(bIndicatorUpdate && m_Data.Count == 1)
            {
                NetMessage pNetData = m_Data.Peek();
                m_bIndicator = pNetData.m_bIsOnIndicator;
            }
            bIndicatorUpdate = false;
        }
        /// <summary>
        /// Runs InputScreenAct on each call, then sets m_bIndicator true only while a request that
        /// asked for the indicator is in flight and no fatal error was seen.
        /// </summary>
        public void FixedUpdate()
        {
            if (InputScreenAct != null)
                InputScreenAct();
            if (m_IsError)
            {
                m_bIndicator = false;
                return;
            }
            if (m_WaitingData == null)
            {
                m_bIndicator = false;
                return;
            }
            if (m_WaitingData.m_bIsOnIndicator)
            {
                if (m_IsIdle)
                {
                    m_bIndicator = false;
                    return;
                }
                else
                {
                    m_bIndicator = true;
                    return;
                }
            }
            m_bIndicator = false;
        }

        /// <summary>
        /// True while requests are queued or an error popup is open, which is while the class is
        /// busy.
        /// </summary>
        public bool checkIsError()
        {

            return m_Data.Count > 0 || bPop;
        }

        /// <summary>
        /// Drops queued requests, unhandled replies and pending errors.
        /// </summary>
        void Clear()
        {
            m_Data.Clear();
            m_RecvData.Clear();
            m_ErrorMsg.Clear();
        }

        void initIndicator()
        {
            if(IndicatorAct != null)
                IndicatorAct();
        }
        void closeApplication(long msg)
        {
            if(CloseAct != null)
                CloseAct();
        }
        
        /// <summary>
        /// Runs on a background thread; the response comes back through ToMainThread, an error
        /// through ErrorMessage on the main thread too.
        /// </summary>
        private void ToSubThread(object p)
        {
            // A new ServiceRequestClient is made per request, and its DispatchIO event carries the
            // reply to ToMainThread. The body is Data's text, which Push sets to an empty string,
            // so all parameters travel in the URL.
            NetMessage pNetMessage = p as NetMessage;
            UnityEngineEx.Common.ServiceRequestClient pClient = new UnityEngineEx.Common.ServiceRequestClient();
            pClient.DispatchIO += new UnityEngineEx.Common.ServiceRequestClient.EventHandler(ToMainThread);
            m_bIndicator = pNetMessage.m_bIsOnIndicator;
            pClient.ProcessIO(pNetMessage.m_URL, pNetMessage.m_ContentsType, pNetMessage.m_MethodType, pNetMessage.Data == null ? null : pNetMessage.Data.ToString(), (err) => { MThreadPool.Instance.NewThreadToMain((q) => { ErrorMessage(q as string); }, err); });
        }

        /// <summary>
        /// 退回到主线程
        /// </summary>
        /// <param name="str"></param>
        private void ToMainThread(string str)
        {
            MThreadPool.Instance.NewThreadToMain((p) => { recv(p as string); }, str);
        }

        /// <summary>
        /// The host calls this when the error popup shown through ErrorAct closes; it drops the
        /// queued requests and lets OnUpdate run again.
        /// </summary>
        public void RecvPopError(long i)
        {

            // Clearing m_Data also drops the request that was in flight, so the next Push starts
            // fresh.
            m_IsIdle = true;
            bPop = false;
            Clear();
        }

        /// <summary>
        /// Async Request
        /// </summary>
        public void Push(object obj, Action<string> Func, bool bIsOnIndicator = true)
        {
            // Passing null for the dictionary selects the overload below, so no plain parameters
            // are added.
            Push(obj, null, Func, bIsOnIndicator);
        }

        /// <summary>
        /// Async Request
        /// </summary>
        public void Push(object obj, string noEncryptKey, string noEncryptValue, Action<string> Func, bool bIsOnIndicator = true)
        {
            // A null key makes Dictionary.Add throw ArgumentNullException.
            Dictionary<string, string> noEncryptData = new Dictionary<string, string>();
            noEncryptData.Add(noEncryptKey, noEncryptValue);
            Push(obj, noEncryptData, Func, bIsOnIndicator);
        }

        /// <summary>
        /// Async Request
        /// </summary>
        public void Push(object obj, Dictionary<string, string> noEncryptDic, Action<string> Func, bool bIsOnIndicator = true)
        {
            // After a fatal reply code, new requests are dropped without notice.
            if (m_IsError)
            {
                return;
            }
            string strURL = m_ServerURL;
            // A string is used as the path after the server URL with only the SID added. Any other
            // object uses its full type name as the path and carries its JSON, encrypted through
            // EncryptHelper, as RequestData. Example: an object of type Game.Login gives base +
            // "Game.Login?SID=" + SID + "&RequestData=" + cipher. A null obj throws at GetType.
            if (obj.GetType() == typeof(string))
            {
                strURL += ((string)obj + "?SID=" + SID);
            }
            else
            {
                string strServerModelName = obj.GetType().ToString();
                strURL += (strServerModelName + "?SID=" + SID + "&RequestData=" + EncryptHelper.ToAESEncrypt<string>(EncodingExt.ToJSON(obj), "YOUR_AES_KEY"));
            }
            if (noEncryptDic != null)
            {
                // Each pair is appended as key=value, as given, with no escaping.
                foreach (KeyValuePair<string, string> pair in noEncryptDic)
                {
                    strURL += "&" + pair.Key + "=" + pair.Value;
                }
            }


            // Every request is a POST with an empty body.
            NetMessage pNetMessage = new NetMessage(strURL, "application/json", "POST", "", Func, bIsOnIndicator);
            m_Data.Enqueue(pNetMessage);
            LogInterface.Debuger.Instance.Log(pNetMessage.m_URL);
            // Lets OnLateUpdate copy the new request's indicator flag.
            bIndicatorUpdate = true;
        }

        /// <summary>
        /// Async Callback
        /// </summary>
        /// <param name="str">receive data</param>
        private void recv(string str)
        {
            // Responses arriving after a fatal error, or after their request timed out or failed,
            // are dropped.
            if (m_IsError || m_WaitingData == null) return;
            // The finished request is the head of m_Data, since OnUpdate only peeked it; it moves
            // to m_RecvData for the next OnUpdate.
            m_IsIdle = true;
            m_WaitingData.RecvData = str;
            m_Data.Dequeue();
            m_RecvData.Enqueue(m_WaitingData);
            m_WaitingData = null;
        }
    }
    /// <summary>
    /// One request: its URL, method, content type and body, whether it shows the busy indicator,
    /// its callback and, once answered, the reply text.
    /// </summary>
    class NetMessage
    {
        public NetMessage(string URL, string ContentsType, string MethodType, object obj, Action<string> Func, bool bOnIndicator)
        {
            m_URL = URL;
            m_ContentsType = ContentsType;
            m_bIsOnIndicator = bOnIndicator;
            FuncReturn = Func;
            m_MethodType = MethodType;
            Data = obj;
        }
        public string m_URL { get; set; }
        public bool m_bIsOnIndicator { get; set; }
        public Action<string> FuncReturn { get; set; }

        public string m_MethodType { get; set; }
        public string RecvData { get; set; }
        public string m_ContentsType { get; set; }

        public object Data { get; set; }
    }
}
