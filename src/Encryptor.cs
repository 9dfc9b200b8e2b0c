public static class Encryptor
{
    /// <summary>
    /// Encrypts the UTF-8 bytes of text with XorCipher, keyed by the UTF-8 bytes of key (at least
    /// three), and returns them as Base64 so the save file's XML can hold them.
    /// Decryptor.DecryptText with the same key gives the text back.
    /// </summary>
    public static string EncryptText(string text, string key)
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
        return System.Convert.ToBase64String(XorCipher.Apply(System.Text.Encoding.UTF8.GetBytes(key), data));
    }
}
