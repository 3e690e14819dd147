// Stand-in for Unity's coroutine scheduler: next frame, WaitForSeconds in scaled time, end of frame, nested coroutines and async loads.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Coroutines
    {
        private static readonly List<Coroutine> running = new List<Coroutine>();
        private static bool inEndOfFrame;

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
            if (routine == null || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogWarning("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive");
                c.done = true;
                return c;
            }
            running.Add(c);
            Advance(c);
            return c;
        }

        internal static void Stop(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.owner == (object)owner && which(c))
                {
                    c.done = true;
                    running.Remove(c);
                }
            }
        }

        internal static void StopAll(MonoBehaviour owner)
        {
            Stop(owner, c => true);
        }

        // After every Update: resume what waits for a frame, for seconds or for another coroutine.
        internal static void ResumeAfterUpdate()
        {
            foreach (Coroutine c in running.ToArray())
            {
                if (c.done || c.atEndOfFrame || !Owned(c))
                {
                    continue;
                }
                if (c.waitingFor is Coroutine inner)
                {
                    if (inner.done)
                    {
                        Advance(c);
                    }
                }
                else if (c.waitingFor is AsyncOperation op)
                {
                    if (op.isDone)
                    {
                        Advance(c);
                    }
                }
                else if (PlayerLoop.frameCount >= c.readyFrame && Time.time >= c.readyTime)
                {
                    Advance(c);
                }
            }
        }

        internal static void ResumeAtEndOfFrame()
        {
            inEndOfFrame = true;
            foreach (Coroutine c in running.ToArray())
            {
                if (!c.done && c.atEndOfFrame && PlayerLoop.frameCount >= c.readyFrame && Owned(c))
                {
                    Advance(c);
                }
            }
            inEndOfFrame = false;
        }

        private static bool Owned(Coroutine c)
        {
            if (c.owner == null || !c.owner.gameObject.activeInHierarchy)
            {
                c.done = true;
                running.Remove(c);
                return false;
            }
            return true;
        }

        private static void Advance(Coroutine c)
        {
            c.waitingFor = null;
            c.atEndOfFrame = false;
            c.readyTime = 0f;
            bool more;
            try
            {
                more = c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (!more || c.done)
            {
                c.done = true;
                running.Remove(c);
                return;
            }
            object current = c.routine.Current;
            c.readyFrame = PlayerLoop.frameCount + 1;
            if (current is WaitForSeconds wait)
            {
                c.readyTime = Time.time + wait.seconds;
            }
            else if (current is WaitForEndOfFrame)
            {
                c.atEndOfFrame = true;
                c.readyFrame = inEndOfFrame ? PlayerLoop.frameCount + 1 : PlayerLoop.frameCount;
            }
            else if (current is Coroutine || current is AsyncOperation)
            {
                c.waitingFor = current;
            }
            else if (current is IEnumerator nested)
            {
                c.waitingFor = Start(c.owner, nested, null);
            }
        }
    }
}
