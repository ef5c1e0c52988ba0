using Drarivio.Orca.Mobile.Service;
using Xunit;

namespace Drarivio.Tests
{
    public class EncryptDecryptTests
    {
        // Callers store every value encrypted and read it back with a default, which they compare with the
        // decrypted result: the default must come back unchanged, and a stored value must come back as it was.
        [Fact]
        public void StoredValuesComeBackAndDefaultsPassThrough()
        {
            var crypto = new EncryptDecrypt();
            foreach (var value in new[] { "", "true", "http://127.0.0.1:5080/NMobileService/v1/", "Ünïcode ✓" })
            {
                var stored = crypto.EncryptText(value);
                Assert.NotEqual(value, stored);
                Assert.Equal(value, new EncryptDecrypt().DecryptText(stored));
            }
            foreach (var unstored in new[] { null, "", "false", "0.0.0.0", "Dark", "push", "QUJD" })
                Assert.Equal(unstored, crypto.DecryptText(unstored));
            Assert.Null(crypto.DecryptText(crypto.EncryptText(null)));
        }
    }
}
