// Stand-in for UnityEngine.MonoBehaviour and its coroutines, Invoke and yield instructions
// (Coroutine, WaitForSeconds, WaitForSecondsRealtime, WaitForEndOfFrame, AsyncOperation). The player loop
// that runs them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;

		public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);
		public Coroutine StartCoroutine(string methodName, object value = null)
		{
			var args = value == null ? new object[0] : new[] { value };
			var m = Engine.FindMethod(GetType(), methodName, args.Length);
			return m == null ? null : Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), methodName);
		}
		public void StopCoroutine(string methodName) => Engine.coroutines.RemoveAll(c => c.owner == this && c.methodName == methodName);
		public void StopAllCoroutines() => Engine.coroutines.RemoveAll(c => c.owner == this);

		public void Invoke(string methodName, float time) => Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, due = Time.time + time });
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal float resumeAt;
		internal int frame;
	}

	public sealed class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed class WaitForEndOfFrame { }

	// A scene load in progress (SceneManager.LoadSceneAsync): done on the frame after activation is allowed.
	public class AsyncOperation
	{
		internal string scene;
		internal int frame;
		public bool isDone { get; internal set; }
		public bool allowSceneActivation { get; set; } = true;
	}
}
