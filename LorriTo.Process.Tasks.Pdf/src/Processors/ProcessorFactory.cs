/*
 * Builds the processor that writes PDF task output to the target named in the configuration. It
 * rejects missing connections, configuration or target, then picks a processor class from the
 * target's declared kind. It also checks that the target object's runtime class matches that kind.
 * Before returning, it initializes the processor with the connections, configuration and both
 * cancellation tokens; any failure throws a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Threading;

namespace LorriTo.Process.Tasks.Pdf.Processors
{
    public static class ProcessorFactory
    {
        public static IProcessorForTarget GetProcessor(List<Connectivity> connections, PdfTaskConfiguration config,
            CancellationToken externalToken, CancellationToken internalToken)
        {
            // An empty list is rejected just like a null one, so every processor gets at least one
            // connection.
            if (connections == null || connections.Count == 0)
            {
                throw new Exception("No connections provided for ProcessorFactory");
            }
            if (config == null)
            {
                throw new Exception("No configuration provided for ProcessorFactory");
            }
            // This is checked before the switch, which reads config.Target.TargetDefined and would
            // otherwise fail on a null target.
            if (config.Target == null)
            {
                throw new Exception("No target provided for ProcessorFactory");
            }

            IProcessorForTarget proc = null;

            switch (config.Target.TargetDefined)
            {
                case TargetType.Folder:
                    // The declared kind and the concrete target class can disagree, for example
                    // Folder with an FtpTarget; a mismatch throws here instead of creating a
                    // processor for the wrong target class.
                    if (!(config.Target is FileFolderTarget))
                    {
                        throw new Exception("Invalid target [" + config.Target.GetType().Name + "] expected [" +
                                            typeof(FileFolderTarget).Name + "]");
                    }
                    proc = new ProcessorForFolder();
                    break;
                case TargetType.FileCabinet:
                    if (!(config.Target is FileCabinetTarget))
                    {
                        throw new Exception("Invalid target [" + config.Target.GetType().Name + "] expected [" +
                                            typeof(FileCabinetTarget).Name + "]");
                    }
                    proc = new ProcessorForCabinet();
                    break;
                case TargetType.Ftp:
                    if (!(config.Target is FtpTarget))
                    {
                        throw new Exception("Invalid target [" + config.Target.GetType().Name + "] expected [" +
                                            typeof(FtpTarget).Name + "]");
                    }
                    proc = new ProcessorForFtp();
                    break;
                // None and CreateURL leave proc null, as does any enum value without a case, so
                // they reach the throw below.
                case TargetType.None:
                case TargetType.CreateURL:
                    break;
            }

            if (proc != null)
            {
                // Init runs here, so callers only ever receive a processor that has already been
                // given its connections, configuration and tokens.
                proc.Init(connections, config, externalToken, internalToken);
            }
            else
            {
                throw new Exception(string.Format("No processor found for target [{0}]", config.Target.TargetDefined));
            }

            return proc;
        }
    }
}
