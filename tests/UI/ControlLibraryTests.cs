using System.Collections.Generic;
using JHInc.DevNet.Utils.UI.Listviews;
using Xunit;

namespace Tests.UI
{
    public class ControlLibraryTests
    {
        // The wizards' Finish/Next and the main menu rest on this: Select raises ListButtonChanged for
        // enabled buttons (again for the selected one), and a cancelled change keeps the previous selection.
        [Fact]
        public void MenuGridSelectionRaisesAndCancelRestores()
        {
            using (var grid = new MenuGridButtons())
            {
                var status = new MenuListButton { Key = "Job status", Caption = "Job status", IsSelected = true };
                var finish = new MenuListButton { Key = "Finish", Caption = "Finish" };
                var stamps = new MenuListButton { Key = "Bates stamp", Caption = "Bates stamp", IsEnabled = false };
                grid.Buttons.Add(status);
                grid.Buttons.Add(finish);
                grid.Buttons.Add(stamps);
                var raised = new List<string>();
                grid.ListButtonChanged += (s, e) =>
                {
                    raised.Add(e.SelectedItem.Key);
                    e.Cancel = e.SelectedItem == finish;
                };

                grid.Select(grid.SelectedItem.Key);
                grid.Select("Finish");
                grid.Select("Bates stamp");

                Assert.Equal(new[] { "Job status", "Finish" }, raised);
                Assert.Same(status, grid.SelectedItem);
                Assert.False(finish.IsSelected);
            }
        }
    }
}
