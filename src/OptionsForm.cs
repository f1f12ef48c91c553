using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

/// <summary>
/// The settings dialog: one control for each value that MainGame reads from the registry, beside
/// a live preview of the screensaver. OK writes the values in the form that MainGame parses;
/// Cancel leaves them as they were.
/// </summary>
public sealed class OptionsForm : Form
{
    public TextBox scrollTextBox = new TextBox();
    CheckBox showTextBox;
    Panel previewPanel = new Panel();
    Thread preview;
    Dictionary<string, Func<string>> values = new Dictionary<string, Func<string>>();
    int row;

    public OptionsForm()
    {
        string[] fonts = { "Ab", "Sny", "Old", "Times", "Cbrs", "Mdrn", "Mono", "Tchwrtr" };
        // ColorPalette's 140 colours, in the same order.
        List<string> colors = new List<string>();
        for (KnownColor color = KnownColor.AliceBlue; color <= KnownColor.YellowGreen; color++)
        {
            colors.Add(color.ToString());
        }
        List<string> presets = new List<string>();
        presets.Add("None");
        foreach (SpriteStyle style in SpriteStyle.Presets)
        {
            presets.Add(style.Name);
        }

        // A first run gets MainGame's defaults, as the screensaver itself would write them.
        if (MainGame.ReadSetting("MatrixRain") == "=")
        {
            MainGame.ResetSettings();
        }
        AddList("MatrixRain", "Overlay", -1, "Clock", "Frames per second", "None");
        AddCheck("textDirection", "Zoom only once");
        NumericUpDown fieldOfView = AddNumber("Field of view", 1, 179, Convert.ToDecimal(MainGame.ReadSetting("FOV")));
        values["FOV"] = delegate { return fieldOfView.Value.ToString(); };
        AddList("ComputerIndex", "Sprites", -1, presets.ToArray());
        AddStarColor();
        AddCheck("MeshBlending", "Blend the meshes");
        showTextBox = AddCheck("ShowText", "Show the text");
        showTextBox.CheckedChanged += delegate { MainGame.ShowScroller = showTextBox.Checked; };
        scrollTextBox.Text = MainGame.ReadSetting("SRText");
        Add("Text", scrollTextBox);
        values["SRText"] = delegate { return scrollTextBox.Text; };
        // "None" is stored for 0 passes: the text then scrolls without end.
        string scrollingText = MainGame.ReadSetting("ScrollingText");
        NumericUpDown passes = AddNumber("Passes (0: no end)", 0, 100, scrollingText == "None" ? 0 : Convert.ToDecimal(scrollingText));
        values["ScrollingText"] = delegate { return passes.Value == 0 ? "None" : passes.Value.ToString(); };
        AddList("TextPosition", "Text position", -1, "Top", "Middle", "Bottom");
        AddCheck("Animate", "Shadow under the text");
        AddList("ScrollFont", "Text font", 1, fonts);
        AddCheck("OnScreen", "On screen");
        AddList("TextFont", "Text colour", 0, colors.ToArray());
        AddList("OnScreenFont", "Clock font", 0, fonts);
        AddList("TimeColor", "Clock colour", 0, colors.ToArray());
        AddCheck("Debug", "Debug line");

        Text = Application.ProductName + " Settings";
        previewPanel.SetBounds(360, 12, 560, 540);
        Controls.Add(previewPanel);
        Button ok = new Button();
        ok.Text = "OK";
        ok.DialogResult = DialogResult.OK;
        ok.SetBounds(764, 564, 75, 25);
        ok.Click += delegate
        {
            foreach (KeyValuePair<string, Func<string>> value in values)
            {
                MainGame.WriteSetting(value.Key, value.Value());
            }
        };
        Button cancel = new Button();
        cancel.Text = "Cancel";
        cancel.DialogResult = DialogResult.Cancel;
        cancel.SetBounds(845, 564, 75, 25);
        Controls.Add(ok);
        Controls.Add(cancel);
        AcceptButton = ok;
        CancelButton = cancel;
        ClientSize = new Size(932, 601);
        Resize += delegate { MainGame.ResizePending = true; };
    }

    /// <summary>
    /// Starts the preview inside the panel, on a thread of its own. MainGame hooks the text box
    /// through Input, and exits by itself once the panel is no longer visible.
    /// </summary>
    protected override void OnShown(EventArgs e)
    {
        base.OnShown(e);
        MainGame.Input = this;
        MainGame.DisplayText = scrollTextBox.Text;
        MainGame.ShowScroller = showTextBox.Checked;
        MainGame.ResizePending = true;
        IntPtr host = previewPanel.Handle;
        preview = new Thread(delegate() { new MainGame(true, host).Run(); });
        preview.Start();
    }

    /// <summary>
    /// Hiding the panel ends the preview before the dialog's windows, and the preview's inside
    /// them, are destroyed.
    /// </summary>
    protected override void OnFormClosing(FormClosingEventArgs e)
    {
        previewPanel.Hide();
        preview.Join(2000);
        base.OnFormClosing(e);
    }

    void Add(string label, Control control)
    {
        Label text = new Label();
        text.Text = label;
        text.SetBounds(12, 15 + row * 31, 130, 20);
        control.SetBounds(150, 12 + row * 31, 200, 24);
        Controls.Add(text);
        Controls.Add(control);
        row++;
    }

    /// <summary>
    /// The stored number is the chosen item's index plus offset.
    /// </summary>
    void AddList(string name, string label, int offset, params string[] items)
    {
        ComboBox list = new ComboBox();
        list.DropDownStyle = ComboBoxStyle.DropDownList;
        list.Items.AddRange(items);
        list.SelectedIndex = int.Parse(MainGame.ReadSetting(name)) - offset;
        Add(label, list);
        values[name] = delegate { return (list.SelectedIndex + offset).ToString(); };
    }

    CheckBox AddCheck(string name, string label)
    {
        CheckBox check = new CheckBox();
        check.Checked = MainGame.ReadSetting(name) == "True";
        Add(label, check);
        values[name] = delegate { return check.Checked.ToString(); };
        return check;
    }

    NumericUpDown AddNumber(string label, int minimum, int maximum, decimal value)
    {
        NumericUpDown number = new NumericUpDown();
        number.Minimum = minimum;
        number.Maximum = maximum;
        number.Value = value;
        Add(label, number);
        return number;
    }

    /// <summary>
    /// ComputerColor, the stars' colour, is picked with a ColorDialog and kept as ToArgb.
    /// </summary>
    void AddStarColor()
    {
        Button button = new Button();
        button.BackColor = Color.FromArgb(int.Parse(MainGame.ReadSetting("ComputerColor")));
        button.Click += delegate
        {
            ColorDialog dialog = new ColorDialog();
            dialog.Color = button.BackColor;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                button.BackColor = dialog.Color;
            }
        };
        Add("Star colour", button);
        values["ComputerColor"] = delegate { return button.BackColor.ToArgb().ToString(); };
    }
}
