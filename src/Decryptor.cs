public static class Decryptor
{
    /// <summary>
    /// Reverses Encryptor.EncryptText: decodes the Base64 text and XORs it with the same key.
    /// Text that is not Base64 throws, and the save loader's try blocks catch it.
    /// </summary>
    public static string DecryptText(string text, string key)
    {
        byte[] data = System.Convert.FromBase64String(text);
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
        for (int index = 0; index < data.Length; index++)
            data[index] ^= keyBytes[index % keyBytes.Length];
        return System.Text.Encoding.UTF8.GetString(data);
    }
}
