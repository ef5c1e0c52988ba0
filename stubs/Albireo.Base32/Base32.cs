// Stands in for Albireo.Base32: Base32 text, handed on to Otp.NET's Base32Encoding.

namespace Albireo.Base32
{
    public static class Base32
    {
        public static string Encode(byte[] data) => OtpNet.Base32Encoding.ToString(data);
    }

    public class Base32Encoding
    {
        public static Base32Encoding Standard { get; } = new Base32Encoding();

        public byte[] ToBytes(string text) => OtpNet.Base32Encoding.ToBytes(text);
    }
}
