/*
 * Md5Sum turns a string's UTF-8 bytes into an MD5 digest written as 32 lowercase hex digits;
 * playerCarVerifyField names the PlayerPrefs key holding such a hash.
 */
using System.Security.Cryptography;
using System.Text;

public static class Utilities {

	// PlayerPrefs key of the stored car index's hash
	public static string playerCarVerifyField = "playerCarVerify";

	public static string Md5Sum (string strToEncrypt) {
		byte[] hashBytes = MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		StringBuilder hash = new StringBuilder();
		foreach (byte b in hashBytes){
			hash.Append(b.ToString("x2"));
		}
		return hash.ToString();
	}
}
