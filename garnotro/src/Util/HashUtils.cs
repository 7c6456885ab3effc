using System.Security.Cryptography;
using System.Text;

namespace garnotro.Util
{
    public static class HashUtils
    {
        /// <summary>SHA-1 of the text's UTF-8 bytes, as lower-case hex.</summary>
        public static string SHA1(string text)
        {
            using (var sha1 = System.Security.Cryptography.SHA1.Create())
            {
                var sb = new StringBuilder();
                foreach (byte b in sha1.ComputeHash(Encoding.UTF8.GetBytes(text)))
                    sb.Append(b.ToString("x2"));
                return sb.ToString();
            }
        }
    }
}
