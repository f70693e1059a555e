/*
 * MainForm builds a window with a row of buttons and inputs docked above a list. Each button runs
 * one device call through Shared.Bridge or Shared.Reader and appends its name, status and value to
 * the list. Shared must already be wired before the form is constructed, as Program.Main does by
 * calling Connect first. All the click delegates share the local variables text, value and mode.
 */
using App.Serialization;
using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// One button for each device call. Each call adds a line to the list: its name, the status it
    /// returned and its value.
    /// </summary>
    class MainForm : Form
    {
        /// <summary>
        /// A FlowLayoutPanel lays its children out in the order they are added, so each input
        /// control is added just before the button that reads it.
        /// </summary>
        private FlowLayoutPanel panel = new FlowLayoutPanel();
        /// <summary>
        /// Maximum is raised to int.MaxValue so that the (int) cast of Value cannot overflow. The
        /// minimum keeps the NumericUpDown default of 0.
        /// </summary>
        private NumericUpDown index = new NumericUpDown();
        private TextBox first = new TextBox();
        private TextBox second = new TextBox();
        private ListBox results = new ListBox();

        public MainForm()
        {
            // The title comes from Shared.Bridge, which would be null here if the form were
            // created before Program.Connect.
            Text = Shared.Bridge.Title();
            ClientSize = new System.Drawing.Size(720, 480);
            panel.Dock = DockStyle.Top;
            panel.AutoSize = true;
            results.Dock = DockStyle.Fill;
            index.Maximum = int.MaxValue;
            // The list is added before the panel because WinForms docks controls in reverse order
            // of the Controls collection. The top-docked panel therefore claims its strip first,
            // and the Fill list takes what remains.
            Controls.Add(results);
            Controls.Add(panel);
            // The tint is applied on Load, when the form is about to show, and again after each
            // mode change.
            Load += delegate { Shared.Bridge.Host().AttachForm(this); };

            // These locals are shared by every delegate below. text is reset to null before each
            // call that fills it. value is reset to 0 for Increment, Decrement and Reset, but
            // Accumulate and Snapshot receive whatever the previous counter button left, for
            // example 5 after an Increment that read 5.
            string text = null;
            int value = 0;
            // mode is seeded from Shared.CurrentMode before ReadMode, because ReadMode can leave
            // the passed mode as it was.
            Shared.ModeValue mode;
            AddButton("Image", delegate { ImageDialogs.PickAndAnalyzeImage(); });
            AddButton("Serial", delegate { text = null; Report("Serial", Shared.Bridge.Loader().LoadText(ref text), text); });
            // Mode, On and Off change the mode, so the form is tinted again after them.
            AddButton("Mode", delegate { mode = Shared.CurrentMode; Report("Mode", Shared.Bridge.Host().ReadMode(ref mode), mode); Shared.Bridge.Host().AttachForm(this); });
            // SwitchMode returns only a status, so the value shown is Shared.CurrentMode, which
            // the tests show changes only when the switch succeeds.
            AddButton("On", delegate { Report("On", Shared.Bridge.Host().SwitchMode(Shared.ModeValue.On), Shared.CurrentMode); Shared.Bridge.Host().AttachForm(this); });
            AddButton("Off", delegate { Report("Off", Shared.Bridge.Host().SwitchMode(Shared.ModeValue.Off), Shared.CurrentMode); Shared.Bridge.Host().AttachForm(this); });
            AddButton("Title", delegate { text = null; Report("Title", Shared.Bridge.Host().ReadTitle(ref text), text); });
            panel.Controls.Add(index);
            AddButton("Index", delegate { Report("Index", Shared.Reader.ProcessIndex((int)index.Value), null); });
            panel.Controls.Add(first);
            panel.Controls.Add(second);
            // The index, first text and second text are sent in that order, after a leading 0, as
            // the tests' Sent list shows.
            AddButton("Pair", delegate { Report("Pair", Shared.Reader.ProcessPair((int)index.Value, first.Text, second.Text), null); });
            AddButton("All", delegate { Report("All", Shared.Reader.ProcessAll(), null); });
            AddButton("Text", delegate { text = null; Report("Text", Shared.Reader.TrimText(ref text), text); });
            AddButton("Normalize", delegate { text = null; Report("Normalize", Shared.Reader.NormalizeText(ref text), text); });
            AddButton("Encode", delegate { text = null; Report("Encode", Shared.Reader.EncodeText(ref text), text); });
            AddButton("Increment", delegate { value = 0; Report("Increment", Shared.Bridge.Counter().Increment(ref value), value); });
            AddButton("Decrement", delegate { value = 0; Report("Decrement", Shared.Bridge.Counter().Decrement(ref value), value); });
            AddButton("Reset", delegate { value = 0; Report("Reset", Shared.Bridge.Counter().Reset(ref value), value); });
            AddButton("Accumulate", delegate { Report("Accumulate", Shared.Bridge.Counter().Accumulate(ref value), value); });
            // Snapshot also fills Shared.Buffer, so that buffer is shown next to the counter
            // value.
            AddButton("Snapshot", delegate { Report("Snapshot", Shared.Bridge.Counter().Snapshot(ref value), value + " " + Shared.Buffer); });
        }

        /// <summary>
        /// AddButton wraps a click handler so that an exception becomes a list line with the name
        /// and message but no status.
        /// </summary>
        private void AddButton(string name, EventHandler click)
        {
            Button button = new Button();
            button.Text = name;
            button.AutoSize = true;
            // The helpers throw on some replies (XML that does not parse); the
            // call's line then shows the error, and the program goes on.
            button.Click += delegate(object sender, EventArgs e)
            {
                try
                {
                    click(sender, e);
                }
                catch (Exception error)
                {
                    results.Items.Add(name + "  " + error.Message);
                }
            };
            panel.Controls.Add(button);
        }

        /// <summary>
        /// A null value concatenates as an empty string, so Index shows for example "Index  0  ".
        /// Selecting the new last item scrolls the list to it.
        /// </summary>
        private void Report(string name, int status, object value)
        {
            results.Items.Add(name + "  " + status + "  " + value);
            results.SelectedIndex = results.Items.Count - 1;
        }
    }
}
