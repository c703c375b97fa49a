using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LorriTo.Process.Tasks.Pdf;
using LorriTo.Process.Tasks.Pdf.Service;
using PrisaTor.IPC.Tasks;
using Tests.Service;
using Tests.Tasks;

namespace Tests.UI
{
    /// <summary>
    /// The process service on loopback against the DocuWare stand-in, with a connected client and
    /// one saved, validated connection, for the editors that browse cabinets; plus the user actions on
    /// the editors' private controls.
    /// </summary>
    public sealed class EditorHost : IDisposable
    {
        readonly DocuWareStore store = new DocuWareStore();
        readonly ServiceSettings settings;
        readonly PdfServiceHost host;
        public readonly PdfServiceClient Client = new PdfServiceClient();
        public readonly Connectivity Connection;

        public EditorHost()
        {
            Connection = store.Connection();
            Connection.IsValidated = true;
            var saved = new PdfTaskConfigurations();
            saved.Connections.Add(Connection);
            settings = new ServiceSettings(saved);
            host = new PdfServiceHost();
            var opened = new ManualResetEventSlim();
            Client.Opened += (s, e) => opened.Set();
            Client.Connect(new ProcessEventArgs());
            if (!opened.Wait(TimeSpan.FromSeconds(20)))
                throw new TimeoutException("service");
        }

        /// <summary>A private field of a form or control, e.g. one of its designer controls.</summary>
        public static T Get<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>A user's choice in a combo box: selects the item and commits it.</summary>
        public static void Pick(ComboBox combo, object item)
        {
            combo.SelectedItem = item;
            typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(combo, new object[] { EventArgs.Empty });
        }

        /// <summary>A user's choice of the first item that matches.</summary>
        public static void Pick<T>(ComboBox combo, Func<T, bool> match) => Pick(combo, combo.Items.Cast<T>().First(match));

        /// <summary>A click on a private button, or on a label that reacts to clicks.</summary>
        public static void Click(object owner, string name)
        {
            var control = Get<Control>(owner, name);
            if (control is Button button)
                button.PerformClick();
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>Shows a control on a form, as the wizard does, so its Load runs and its buttons click.</summary>
        public static Form Show(Control control)
        {
            var form = new Form { Width = 900, Height = 800 };
            control.Dock = DockStyle.Fill;
            form.Controls.Add(control);
            form.Show();
            return form;
        }

        public void Dispose()
        {
            Client.Dispose();
            host.Dispose();
            settings.Dispose();
            store.Dispose();
        }
    }
}
