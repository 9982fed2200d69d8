internal class LoadTestModule
{
}
