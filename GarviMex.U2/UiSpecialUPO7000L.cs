/*
 * Handles hardware warning events for this platform. Each flagged analog channel adds its
 * localized name to a tip and has AC coupling forced to DC. A flagged external trigger sets an
 * edge trigger's impedance. One combined tip is then shown.
 */
using GarviMex.Controls.Common.Controls;
using GarviMex.Controls.Language;
using GarviMex.Core;
using System;
using System.Collections.Generic;
using GarviMex.Core.Tools;
using GarviMex.ComModel;
using GarviMex.Core.Model;

namespace GarviMex.U2
{
    internal class UiSpecialUPO7000L : IPlatformUI
    {
		/// <summary>
		/// Channels 1 to 4 map to ChannelId 0 to 3, and each flag is checked on its own, so one
		/// event can switch several channels.
		/// </summary>
		public void HardwareWarningEventHandler(HardwareWarningEventMessageArgs args)
		{
			string tip = "";
			if(args.Channel1)
            {
				tip += LanguageManger.Instance.GetIDMessage("MoNiTongDao1_", "text", null);
				UiSpecialUPO7000L.SwitchAcCouplingToDc((ChannelId)0);
            }

			if (args.Channel2)
			{
				tip += LanguageManger.Instance.GetIDMessage("MoNiTongDao2_", "text", null);
				UiSpecialUPO7000L.SwitchAcCouplingToDc((ChannelId)1);
			}

			if (args.Channel3)
			{
				tip += LanguageManger.Instance.GetIDMessage("MoNiTongDao3_", "text", null);
				UiSpecialUPO7000L.SwitchAcCouplingToDc((ChannelId)2);
			}

			if (args.Channel4)
			{
				tip += LanguageManger.Instance.GetIDMessage("MoNiTongDao4_", "text", null);
				UiSpecialUPO7000L.SwitchAcCouplingToDc((ChannelId)3);
			}

			if (args.ExtTrigger)
			{
				tip += LanguageManger.Instance.GetIDMessage("WaiChuFa", "text", null);

				// Only an edge trigger sourced from the external input is changed; other trigger
				// types and sources keep their impedance.
				if ((Program.Oscilloscope.View as DsoForm).Presenter.CurrentTrigger is TrigEdgePrsnt edgePrsnt && edgePrsnt.Source == ChannelId.CHAN_EXT)
                {
					edgePrsnt.Impedance = TriggerImpedance.CT5010_TRIGGER_50M;
				}
			}

			// With no flag set, nothing is shown.
			if (args.Channel1 || args.Channel2 || args.Channel3 || args.Channel4 || args.ExtTrigger)
            {
				// Drops trailing '、' separators, so 'A、B、' becomes 'A、B', before the warning text
				// is appended.
				tip = tip.TrimEnd('、');
				tip += LanguageManger.Instance.GetIDMessage("HighVoltageWaningStr", "text", null);
				WeakTip.Default.Write(null, tip, false, null, 5);

			}

		}

		public void KeyboardInit(List<IKeyData> datas)
		{
		}

        internal static void SwitchAcCouplingToDc(ChannelId id)
        {
            // If the id has no channel, the method returns without change.
            if((Program.Oscilloscope.View as DsoForm).Presenter.TryGetChannel(id, out IChnlPrsnt ch))
            {
                AnalogPrsnt channel = (AnalogPrsnt)ch;
                if (channel != null)
                {
                    // Only an AC-coupled channel is changed; a DC channel keeps its bandwidth.
                    if (channel.Coupling == AnaChnlCoupling.SCPI_AC)
                    {
                        // The flag is raised only while coupling and bandwidth are written, then
                        // cleared.
                        channel.IsUpdateCouplingBack = true;
                        channel.Coupling = AnaChnlCoupling.SCPI_DC;
                        channel.Bandwidth = 0;
                        channel.IsUpdateCouplingBack = false;
                    }

                }
            }
        }
    }
}
