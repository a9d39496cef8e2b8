/*
 * Converts strings to and from Base64 ciphertext using Rijndael in its default mode. The UTF-16
 * bytes of a fixed string serve as both key and IV. After encryption, the first byte and the
 * second-to-last byte are swapped. Swap is its own inverse, so Decrypt applies it again before
 * decrypting. Decrypt also drops a 9-character trailer before Base64 decoding.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;

public class TextJiami
{
	public static string Encrypt(string input)
	{
		// Any failure is logged and turns into an empty string instead of an exception.
		try
		{
			String key = "CHANGEME";

			UnicodeEncoding uc = new UnicodeEncoding();

			byte[] rgbKey = uc.GetBytes(key);

			MemoryStream fs = new MemoryStream();

			RijndaelManaged des = new RijndaelManaged();

			//创建加密器对象 

			CryptoStream cStream = new CryptoStream(fs, des.CreateEncryptor(rgbKey, rgbKey), CryptoStreamMode.Write);

			//将输入的字符串转成成byte类型 

			byte[] byt = System.Text.Encoding.UTF8.GetBytes(input);

			MemoryStream fs2 = new MemoryStream(byt);
			int tempByte;

			//一个字节，一个字节的写入字符 

			while ((tempByte = fs2.ReadByte()) != -1)
			{

				cStream.WriteByte((byte)tempByte);

			}

			//不足字节自动补齐 
			cStream.FlushFinalBlock();

			//转换成字节 

			byte[] encryptedData = fs.ToArray();
			fs2.Close();

			// Swap needs at least two bytes; the padded ciphertext always has at least one full
			// block.
			Swap(encryptedData);

			//方法返回的是以Base64编码的字符串 

			string encryptStr = Convert.ToBase64String(encryptedData, 0, encryptedData.Length);

			fs.Close();
			cStream.Close();
			return encryptStr;
		}
		catch (Exception e)
		{
			UnityEngine.Debug.Log(e.ToString());
		}
		return string.Empty;
	}

	static void Swap(byte[] encryptedData)
	{
		byte temp = encryptedData[0];
		encryptedData[0] = encryptedData[encryptedData.Length - 2];
		encryptedData[encryptedData.Length - 2] = temp;
	}

	public static string Decrypt(string content)
	{
		// Expects 9 extra characters after the Base64 text; input shorter than 9 characters
		// throws. Unlike Encrypt, this method lets exceptions propagate.
		content = content.Remove(content.Length - 9);

		MemoryStream fs = new MemoryStream();
		String key = "CHANGEME";
		UnicodeEncoding uc = new UnicodeEncoding();
		byte[] rgbKey = uc.GetBytes(key);
		RijndaelManaged des = new RijndaelManaged();
		CryptoStream cStream = new CryptoStream(fs, des.CreateDecryptor(rgbKey, rgbKey), CryptoStreamMode.Write);
		byte[] byt = Convert.FromBase64String(content);
		Swap(byt);
		cStream.Write(byt, 0, byt.Length);
		cStream.FlushFinalBlock();
		byte[] encryptedData = fs.ToArray();
		string jStr = Encoding.UTF8.GetString(encryptedData, 0, encryptedData.Length);
		fs.Close();
		cStream.Close();
		return jStr;
	}
}
