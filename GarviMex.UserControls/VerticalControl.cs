/*
 * Stacks a caption label above one child control of type TControl and sizes itself to fit both.
 * Every constructor adds the label first and the control second, so the label sits at index 0 and
 * the control at the last index. Init then numbers the tab order, lays out once and hooks size and
 * text changes to AutoLayout. The Label and Control setters replace children through SetControl,
 * which keeps that order, and Text reads and writes the label's text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarviMex.Controls.LanguageDefinition;

namespace GarviMex.UserControls;

public class VerticalControl<TControl> : Control, ILanguageControl where TControl : Control
{
    public LanguagePattern LanguagePattern { get; set; } = LanguagePattern.None;

    public VerticalControl()
    {
        SuspendLayout();
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Empty;
        Controls.Add(new GarviMexLabel());
        // Activator needs TControl to have a public parameterless constructor.
        Controls.Add(Activator.CreateInstance<TControl>());
        Init();
        ResumeLayout();
    }

    protected override void OnControlAdded(ControlEventArgs e)
    {
        // Skipping the base call means the ControlAdded event is raised only while a single child
        // exists, i.e. for the label added first.
        if (Controls.Count >= 2) return;

        base.OnControlAdded(e);
    }

    public VerticalControl(TControl control)
    {
        SuspendLayout();
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Empty;
        Controls.Add(new GarviMexLabel());
        Controls.Add(control);
        Init();
        ResumeLayout();
    }

    public VerticalControl(GarviMexLabel label, TControl control)
    {
        SuspendLayout();
        SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        BackColor = Color.Empty;
        Controls.Add(label);
        Controls.Add(control);
        Init();
        ResumeLayout();
    }

    private void Init()
    {
        // Tab order follows child order: the label gets 0 and the control 1.
        foreach (int i in Enumerable.Range(0, Controls.Count))
            Controls[i].TabIndex = i;

        Label.AutoSize = true;
        Label.TextAlign = ContentAlignment.MiddleLeft;
        AutoLayout();

        Control.SizeChanged += (_, _) => AutoLayout();
        Label.SizeChanged += (_, _) => AutoLayout();
        Label.TextChanged += (_, _) => AutoLayout();
    }

    /// <summary>
    /// Example: a label font height of 15 and a control 23 high put the control at Top 15 and make
    /// this control 38 high, and widths of 80 and 120 give a width of 120.
    /// </summary>
    private void AutoLayout()
    {
        // AutoSize is switched off so the explicit height and width set below are kept.
        Label.AutoSize = false;
        Label.Top = 0;
        Label.Left = 0;
        if (!string.IsNullOrEmpty(Label.Text))
        {
            Label.Height = Label.Font.Height;
            Label.Width = TextRenderer.MeasureText(Text, Label.Font).Width;
        }
        else
            Label.Height = 0;

        Control.Top = Label.Bottom;
        Control.Left = Label.Left;
        Height = Controls.Cast<Control>().Sum(x => x.Height);
        Width = Controls.Cast<Control>().Max(x => x.Width);
    }

    private void SetControl(Control control, int index = 0)
    {
        // Index 0 replaces the label and index 1 the control; Add appends at the end, so
        // SetChildIndex moves the new child back into that slot.
        if (Controls.Count > index) Controls.RemoveAt(index);
        Controls.Add(control);
        Controls.SetChildIndex(control, index);
        control.SizeChanged += (_, _) => AutoLayout();
        control.TextChanged += (_, _) => AutoLayout();
        AutoLayout();
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [DefaultValue(typeof(GarviMexLabel))]
    [Category("RalvoDor")]
    public GarviMexLabel Label
    {
        // ReSharper disable once PossibleNullReferenceException
        get => Controls[0] as GarviMexLabel;
        set => SetControl(value);
    }

    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [Category("RalvoDor")]
    public virtual TControl Control
    {
        // Reads the last child, which is the control when both children exist; the as cast yields
        // null if it is not a TControl.
        get => Controls[Controls.Count - 1] as TControl;
        set => SetControl(value, 1);
    }

    public override string Text
    {
        get => Label.Text;
        set => Label.Text = value;
    }

    private new System.Windows.Forms.Control.ControlCollection Controls => base.Controls;
}
