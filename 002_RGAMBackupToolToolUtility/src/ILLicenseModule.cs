internal class ILLicenseModule
{
}
