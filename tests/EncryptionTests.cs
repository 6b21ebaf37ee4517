/*
 * Round-trips a user id through StringEncryption: the default key gives it back, another key does
 * not, and text that was never encrypted decrypts to an empty string.
 */
using Xunit;

public class EncryptionTests
{
    [Fact]
    public void TheUserIdComesBackWithTheDefaultKeyOnly()
    {
        string stored = StringEncryption.Encrypt("PL10023", StringEncryption.mDefaultKey);
        Assert.NotEqual("PL10023", stored);
        Assert.Equal("PL10023", StringEncryption.Decrypt(stored, StringEncryption.mDefaultKey));
        Assert.NotEqual("PL10023", StringEncryption.Decrypt(stored, "another key"));
        Assert.Equal(string.Empty, StringEncryption.Decrypt("not encrypted", StringEncryption.mDefaultKey));
    }
}
