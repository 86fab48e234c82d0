using System.Collections;
using UnityEngine;

namespace FennoDex.Util
{
    /// <summary>
    /// Runs a coroutine on a host object of its own, so code that is not a MonoBehaviour can start
    /// one; crtInfo says what it is doing.
    /// </summary>
    public class RunCoroutine : MonoBehaviour
    {
        private static GameObject host;

        public string crtInfo;

        public static RunCoroutine Run(IEnumerator routine)
        {
            if (host == null)
            {
                host = new GameObject("_RunCoroutine");
            }
            RunCoroutine runner = host.AddComponent<RunCoroutine>();
            runner.StartCoroutine(runner.runAndRemove(routine));
            return runner;
        }

        private IEnumerator runAndRemove(IEnumerator routine)
        {
            yield return StartCoroutine(routine);
            Destroy(this);
        }
    }
}
