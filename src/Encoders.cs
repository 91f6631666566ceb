using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// One-way helpers: the save-file and request hashes, and the encrypted user name. Nothing here
/// decodes.
/// </summary>
public static class Encoders {

	/// <summary>
	/// Lowercase hex MD5 of the UTF-8 bytes, e.g. "" gives "d41d8cd98f00b204e9800998ecf8427e".
	/// </summary>
	public static string Md5Sum(string _value) {
		byte[] hash;
		using (MD5 md5 = MD5.Create()) {
			hash = md5.ComputeHash(Encoding.UTF8.GetBytes(_value));
		}
		StringBuilder sb = new StringBuilder(hash.Length * 2);
		for (int i = 0; i < hash.Length; i++) {
			sb.Append(hash[i].ToString("x2"));
		}
		return sb.ToString();
	}

	/// <summary>
	/// DES-CBC (PKCS7 padding) of the UTF-8 text, Base64. Key and IV are both the first 8 bytes of
	/// the key's UTF-8 form, zero-padded when it is shorter.
	/// </summary>
	public static string EncryptDES(string _text, string _key) {
		byte[] keyBytes = new byte[8];
		byte[] raw = Encoding.UTF8.GetBytes(_key);
		Array.Copy(raw, keyBytes, Math.Min(8, raw.Length));
		byte[] input = Encoding.UTF8.GetBytes(_text);
		using (DES des = DES.Create()) {
			des.Mode = CipherMode.CBC;
			des.Padding = PaddingMode.PKCS7;
			using (ICryptoTransform encryptor = des.CreateEncryptor(keyBytes, keyBytes)) {
				return Convert.ToBase64String(encryptor.TransformFinalBlock(input, 0, input.Length));
			}
		}
	}

	/// <summary>
	/// Makes Base64 safe for a URL path: '+' becomes '-', '/' becomes '_', and '=' padding is
	/// dropped.
	/// </summary>
	public static string IsTurn(string _base64) {
		return _base64.Replace('+', '-').Replace('/', '_').Replace("=", string.Empty);
	}
}
