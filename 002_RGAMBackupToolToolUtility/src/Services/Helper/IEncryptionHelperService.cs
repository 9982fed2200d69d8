/*
 * Encrypts and decrypts strings, each call returning text in the other form.
 */
namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    public interface IEncryptionHelperService
    {
        #region Methods

        string EncryptData(string plainText);

        string DecryptData(string cipherText);

        #endregion Methods
    }
}
