public static class Decryptor
{
}
