using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// The working half of StringEncryption: a symmetric cipher keyed from the password, the salt and
/// the hash by PBKDF2, with the fixed vector; the text travels as Base64.
/// </summary>
public static partial class StringEncryption
{
    public static readonly string mDefaultKey = "YOUR_ENCRYPTION_KEY";

    public static string Encrypt<T>(string value, string password) where T : SymmetricAlgorithm, new()
    {
        using (T cipher = Keyed<T>(password))
        using (ICryptoTransform encryptor = cipher.CreateEncryptor())
        {
            byte[] plain = Encoding.UTF8.GetBytes(value);
            return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
        }
    }

    /// <summary>The plain text, or an empty string when the value is not one this password encrypted.</summary>
    public static string Decrypt<T>(string value, string password) where T : SymmetricAlgorithm, new()
    {
        try
        {
            using (T cipher = Keyed<T>(password))
            using (ICryptoTransform decryptor = cipher.CreateDecryptor())
            {
                byte[] encrypted = Convert.FromBase64String(value);
                return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length));
            }
        }
        catch (Exception e) when (e is FormatException || e is CryptographicException)
        {
            return string.Empty;
        }
    }

    static T Keyed<T>(string password) where T : SymmetricAlgorithm, new()
    {
        T cipher = new T();
        cipher.Mode = CipherMode.CBC;
        cipher.Key = Rfc2898DeriveBytes.Pbkdf2(Encoding.UTF8.GetBytes(password), Encoding.ASCII.GetBytes(_salt),
            _iterations, new HashAlgorithmName(_hash), _keySize / 8);
        cipher.IV = Encoding.ASCII.GetBytes(_vector);
        return cipher;
    }
}
