namespace PrisaTor.Licensing
{
    using PrisaTor.Licensing.Models;
    
    public class ActivationResponse
    {
        /// <summary>
        /// Only Licensed and Demo count as validated, and only when a module was actually resolved.
        /// </summary>
        public bool IsValidated() { return Module != null && (State == ModuleActivationState.Licensed || State == ModuleActivationState.Demo); } 

        public PrisaTor.Licensing.Models.LicensedModule Module { get; internal set; }

        public ModuleActivationState State { get; internal set; }

        public string Message { get; internal set; }
    }
}
