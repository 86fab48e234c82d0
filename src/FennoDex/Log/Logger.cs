/*
 * Logs through Unity's Debug console: d prints only when the application constant "debug" is true,
 * i logs as a warning, and e logs as an error.
 */
using UnityEngine;

namespace FennoDex.Log
{
	public class Logger
	{
		static private bool isDebug;

		static private bool inited = false;



		/// <summary>
		/// Until a "debug" constant exists, inited stays false and every call checks again; once
		/// the constant is found, its value is cached.
		/// </summary>
		static private void init()
		{
			if (!inited)
			{
				if (!FennoDex.Application.FennoDexApplication.Instance.Constant.ContainsKey("debug"))
				{
					Logger.isDebug = false;
					inited = false;
				} else
				{
					Logger.isDebug = (bool)FennoDex.Application.FennoDexApplication.Instance.Constant["debug"];
					inited = true;
				}
			}
		}

		static public void d(object msg)
		{
			init();
			if (isDebug)
			{
				UnityEngine.Debug.Log(msg);
			}
		}



		static public void i(object msg)
		{
			init();
			UnityEngine.Debug.LogWarning(msg);
		}

		static public void e(object msg)
		{
			init();
			UnityEngine.Debug.LogError(msg);
		}
	}
}
