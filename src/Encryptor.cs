public static class Encryptor
{
}
