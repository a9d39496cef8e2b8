// Stands in for Unity's Android Java interop (AndroidJavaObject, AndroidJavaClass, AndroidJavaProxy): the
// phone. It answers the few calls the game makes from the host's phone settings (StandIns.Host: brand, SIM
// and language country, music volume) and records each call that answers or does something; an object
// asked for (an activity, a system service) is a new stand-in object named after the call.
using System;
using System.Linq;
using StandIns;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string name;

		public AndroidJavaObject(string className) { name = className; }

		public T Call<T>(string method, params object[] args) => Answer<T>(method, args);
		public T CallStatic<T>(string method, params object[] args) => Answer<T>(method, args);
		public void CallStatic(string method, params object[] args) => Answer<object>(method, args);
		public T GetStatic<T>(string field) => Answer<T>(field, Array.Empty<object>());

		T Answer<T>(string member, object[] args)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)new AndroidJavaObject(name + "." + member);
			object answer = member switch
			{
				"getDeviceBrand" => Host.DeviceBrand,
				"getSimCountryIso" => Host.Country.ToLowerInvariant(),
				"getCountry" => Host.Country.ToUpperInvariant(),
				"getStreamVolume" => Host.AudioVolume,
				_ => null,
			};
			Host.Record(string.Format("Phone: {0}.{1}({2}){3}", name, member, string.Join(", ", args.Select(a => a?.ToString())), answer == null ? "" : " = " + answer));
			return answer is T t ? t : default;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class AndroidJavaProxy
	{
		public AndroidJavaProxy(string javaInterface) { }
	}
}
