/*
 * Wraps a TaskManager task state created from a coroutine, forwarding start, stop, pause and
 * status queries to it. It re-raises the state's finish notification through its own Finished
 * event, passing on the bool that says whether the stop was manual.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class Task
{
    private TaskManager.TaskState task;

    private Task.FinishedHandler finished;

    public Task(IEnumerator c, bool autoStart = true)
    {
        task = TaskManager.CreateTask(c);
        // Subscribed before the optional Start, so the finish of a task started here is not
        // missed.
        task.Finished += TaskFinished;
        if (autoStart)
        {
            Start();
        }
    }

    public event Task.FinishedHandler Finished
    {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            finished += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            finished -= value;
        }
    }

    public bool Running
    {
        get
        {
            return this.task.Running;
        }
    }

    public bool Paused
    {
        get
        {
            return this.task.Paused;
        }
    }

    public void Start()
    {
        this.task.Start();
    }

    public void Stop()
    {
        this.task.Stop();
    }

    public void Pause()
    {
        this.task.Pause();
    }

    public void Unpause()
    {
        this.task.Unpause();
    }

    private void TaskFinished(bool manual)
    {
        // Copied to a local first, so a handler removed on another thread between the null check
        // and the call cannot leave it null.
        Task.FinishedHandler handler = this.finished;
        if (handler != null)
        {
            handler(manual);
        }
    }

    public delegate void FinishedHandler(bool manual);
}
