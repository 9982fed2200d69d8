/// <summary>
/// Creating an instance calls RunOnceOnApplicationCreation, which the Shell constructor also calls.
/// </summary>
internal class ILLicenseModule
{
    public ILLicenseModule()
    {
        RGAMBackupTool.UnityExtensionSample.RunOnceOnApplicationCreation();
    }
}
