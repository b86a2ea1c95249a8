/*
 * Tracks which marker item has focus and keeps at most one result-table window per marker channel
 * Id. The constructor gives the presenter SwtichFocusId as its focus callback, so focus changes
 * come from the presenter. ShowDataTableForm creates, registers and announces a
 * MarkerResultInfoForm only while the item's table flag is on, and CloseDataTableForm closes it
 * only once the flag is off. Both methods and each form's FormClosed handler share the dictionary
 * of open forms.
 */
using EventBus;
using GarviMex.ComModel;
using GarviMex.Controls.Common.Structs;
using GarviMex.Core;
using GarviMex.Core.Common;
using GarviMex.Core.Presenter.RadioFrequency;
using GarviMex.U2.Forms;
using System.Collections.Concurrent;
using System.Drawing;
using System.Linq;

namespace GarviMex.U2
{

    public class MarkerApp
    {
        public static MarkerApp Default { get; internal set; }
        public GarviMex.Core.MarkerPrsnt Presenter { get; }
        public ConcurrentDictionary<ChannelId, MarkerItemPrsnt> Items { get => Presenter?.Items; }
        public MarkerItemPrsnt FocusItem { get; private set; } = null;

        /// <summary>
        /// Open result forms by channel Id; entries are added in ShowDataTableForm and removed by
        /// CloseDataTableForm or the form's FormClosed handler.
        /// </summary>
        ConcurrentDictionary<ChannelId, System.Windows.Forms.Form> _MarkerInfoFormDictionary = new ConcurrentDictionary<ChannelId, System.Windows.Forms.Form>();

        public MarkerApp(MarkerPrsnt prsnt)
        {
            Presenter = prsnt;
            // A null prsnt throws here, since the callback is assigned through it.
            Presenter.SwtichFocusItem = SwtichFocusId;
        }
        public void SwtichFocusId(ChannelId source)
        {
            // With Items null or empty, FocusItem keeps its old value; otherwise it becomes the
            // first item whose Source matches, or null if none does.
            if (Items != null && Items.Count > 0)
            {
                FocusItem = Items.Values.FirstOrDefault(x => x.Source == source);
            }
        }

        public void ShowDataTableForm(MarkerItemPrsnt prsnt)
        {
            if (prsnt != null)
            {
                if (prsnt.MarkerResultsTableEnable == true)
                {
                    // One form per Id: a second call for the same Id only activates the existing
                    // form's table.
                    if (_MarkerInfoFormDictionary.ContainsKey(prsnt.Id) == false)
                    {
                        var form =
                        new MarkerResultInfoForm()
                        {
                            Anchor = System.Windows.Forms.AnchorStyles.Top,
                            Location = new Point(100, 100),
                            Presenter = prsnt,
                        };

                        if (form != null)
                        {
                            _MarkerInfoFormDictionary.TryAdd(prsnt.Id, form);

                            // Closing the window directly turns the table flag off, detaches
                            // the view and forgets the form, so a later ShowDataTableForm for
                            // this Id makes a new one.
                            form.FormClosed += (a, b) =>
                            {
                                prsnt.MarkerResultsTableEnable = false;
                                prsnt.TryRemoveView(form);
                                _MarkerInfoFormDictionary.TryRemove(prsnt.Id, out _);
                            };

                            // The form is registered as a view of the item, then a FormEventArgs
                            // with Type Show and the form as Current is published with this as
                            // sender; this method never calls Show itself.
                            prsnt.TryAddView(form);
                            EventBus.EventBroker.Instance.GetEvent<FormEventArgs>().Publish(this,
                              new FormEventArgs() { Current = form, Type = FormType.Show }, null);
                        }
                    }
                    else
                    {
                        var f = _MarkerInfoFormDictionary[prsnt.Id];

                        if (f is MarkerResultInfoForm g)
                        {
                            // If TableForm is null, nothing is activated.
                            g.TableForm?.Activate();
                        }
                    }
                }
            }
        }

        public void CloseDataTableForm(MarkerItemPrsnt prsnt)
        {
            if (prsnt != null)
            {
                // While the flag is still true, the call does nothing.
                if (prsnt.MarkerResultsTableEnable == false)
                {
                    if (_MarkerInfoFormDictionary.ContainsKey(prsnt.Id) == true)
                    {
                        var f = _MarkerInfoFormDictionary[prsnt.Id];
                        if (f is MarkerResultInfoForm g)
                        {
                            // If Close raises FormClosed, the handler has already removed the
                            // entry, so the Remove below finds nothing to remove.
                            f.Close();
                            f = null;

                            _MarkerInfoFormDictionary.Remove(prsnt.Id, out var value);
                        }
                    }
                }
            }
        }
    }
}
