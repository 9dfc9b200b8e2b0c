public static class Encryptor
{
    /// <summary>
    /// XORs the UTF-8 bytes of text with the UTF-8 bytes of key, repeated, and returns them as
    /// Base64 so the save file's XML can hold them. Decryptor.DecryptText with the same key gives
    /// the text back.
    /// </summary>
    public static string EncryptText(string text, string key)
    {
        byte[] data = System.Text.Encoding.UTF8.GetBytes(text);
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
        for (int index = 0; index < data.Length; index++)
            data[index] ^= keyBytes[index % keyBytes.Length];
        return System.Convert.ToBase64String(data);
    }
}
