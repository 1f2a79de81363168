using System.Linq;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class RulesTests
{
    [Fact]
    public void EncryptorRoundTripsAndRefusesAWrongKey()
    {
        byte[] data = Encoding.UTF8.GetBytes("{\"starCount\":20}");
        byte[] sealedData = Encryptor.Encrypt(data, "ENCRYPTION_KEY_PLACEHOLDER_32CHR");

        Assert.NotEqual(data, sealedData);
        Assert.Equal(data, Encryptor.Decrypt(sealedData, "ENCRYPTION_KEY_PLACEHOLDER_32CHR"));
        Assert.Throws<CryptographicException>(() => Encryptor.Decrypt(sealedData, "ANOTHER_KEY_OF_THIRTY_TWO_CHARS!"));
        Assert.Throws<CryptographicException>(() => Encryptor.Decrypt(data, "ENCRYPTION_KEY_PLACEHOLDER_32CHR"));
    }

    [Fact]
    public void GetRandomIntGivesDistinctValuesInRange()
    {
        for (int run = 0; run < 50; run++)
        {
            int[] lanes = GameConfig.getRandomInt(5, 0, 5);

            Assert.Equal(new[] { 0, 1, 2, 3, 4 }, lanes.OrderBy(i => i));
        }
    }
}
