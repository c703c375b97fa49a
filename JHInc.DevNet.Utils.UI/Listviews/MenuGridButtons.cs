using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace JHInc.DevNet.Utils.UI.Listviews
{
    /// <summary>
    /// A grid of flat buttons of which one is selected (several with AllowMultiSelect).
    /// Clicking an enabled button, or Select with its key, selects it and raises ListButtonChanged.
    /// </summary>
    public class MenuGridButtons : UserControl
    {
        /// <summary>
        /// The button under the mouse. It gets the mouse-over back colour only while it is enabled
        /// and not selected.
        /// </summary>
        private MenuListButton _hover;

        public MenuGridButtons()
        {
            Buttons = new ObservableCollection<MenuListButton>();
            Buttons.CollectionChanged += Buttons_CollectionChanged;
            ItemSpacing = 5;
            ItemSideSpacing = 5;
            MaxButtonWidth = 200;
            StackButtons = true;
            TextAlignment = ContentAlignment.MiddleCenter;
        }

        public event EventHandler<SelectedListButtonChanged> ListButtonChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ObservableCollection<MenuListButton> Buttons { get; private set; }

        public bool AllowMultiSelect { get; set; }

        /// <summary>Wraps the buttons into further rows when true; keeps them in one row otherwise.</summary>
        public bool StackButtons { get; set; }

        /// <summary>Space between buttons and above the first row.</summary>
        public short ItemSpacing { get; set; }

        /// <summary>Space left and right of the rows.</summary>
        public short ItemSideSpacing { get; set; }

        public int MaxButtonWidth { get; set; }
        public Color MenuButtonBackColor { get; set; }
        public Color MenuButtonForeColor { get; set; }
        public Color MenuButtonSelectedBackColor { get; set; }
        public Color MenuButtonSelectedForeColor { get; set; }
        public Color MenuButtonDisabledBackColor { get; set; }
        public Color MenuButtonDisabledForeColor { get; set; }
        public Color MenuButtonMouseOverBackColor { get; set; }
        public Cursor MenuButtonCursor { get; set; }
        public Font MenuButtonFont { get; set; }
        public ContentAlignment TextAlignment { get; set; }

        [Browsable(false)]
        public MenuListButton SelectedItem
        {
            // Returns the first selected button in collection order, or null when none is
            // selected. With AllowMultiSelect any further selected buttons are ignored here.
            get { return Buttons.FirstOrDefault(m => m.IsSelected); }
        }

        /// <summary>Deselects every button without raising ListButtonChanged.</summary>
        public void ClearSelected()
        {
            foreach (MenuListButton m in Buttons)
            {
                m.IsSelected = false;
            }
        }

        /// <summary>Selects the enabled button with this key, even when it is selected already.</summary>
        public void Select(string key)
        {
            // When no key matches, or the match is disabled, nothing changes and no event is
            // raised.
            SelectButton(Buttons.FirstOrDefault(m => m.Key == key));
        }

        private void SelectButton(MenuListButton button)
        {
            if (button == null || !button.IsEnabled)
            {
                return;
            }
            // Snapshot taken before ClearSelected, so a cancelled change can bring back exactly
            // the former selection.
            var previous = Buttons.Where(m => m.IsSelected).ToList();
            if (!AllowMultiSelect)
            {
                // In single-select mode the others are cleared first, so only the clicked button
                // ends up selected.
                ClearSelected();
            }
            button.IsSelected = true;
            var e = new SelectedListButtonChanged(button);
            if (ListButtonChanged != null)
            {
                ListButtonChanged(this, e);
            }
            // A handler that sets Cancel rolls the change back. The button is deselected first and
            // the previous selection is then restored, so a button that was already selected stays
            // selected.
            if (e.Cancel)
            {
                button.IsSelected = false;
                foreach (MenuListButton m in previous)
                {
                    m.IsSelected = true;
                }
            }
        }

        private void Buttons_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
            {
                foreach (MenuListButton m in e.NewItems)
                {
                    // Any property change on an added button repaints every label.
                    m.PropertyChanged += (s, a) => UpdateButtons();
                }
            }
            // Every collection change rebuilds all labels. The list copy keeps the loop valid,
            // because disposing a child also removes it from Controls.
            foreach (Control c in Controls.Cast<Control>().ToList())
            {
                c.Dispose();
            }
            foreach (MenuListButton m in Buttons)
            {
                // Tag links the label to its button, and UpdateButtons reads it back.
                var lbl = new Label { AutoSize = false, Tag = m };
                lbl.Click += (s, a) => SelectButton(m);
                lbl.MouseEnter += (s, a) => { _hover = m; UpdateButtons(); };
                lbl.MouseLeave += (s, a) => { _hover = null; UpdateButtons(); };
                Controls.Add(lbl);
            }
            // Positions the new labels; OnLayout then applies captions and colours.
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            var labels = Controls.OfType<Label>().ToList();
            // A font 15 px high gives buttons 31 px high.
            int height = (MenuButtonFont ?? Font).Height + 16;
            // Capped by MaxButtonWidth and by the room between the side margins, and never below
            // 1. With a client width of 300, side spacing 5 and a maximum of 200, the width is
            // min(200, 290) = 200.
            int width = Math.Max(1, Math.Min(MaxButtonWidth, ClientSize.Width - 2 * ItemSideSpacing));
            if (!StackButtons && labels.Count > 0)
            {
                // In a single row the space is shared evenly. With a client width of 300, spacings
                // of 5 and 4 buttons, the width is (300 - 10 - 15) / 4 = 68.
                width = Math.Max(1, Math.Min(width, (ClientSize.Width - 2 * ItemSideSpacing - (labels.Count - 1) * ItemSpacing) / labels.Count));
            }
            int x = ItemSideSpacing;
            int y = ItemSpacing;
            SuspendLayout();
            foreach (Label lbl in labels)
            {
                // The x > ItemSideSpacing test keeps the first button of a row in place even when
                // it is too wide, so an oversized button never opens empty rows. With a width of
                // 200 in a 300 px control, the second button would reach 410 > 295 and moves to
                // the next row.
                if (StackButtons && x > ItemSideSpacing && x + width > ClientSize.Width - ItemSideSpacing)
                {
                    x = ItemSideSpacing;
                    y += height + ItemSpacing;
                }
                lbl.SetBounds(x, y, width, height);
                x += width + ItemSpacing;
            }
            // false skips a further layout pass, since the bounds are already set.
            ResumeLayout(false);
            UpdateButtons();
        }

        /// <summary>Shows each button's caption and its state's colours.</summary>
        private void UpdateButtons()
        {
            // Button PropertyChanged handlers can still fire after this control is disposed.
            if (IsDisposed)
            {
                return;
            }
            foreach (Label lbl in Controls.OfType<Label>())
            {
                var m = (MenuListButton)lbl.Tag;
                lbl.Text = m.Caption;
                lbl.Font = MenuButtonFont;
                lbl.TextAlign = TextAlignment;
                lbl.Cursor = m.IsEnabled ? MenuButtonCursor : Cursors.Default;
                // Disabled wins over selected, which wins over hover. The fore colour has no hover
                // variant.
                lbl.BackColor = !m.IsEnabled ? MenuButtonDisabledBackColor
                    : m.IsSelected ? MenuButtonSelectedBackColor
                    : m == _hover ? MenuButtonMouseOverBackColor : MenuButtonBackColor;
                lbl.ForeColor = !m.IsEnabled ? MenuButtonDisabledForeColor
                    : m.IsSelected ? MenuButtonSelectedForeColor : MenuButtonForeColor;
            }
        }
    }
}
