// Stand-in for UnityToolbag's Dispatcher (src/UnityToolbag/UnityToolbag.cs has the namespace's other
// types): InvokeAsync queues an action from any thread; the frame loop runs the queue
// (EngineLoop.BeforeUpdate) whether or not a Dispatcher exists. `exists` is true while a Dispatcher
// component lives (ComEventSystem drops messages while it is false, so the host adds one).
using System;
using System.Collections.Concurrent;
using UnityEngine;

namespace UnityToolbag
{
    public class Dispatcher : MonoBehaviour
    {
        static readonly ConcurrentQueue<Action> queue = new ConcurrentQueue<Action>();
        static Dispatcher instance;

        public static bool exists { get { return instance != null; } }

        static Dispatcher()
        {
            EngineLoop.BeforeUpdate += RunQueue;
        }

        public static void InvokeAsync(Action action)
        {
            queue.Enqueue(action);
        }

        void Awake()
        {
            instance = this;
        }

        void OnDestroy()
        {
            if (instance == this) instance = null;
        }

        /// <summary>
        /// Runs what was queued before this frame; actions queued meanwhile wait a frame. An action's
        /// exception is logged, as the engine logs one thrown in Update.
        /// </summary>
        static void RunQueue()
        {
            for (int n = queue.Count; n > 0 && queue.TryDequeue(out Action action); n--)
            {
                try { action(); }
                catch (Exception e) { Debug.LogError(e.ToString()); }
            }
        }
    }
}
