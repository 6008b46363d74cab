/*
 * Downloads one URL to a local file on a background thread, resuming from the bytes already on
 * disk when the server answers a range request. The DeownloadFile overloads store the path, URL
 * and optional callbacks in fields, then start a thread that runs DownLoad. DownLoad copies the
 * response in 512-byte chunks and updates len and curlen, which other threads can poll for
 * progress. On completion or failure, the matching callback receives the target object on that
 * worker thread.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UnityEngineEx.Net
{
    public class DownLoadFile
    {
        /// <summary>
        /// 本地路径
        /// </summary>
        string sLocalFile;

        /// <summary>
        /// 服务器远程路径
        /// </summary>
        string sUrlFile;

        /// <summary>
        /// 是否完成下载
        /// </summary>
        bool bFinished;

        /// <summary>
        /// 文件总长度
        /// </summary>
        public long len
        {
            get;
            private set;
        }

        /// <summary>
        /// 当前下载的长度
        /// </summary>
        public long curlen
        {
            get;
            private set;
        }

        #region events
        /// <summary>
        /// 成功
        /// </summary>
        Action<object> actSuccess;
        Action<object> actFailed;
        #endregion

        object _target;

        public DownLoadFile()
        {
            len = curlen = 0;
            sLocalFile = "";
            sUrlFile = "";
            actSuccess = null;
            actFailed = null;
            _target = null;
        }
        /// <summary>
        /// Returns at once; target and callbacks stay as the constructor or an earlier call left
        /// them.
        /// </summary>
        public void DeownloadFile(String strFileName, String strUrl)
        {
            sLocalFile = strFileName;
            sUrlFile = strUrl;
            Thread thread = new Thread(new ThreadStart(DownLoad));
            thread.Start();
        }

        public void DeownloadFile(String strFileName, String strUrl, object target, Action<object> success, Action<object> faild=null)
        {
            sLocalFile = strFileName;
            sUrlFile = strUrl;

            this._target = target;
            actSuccess = success;
            actFailed = faild;

            Thread thread = new Thread(new ThreadStart(DownLoad));
            thread.Start();
        }

        private void DownLoad()
        {
            long startPos = 0;
            FileStream fStream = null;
            try
            {
                if (File.Exists(sLocalFile))
                {
                    fStream = File.OpenWrite(sLocalFile);
                    curlen = startPos = fStream.Length;
                    // OpenWrite leaves the position at 0, so seeking by the file length from
                    // Current moves to the end, and new bytes append after the existing ones.
                    fStream.Seek(startPos, SeekOrigin.Current);//移动文件流中的当前指针
                }
                else
                {
                    fStream = new FileStream(sLocalFile, FileMode.Create);
                    curlen = startPos = 0;
                }
                HttpWebRequest httpReq = (HttpWebRequest)WebRequest.Create(sUrlFile);
                if (startPos > 0)
                {
                    // Requests only bytes from startPos on; with 1000 bytes on disk the request
                    // asks for bytes=1000-.
                    httpReq.AddRange((int)startPos);
                }
                WebResponse httpRes = httpReq.GetResponse();
                // Any reply other than 206 to a range request is taken as the whole file, so the
                // local copy is emptied and counting restarts at zero.
                if (startPos > 0 && ((HttpWebResponse)httpRes).StatusCode != HttpStatusCode.PartialContent)
                {
                    //服务器不支持断点续传, 返回的是整个文件
                    fStream.SetLength(0);
                    curlen = startPos = 0;
                }
                Stream pStream = httpRes.GetResponseStream();
                // ContentLength counts only this response's body, so the resumed bytes are added:
                // 1000 on disk plus a 500-byte body gives len 1500. It is -1 when the server sends
                // no length.
                len = startPos + httpRes.ContentLength;
                //开始读取
                Byte[] btArray = new byte[512];
                int contentSize = pStream.Read(btArray, 0, 512);
                while (contentSize > 0)
                {
                    fStream.Write(btArray, 0, contentSize);
                    curlen += contentSize;
                    contentSize = pStream.Read(btArray, 0, 512);
                }
                fStream.Close();
                pStream.Close();
                bFinished = true;


                // Callbacks run on the download thread, and only when a target object was
                // supplied.
                if (_target != null && actSuccess != null)
                    actSuccess(_target);
            }
            catch (Exception)
            {
                // The partly written file stays on disk, so a later call with the same path
                // resumes from its length.
                if (fStream != null)
                    fStream.Close();
                bFinished = false;

                //失败处理
                if(_target!=null && actFailed!=null)
                    actFailed(_target);
            }
        }
    }
}
