namespace PrisaTor.Licensing
{
    /// <summary>
    /// Result of validating a module against the licence and demo files.
    /// </summary>
    public enum ModuleActivationState
    {
        Unlicensed,
        Licensed,
        Demo,
        Expired,
        Tampered
    }

    /// <summary>
    /// How a licensed module was activated.
    /// </summary>
    public enum ELicActivationMode
    {
        NoActivation,
        PublicKeyToken
    }

    /// <summary>
    /// How a licensed module expires; every mode but NonExpiring reads the date from ExpireKey.
    /// </summary>
    public enum ELicExpireMode
    {
        NonExpiring,
        ExpireStatic,
        ExpireDynamic,
        FirstAccess,
        LastAccess
    }

    /// <summary>
    /// Kind of licensed module; Serial and UserAddon modules carry an activation key in Value.
    /// </summary>
    public enum ELicModuleType
    {
        Module,
        Serial,
        UserAddon
    }
}
