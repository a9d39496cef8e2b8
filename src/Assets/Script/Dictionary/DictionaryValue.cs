/*
 * Loads a JSON array of word entries from the "space" text resource into a static map from each
 * word to its meanPart array, which getV then reads by key. init must run before getV returns
 * anything but null.
 */
using System.Collections.Generic;
using UnityEngine;


public class DictionaryValue {

	private static Dictionary<string, meanP[]> value = new Dictionary<string, meanP[]>();
	public static void init()
    {
		string str = Generalfunction.instance.readtxt("space");
		// JsonUtility cannot parse a bare top-level array, so the text is wrapped as the "item"
		// field of an object that maps onto wordarr.
		wordarr mydic = JsonUtility.FromJson<wordarr>("{\"item\":" + str + "}");
		int leng = mydic.item.Length;
		for(int i = 0;i<leng;i++)
        {
			wordmean word = mydic.item[i];
			// A word that appears twice keeps the meanings of its last entry.
			value[word.word] = word.meanPart;
        }
	}
	private static string readtxt(string str)
    {
		TextAsset bytes = Resources.Load(str) as TextAsset;
		str = bytes.text;
		str = TextJiami.Decrypt(str);
		return str;
	}

	public static meanP[] getV(string key)
	{
		meanP[] result;
		// A key that is not found leaves result null, so callers must check for null.
		value.TryGetValue(key, out result);
		return result;
	}

}
