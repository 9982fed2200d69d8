namespace RGAMBackupTool.ObjectModel
{
    /// <summary>
    /// Names of the properties of the restore task information, which its validation results are
    /// keyed and tagged with.
    /// </summary>
    public static class Constants
    {
        public const string PROPERTY_NAME_RESTORESOURCE = "RestoreSource";
        public const string PROPERTY_NAME_DBINSTANCENAME = "DBInstanceName";
        public const string PROPERTY_NAME_DBUSERNAME = "DBUserName";
        public const string PROPERTY_NAME_DBPASSWORD = "DBPassword";
        public const string PROPERTY_NAME_ADMIN_USER_NAME = "AdminUserName";
        public const string PROPERTY_NAME_ADMIN_PASSWORD = "AdminPassword";
        public const string PROPERTY_NAME_ENABLETESTCONNECTION = "EnableTestConnection";
        public const string PROPERTY_NAME_CONNECTIONCHECKSUCCESSFUL = "IsConnectionCheckSuccessful";
        public const string PROPERTY_NAME_PATHLOCATION = "PathLocation";
    }
}
