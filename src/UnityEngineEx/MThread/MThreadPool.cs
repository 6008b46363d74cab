using System;
using System.Collections.Generic;
using System.Threading;

namespace UnityEngineEx.MThread
{
    /// <summary>
    /// Runs work on new threads and queues callbacks back to the thread that calls OnUpdate.
    /// </summary>
    public class MThreadPool
    {
        public struct DelegetThreadItem
        {
            public Action<System.Object> act;
            public System.Object param;
        }

        private static MThreadPool mInstance;
        public static MThreadPool Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new MThreadPool();
                return mInstance;
            }
        }
        
        List<DelegetThreadItem> mainThreadActions = new List<DelegetThreadItem>();
        List<DelegetThreadItem> curMainThreadActions = new List<DelegetThreadItem>();
        private object mainThreadLockObj = new object();


        /// <summary>
        /// Sub Thread NewThread
        /// </summary>
        public void NewThreadToSub(Action<System.Object> action, System.Object p)
        {
            // Each call starts a new dedicated Thread; nothing is pooled or reused.
            Thread newThread = new Thread(action.Invoke);
            newThread.Start(p);
        }

        /// <summary>
        /// Thread NewThread
        /// </summary>
        public void NewThreadToMain(Action<System.Object> action, System.Object p)
        {
            // May be called from any thread; the list is only changed under mainThreadLockObj.
            DelegetThreadItem pDelegetThreadItem = new DelegetThreadItem();
            pDelegetThreadItem.act = action;
            pDelegetThreadItem.param = p;
            lock (mainThreadLockObj)
            {
                mainThreadActions.Add(pDelegetThreadItem);
            }
        }
        
        public void OnUpdate()
        {
            // The unlocked count check only skips empty frames; an item it misses runs on the next
            // call. Items left over after a callback threw run on the next call too.
            if (mainThreadActions.Count > 0 || curMainThreadActions.Count > 0)
            {
                lock (mainThreadLockObj)
                {
                    // Items are copied out so they run outside the lock; actions queued while they
                    // run wait for the next call.
                    curMainThreadActions.AddRange(mainThreadActions);
                    mainThreadActions.Clear();
                }
                
                // Each item is removed before it runs, so a callback that throws neither runs the
                // earlier ones again nor itself.
                while (curMainThreadActions.Count > 0)
                {
                    var item = curMainThreadActions[0];
                    curMainThreadActions.RemoveAt(0);
                    item.act(item.param);
                }
            }
        }
    }//end class

}
