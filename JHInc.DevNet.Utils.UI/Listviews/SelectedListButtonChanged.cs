using System.ComponentModel;

namespace JHInc.DevNet.Utils.UI.Listviews
{
    /// <summary>
    /// Raised when a button is selected; Cancel set by the handler restores the previous selection.
    /// </summary>
    public class SelectedListButtonChanged : CancelEventArgs
    {
        public SelectedListButtonChanged(MenuListButton selectedItem)
        {
            SelectedItem = selectedItem;
        }

        public MenuListButton SelectedItem { get; private set; }
    }
}
