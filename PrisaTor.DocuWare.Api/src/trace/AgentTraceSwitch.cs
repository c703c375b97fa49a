using System.Diagnostics;

namespace PrisaTor.DocuWare.Api.trace
{
	/// <summary>
	/// Switch controlling the agent's trace output.
	/// </summary>
	public class AgentTraceSwitch : SourceSwitch
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public AgentTraceSwitch() : base( "AgentTraceSwitch" )
		{
		}
	}
}
