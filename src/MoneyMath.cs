public static class MoneyMath
{
}
