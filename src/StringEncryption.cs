/*
 * Encrypts and decrypts strings with a password through the generic Encrypt and Decrypt overloads.
 * Both methods pass AesManaged as the type argument, so the algorithm is fixed here and callers
 * supply only the text and the password.
 */
using System.Security.Cryptography;

public static partial class StringEncryption
{
    // Method for easy encryption
    public static string Encrypt(string value, string password)
    {
        return Encrypt<AesManaged>(value, password);
    }

    // Method for easy decryption
    public static string Decrypt(string value, string password)
    {
        return Decrypt<AesManaged>(value, password);
    }

    private static int _iterations = 2;
    private static int _keySize = 256;
    private static string _hash = "SHA1";
    private static string _salt = "SALT_PLACEHOLDER"; // 16 chars = 16 bytes = 128 bits
    private static string _vector = "VECTOR_PLACEHOLD"; // 16 chars = 16 bytes = 128 bits
}
