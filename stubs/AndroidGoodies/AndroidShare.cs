// Stands in for Android Goodies' AndroidShare: no other app is installed on this phone.
using StandIns;

namespace DeadMosquito.AndroidGoodies
{
	public static class AndroidShare
	{
		public static bool IsAppInstalled(string package)
		{
			Host.Record("Phone: is " + package + " installed? no");
			return false;
		}
	}
}
