// Stand-in for UnityEngine.MonoBehaviour (Unity engine): the game's scripts, with their coroutines.
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Coroutines.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = Messages.Find(GetType(), methodName, value != null ? 1 : 0);
            IEnumerator routine = (IEnumerator)method.Invoke(this, value != null ? new[] { value } : null);
            return Coroutines.Start(this, routine, methodName);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            Coroutines.Stop(this, c => c.routine == routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            Coroutines.Stop(this, c => c == routine);
        }

        public void StopCoroutine(string methodName)
        {
            Coroutines.Stop(this, c => c.methodName == methodName);
        }

        public void StopAllCoroutines()
        {
            Coroutines.Stop(this, c => true);
        }
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal bool done;
        internal object waitingFor;
        internal int readyFrame;
        internal float readyTime;
        internal bool atEndOfFrame;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }
}
