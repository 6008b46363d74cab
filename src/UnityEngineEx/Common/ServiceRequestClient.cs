using System;
using System.IO;
using System.Net;
using System.Text;
using UnityEngineEx.Net;

namespace UnityEngineEx.Common
{
    /// <summary>
    /// 同步发送一个HTTP请求, 结果通过 DispatchIO 返回
    /// </summary>
    public class ServiceRequestClient
    {
        public delegate void EventHandler(string str);

        public event EventHandler DispatchIO;

        public void ProcessIO(string url, string contentType, string method, string data, Action<string> onError)
        {
            RequestState state = new RequestState();
            string response = null;
            try
            {
                state.webRequest = WebRequest.Create(url);
                state.webRequest.Method = method;
                state.webRequest.ContentType = contentType;
                if (method != "GET")
                {
                    byte[] body = Encoding.UTF8.GetBytes(data ?? "");
                    state.webRequest.ContentLength = body.Length;
                    using (Stream stream = state.webRequest.GetRequestStream())
                    {
                        stream.Write(body, 0, body.Length);
                    }
                }
                using (WebResponse webResponse = state.webRequest.GetResponse())
                using (StreamReader reader = new StreamReader(webResponse.GetResponseStream()))
                {
                    response = reader.ReadToEnd();
                }
            }
            catch (Exception e)
            {
                state.errorMessage = e.Message;
            }

            if (state.errorMessage != null)
            {
                if (onError != null)
                    onError(state.errorMessage);
            }
            else if (DispatchIO != null)
            {
                DispatchIO(response);
            }
        }
    }
}
