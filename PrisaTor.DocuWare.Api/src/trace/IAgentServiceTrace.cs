using System.Diagnostics;

namespace PrisaTor.DocuWare.Api.trace
{
    /// <summary>
    /// Trace settings for the agent; TraceSwitchLevel controls which messages are written.
    /// </summary>
    public interface IAgentServiceTrace
    {
        AgentTraceSwitch AgentTraceSwitch { get; }

        // trace source for the agent only
        TraceSource AgentTrace { get; }

        SourceLevels TraceSwitchLevel { get; set; }
    }
}
