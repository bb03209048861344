// Stand-in for the Unity engine: a running coroutine; yielding it waits until it ends.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal bool IsFinished;

        // Nested enumerators run to completion before the one that yielded them goes on.
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

        // What the routine waits for.
        private int resumeAfterFrame;
        private double resumeAtTime;
        private WWW waitedRequest;
        private Coroutine waitedCoroutine;

        // Coroutines that yielded this one; they go on as soon as it ends.
        private readonly List<Coroutine> waiters = new List<Coroutine>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Owner = owner;
            Routine = routine;
            stack.Push(routine);
        }

        internal void Stop()
        {
            Finish();
        }

        private void Finish()
        {
            IsFinished = true;
            stack.Clear();
            Coroutine[] waiting = waiters.ToArray();
            waiters.Clear();
            foreach (Coroutine waiter in waiting)
            {
                if (!waiter.IsFinished && waiter.waitedCoroutine == this && !waiter.Owner.isDestroyed)
                {
                    waiter.Resume();
                }
            }
        }

        internal bool IsReady()
        {
            if (IsFinished)
            {
                return false;
            }
            if (Time.frameCount <= resumeAfterFrame || Time.PreciseTime + 0.000001 < resumeAtTime)
            {
                return false;
            }
            if (waitedRequest != null && !waitedRequest.isDone)
            {
                return false;
            }
            if (waitedCoroutine != null && !waitedCoroutine.IsFinished)
            {
                return false;
            }
            return true;
        }

        /// <summary>Runs the routine up to its next yield and records what it waits for.</summary>
        internal void Resume()
        {
            waitedRequest = null;
            waitedCoroutine = null;
            resumeAtTime = 0.0;
            while (!IsFinished)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception exception)
                {
                    EngineHost.ReportException(exception, Owner);
                    Stop();
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Finish();
                    }
                    continue;
                }

                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                // Every other yielded value, null included, waits only until the next frame here.
                // Unity resumes WaitForEndOfFrame later in the same frame and WaitForFixedUpdate
                // after the physics step.
                resumeAfterFrame = Time.frameCount;
                if (current is WaitForSeconds wait)
                {
                    resumeAtTime = Time.PreciseTime + wait.Seconds;
                }
                else if (current is WWW request)
                {
                    waitedRequest = request;
                }
                else if (current is Coroutine other && !other.IsFinished)
                {
                    waitedCoroutine = other;
                    other.waiters.Add(this);
                }
                return;
            }
        }
    }
}
