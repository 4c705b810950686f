/*
 * Encrypts a UTF-8 string with Triple DES in ECB mode with PKCS7 padding and returns Base64, and
 * Decrypt reverses those steps; both calls must use the same key string.
 */
using System.Security.Cryptography;
using System.Text;

public static class SimpleCryptography
{
  public static string Encrypt(string input, string key)
  {
    byte[] inputArray = ASCIIEncoding.UTF8.GetBytes(input);
    var tripleES                     = new TripleDESCryptoServiceProvider();
    // The key's UTF-8 bytes are used directly, so the key string must encode to a length Triple
    // DES accepts, 16 or 24 bytes, or setting Key throws.
    tripleES.Key                     = UTF8Encoding.UTF8.GetBytes(key);
    tripleES.Mode                    = CipherMode.ECB;
    tripleES.Padding                 = PaddingMode.PKCS7;
    var cTransform                   = tripleES.CreateEncryptor();
    byte[] resultArray               = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
    tripleES.Clear();
    return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
  }

  public static string Decrypt(string input, string key)
  {
    // Input that is not valid Base64 throws here, and a wrong key usually fails when the padding
    // is removed.
    byte[] inputArray = System.Convert.FromBase64String(input);
    var tripleES                     = new TripleDESCryptoServiceProvider();
    tripleES.Key                     = UTF8Encoding.UTF8.GetBytes(key);
    tripleES.Mode                    = CipherMode.ECB;
    tripleES.Padding                 = PaddingMode.PKCS7;
    var cTransform                   = tripleES.CreateDecryptor();
    byte[] resultArray               = cTransform.TransformFinalBlock(inputArray, 0, inputArray.Length);
    tripleES.Clear();
    return UTF8Encoding.UTF8.GetString(resultArray);
  }
}
