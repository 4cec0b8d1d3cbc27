using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UnityEngine;

public class JalveviaClientWorker
{
    private uJalveviaClient _parent;

    int nr = -1;

    /// <summary>
    /// Same queue object as the parent's, so items put there by the parent (and by any other worker
    /// sharing it) arrive here.
    /// </summary>
    private BlockingCollection<GE> _Queue;
    /// <summary>
    /// Command instances keyed by packet id, kept per worker so each command type is created once
    /// here and then reused for later items with that id.
    /// </summary>
    Dictionary<Int16, COM> ReUseCOM;
    bool isChildServer;


    public JalveviaClientWorker(uJalveviaClient p, int i)
    {

        _parent = p;
        nr = i;

        _Queue = _parent._Queue;
        isChildServer = _parent.isChildServer;

        ReUseCOM = new Dictionary<Int16, COM>();
    }
    public void Proccess()
    {
        try
        {

            Log("Started");
            System.Type T;
            string name;
            COM c;
            ArrayList AL;
            Int16 pid;

            while (_parent.isActive())
            {

                // An exception while handling one item is dropped without logging and the loop
                // moves on to the next item.
                try
                {
                    GE item;
                    // The one-second timeout lets the loop recheck isActive at least once a
                    // second, so the worker can stop even when no items arrive.
                    if (!_Queue.TryTake(out item, TimeSpan.FromSeconds(1)))
                        continue;

                    AL = item.AL;
                    pid = item.PID;



                    // Child servers look up a type name with a leading "c"; the rest comes from
                    // the packet id.
                    name = isChildServer ? "c" : "";
                    name += "com" + GE.pid2com(pid);

                    c = null;

                    if (ReUseCOM.ContainsKey(pid))
                    {
                        c = ReUseCOM[pid];
                    }
                    else
                    {
                        // A missing type throws here, nothing is cached, and the same id is looked
                        // up again next time.
                        T = Type.GetType(name, true);
                        c = (COM)Activator.CreateInstance(T);
                        ReUseCOM.Add(pid, c);
                    }

                    if (c != null)
                    {
                        c.Execute(_parent, AL);
                    }
                    else
                    {
                        Log("com " + name + " is null :(");
                    }
                }
                catch (Exception ex) { ex.Data.Clear(); }
            }
            Log("Stoped");

        }
        catch (Exception ex) { Log(ex.ToString()); }

    }

    public void Log(string t)
    {
        // Messages go out through the parent, tagged with this worker's number.
        _parent.Log("Thread" + nr + ": " + t);
    }
}
