public static class SliderFactory
{
}
