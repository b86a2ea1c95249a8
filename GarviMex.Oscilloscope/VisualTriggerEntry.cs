using EventBus;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.U2.Figure.GPU;

namespace GarviMex.Oscilloscope
{
    /// <summary>
    /// The visual trigger in the main window: the tools menu switches it on and off, and an area
    /// double-clicked in the waveform area, which the figure announces on the event bus
    /// (<see cref="VisualTriggerPlotArgs"/> with the area's name), becomes the visual trigger's
    /// current area and opens its settings.
    /// </summary>
    public static class VisualTriggerEntry
    {
        public static void Register(DsoForm form)
        {
            var trigger = form.Presenter.VisualTrigger;
            form.AddTool("ShiJueChuFa", () => Switch(trigger));
            var areaEvent = EventBroker.Instance.GetEvent<VisualTriggerPlotArgs>();
            var subscription = areaEvent.Subscrip((sender, e) =>
            {
                int index = Enumerable.Range(0, trigger.Length).Where(i => trigger[i].Name == e.Data?.Name).DefaultIfEmpty(-1).First();
                if (index < 0) return;
                if (form.InvokeRequired) form.BeginInvokeIfOpen(new Action(() => OpenArea(form, trigger, index)));
                else OpenArea(form, trigger, index);
            });
            form.FormClosed += (s, e) => areaEvent.UnSubscrip(subscription);
        }

        /// <summary>Switches the visual trigger on (with its first area, when none is in use) or off.</summary>
        public static void Switch(VisualTriggerPrsnt trigger)
        {
            trigger.Enabled = !trigger.Enabled;
            if (trigger.Enabled && !trigger.SelectedItems.Any()) trigger[0].Enabled = true;
        }

        /// <summary>
        /// Makes area <paramref name="index"/> the current one and opens its settings; the time and
        /// level window it stands for follows each change.
        /// </summary>
        public static Form OpenArea(Form owner, VisualTriggerPrsnt trigger, int index)
        {
            trigger.CurrentSelected = index;
            var item = trigger[index];
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = item, ToolbarVisible = false };
            grid.PropertyValueChanged += (s, e) => item.CalulatePoints2Expect();
            var window = new Form { Text = $"{LanguageManger.Instance.GetIDMessage("ShiJueChuFa")} {item.Name}", Size = new Size(380, 520), ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent };
            window.Controls.Add(grid);
            window.Show(owner);
            return window;
        }
    }
}
