using System.Collections;
using UnityEngine;

/// <summary>
/// Runs coroutines for plain classes (through Task) on one always-active host object, made on
/// first use.
/// </summary>
public class TaskManager : MonoBehaviour
{
    static TaskManager Singleton_;

    /// <summary>
    /// One coroutine's state. Running is true from Start until the coroutine's last step ends or
    /// Stop is called; Stop may be called from inside the coroutine itself.
    /// </summary>
    public class TaskState
    {
        public delegate void FinishedHandler(bool manual);
        public event FinishedHandler Finished;

        IEnumerator Coroutine_;
        bool Running_;
        bool Paused_;
        bool Stopped_;

        public TaskState(IEnumerator c)
        {
            Coroutine_ = c;
        }

        public bool Running
        {
            get { return Running_; }
        }

        public bool Paused
        {
            get { return Paused_; }
        }

        public void Start()
        {
            Running_ = true;
            Singleton_.StartCoroutine(CallWrapper());
        }

        public void Stop()
        {
            Stopped_ = true;
            Running_ = false;
        }

        public void Pause()
        {
            Paused_ = true;
        }

        public void Unpause()
        {
            Paused_ = false;
        }

        IEnumerator CallWrapper()
        {
            while (Running_)
            {
                if (Paused_)
                {
                    yield return null;
                }
                else if (Coroutine_ != null && Coroutine_.MoveNext())
                {
                    yield return Coroutine_.Current;
                }
                else
                {
                    Running_ = false;
                }
            }

            FinishedHandler handler = Finished;
            if (handler != null)
            {
                handler(Stopped_);
            }
        }
    }

    public static TaskState CreateTask(IEnumerator coroutine)
    {
        if (Singleton_ == null)
        {
            GameObject go = new GameObject("TaskManager");
            DontDestroyOnLoad(go);
            Singleton_ = go.AddComponent<TaskManager>();
        }
        return new TaskState(coroutine);
    }
}
