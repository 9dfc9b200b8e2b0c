public static class Decryptor
{
    /// <summary>
    /// Reverses Encryptor.EncryptText: decodes the Base64 text and undoes XorCipher.Apply with the
    /// same key stream. XorCipher chains on the plain byte, so this chains on the byte it restores.
    /// Text that is not Base64 throws, and the save loader's try blocks catch it.
    /// </summary>
    public static string DecryptText(string text, string key)
    {
        byte[] keyBytes = System.Text.Encoding.UTF8.GetBytes(key);
        byte[] data = System.Convert.FromBase64String(text);
        byte keyByte = keyBytes[1];
        int length = data.Length;
        byte previous = (byte)((int)(length + 11) ^ keyByte + 7);
        uint seed = (uint)(keyBytes[0] | keyBytes[2] << 8) + ((uint)previous << 3);
        ushort randomBits = 0;
        for (int index = 0; index < length; ++index)
        {
            if ((index & 1) == 0)
            {
                seed = seed * 214013u + 2531011u;
                randomBits = (ushort)(seed >> 16);
            }

            byte low = (byte)randomBits;
            randomBits >>= 8;
            data[index] = (byte)(data[index] ^ keyByte ^ (previous + 3) ^ low);
            previous = data[index];
        }

        return System.Text.Encoding.UTF8.GetString(data);
    }
}
