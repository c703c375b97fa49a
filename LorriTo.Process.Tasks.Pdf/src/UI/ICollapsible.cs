/*
 * Contract for UI elements that can collapse or expand and announce when that state changes.
 */
using System;

namespace LorriTo.Process.Tasks.Pdf.UI
{
    public interface ICollapsible
    {
        /// <summary>
        /// The event data is an ICollapsible rather than an EventArgs type.
        /// </summary>
        event EventHandler<ICollapsible> OnExpandChanged;
        bool IsCollapsed { get; set; }
    }
}
