/*
 * Marks a printer as the export target; apart from that type it adds no settings.
 */
using System;
using System.Runtime.Serialization;
using LorriTo.Process.Tasks.Configurations;
using LorriTo.Process.Tasks.Configurations.Properties;

namespace LorriTo.Process.Tasks.Pdf
{
    [Serializable]
    [DataContract]
    public class PrinterTarget : TargetBase
    {
        public PrinterTarget()
        {
            this.TargetDefined = TargetType.Printer;
        }
    }
}
