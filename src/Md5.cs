using System.Security.Cryptography;
using System.Text;

// The game's MD5 helper: the lower-case hex MD5 of a string, as the web scripts check it.
public class Md5
{
	public static string Md5Sum(string strToEncrypt)
	{
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hashString = new StringBuilder();
		foreach (byte b in hashBytes)
		{
			hashString.Append(b.ToString("x2"));
		}
		return hashString.ToString();
	}
}
