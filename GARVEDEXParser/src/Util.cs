using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace GARVEDEX.Parser
{
  public static class ExtensionMethods
  {
    public static bool ExistsInString(this string strToSearch, string strKeyToLookFor)
    {
      // This counts the characters removed by Replace, so "abab" with "ab" gives (4 - 0) / 2 = 2,
      // which is true. An empty or null key makes Replace throw.
      return ((strToSearch.Length - strToSearch.Replace(strKeyToLookFor, String.Empty).Length) / strKeyToLookFor.Length > 0);
    }
  }

  /// <summary>
  /// Encrypt and Decrypt share the key derivation and the IV, so text round-trips only when both
  /// get the same pass phrase.
  /// </summary>
  public static class StringCipher
  {
    // This constant is used to determine the keysize of the encryption algorithm in bits.
    // We divide this by 8 within the code below to get the equivalent number of bytes.
    private const int Keysize = 256;

    // Default pass phrase from which the key is derived.
    private const string defaultPassPhrase = "PASSPHRASE_PLACEHOLDER";

    // Initialization vector; its size in bytes must match the block size (16 bytes).
    private static readonly byte[] initVectorBytes = Encoding.ASCII.GetBytes( "IV_PLACEHOLDER16" );

    public static string Encrypt(string plainText, string passPhrase = defaultPassPhrase)
    {
      byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

      // Derive key from password.
      using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
      {
        // 256 / 8 = 32 bytes, a 256-bit key. The default 128-bit block size matches the 16-byte
        // IV.
        byte[] keyBytes = password.GetBytes(Keysize / 8);

        // Create SymmetricAlgorithm object and
        // set block cipher mode.
        using (RijndaelManaged symmetricKey = new RijndaelManaged())
        {
          // It is reasonable to set encryption mode to Cipher Block Chaining
          // (CBC). Use default options for other SymmetricAlgorithm properties
          // (key/block size, padding mode).
          symmetricKey.Mode = CipherMode.CBC;

          // Generate encryptor from the existing key bytes and initialization
          // vector.
          using (ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes))
          {
            // Define memory stream which will be used to hold encrypted data.
            using (MemoryStream memoryStream = new MemoryStream())
            {
              // Define cryptographic stream (always use Write mode for encryption).
              using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
              {
                // Start encrypting.
                cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);

                // Finish encrypting.
                cryptoStream.FlushFinalBlock();
                // PKCS7 padding rounds the output up to whole 16-byte blocks. For example, 5 bytes
                // become 16, which is 24 Base64 characters.
                return Convert.ToBase64String(memoryStream.ToArray());
              }
            }
          }
        }
      }
    }


    public static string Decrypt(string cipherText, string passPhrase = defaultPassPhrase)
    {
      // Convert our ciphertext into a byte array.
      byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

      // Derive key from password.
      using (PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, null))
      {
        // This must yield the same 32 bytes as in Encrypt, or decryption fails.
        byte[] keyBytes = password.GetBytes(Keysize / 8);

        // Create SymmetricAlgorithm object and
        // set block cipher mode.
        using (RijndaelManaged symmetricKey = new RijndaelManaged())
        {
          // It is reasonable to set encryption mode to Cipher Block Chaining
          // (CBC). Use default options for other SymmetricAlgorithm properties
          // (key/block size, padding mode).
          symmetricKey.Mode = CipherMode.CBC;

          // Generate decryptor from the existing key and initialization vector.
          using (ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes))
          {
            // Define memory stream which holds the encrypted data.
            using (MemoryStream memoryStream = new MemoryStream(cipherTextBytes))
            {
              // Define cryptographic stream (Read mode for decryption).
              using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
              {
                // Padding only ever makes the ciphertext longer, so a buffer of its length holds
                // the plaintext. The byte count returned by Read trims the unused tail.
                byte[] plainTextBytes = new byte[cipherTextBytes.Length];

                // Decrypt our source data.
                int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

                // Return decrypted string.
                return Encoding.UTF8.GetString(plainTextBytes, 0, decryptedByteCount);
              }
            }
          }
        }
      }
    }
  }
}
