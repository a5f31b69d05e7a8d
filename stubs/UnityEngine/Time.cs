// Stands in for Unity's engine: the clock that coroutines wait on. It is the stand-in's own and
// moves only when the host calls Advance; scaled and real time are the same here.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction
    {
        internal readonly float seconds;

        internal YieldInstruction(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds) : base(seconds)
        {
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time) : base(time)
        {
        }
    }

    public static class Time
    {
        private static float now;
        private static readonly List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>>();

        /// <summary>
        /// Runs the routine to its next yield. A wait resumes it once the clock has moved its
        /// seconds on; anything else yielded waits no time.
        /// </summary>
        internal static void Run(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                float seconds = (routine.Current as YieldInstruction)?.seconds ?? 0f;
                waiting.Add(new KeyValuePair<float, IEnumerator>(now + seconds, routine));
            }
        }

        /// <summary>
        /// The stand-in's own call, made by the host: moves the clock on by the given seconds,
        /// resumes every coroutine whose wait is over, and tells whether any still waits.
        /// </summary>
        public static bool Advance(float seconds)
        {
            now += seconds;
            int due;
            while ((due = waiting.FindIndex(entry => entry.Key <= now)) >= 0)
            {
                IEnumerator routine = waiting[due].Value;
                waiting.RemoveAt(due);
                Run(routine);
            }
            return waiting.Count > 0;
        }
    }
}
