/*
 * Implements a settings dialog for per-channel level conditions and thresholds. It edits analog
 * trigger sources in groups of four, plus a separate external-source row. A group combo box picks
 * the offset into the source list. ConfigPatSeletions copies names, conditions and threshold text
 * for that slice from the presenter into the four fixed rows. User edits on the radio groups and
 * numeric boxes write back through the presenter. The _ArgToCtrl flag is raised while the code
 * itself fills controls, so the handlers that fire then do not echo values back. After any
 * condition change, the channel-open check may show one error line naming a closed channel.
 */
using Svg;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarviMex.ComModel;
using GarviMex.Controls.Common.Helper;
using GarviMex.Controls.ExtForm;
using GarviMex.Controls.Language;
using GarviMex.Core;
using GarviMex.Core.Tools;
using GarviMex.U2.BaseControl;
using GarviMex.UserControls;
using GarviMex.UserControls.Forms;  
using GarviMex.UserControls.Style;  
 

namespace GarviMex.U2
{
    public partial class SustainTimeSettingForm : FlashBorderForm, ITriggerView, IChnlView, IBadgeView
    {
        #region Field
        /// <summary>
        /// 波形选择控件组
        /// </summary>
        private readonly (GarviMexLabel, UIRadioButtonGroup, TouchNeb)[] _PatSelections;

        /// <summary>
        /// 波形名称缓存
        /// </summary>
        private readonly string[] _TrigNames;

        /// <summary>
        /// 设置波形触发条件时，需要传递的参数
        /// </summary>
        private readonly ChannelId[] _TrigSources;

        /// <summary>
        /// 是否从能控件传递参数
        /// </summary>
        private bool _ArgToCtrl;
        #endregion

        #region Construct
        /// <summary>
        /// The order of steps matters here. InitializeComponent must run first, because every later
        /// step reads designer-created controls. _TrigSources must be filled before _TrigNames and
        /// InitSrcGroupList, which derive from it.
        /// </summary>
        public SustainTimeSettingForm()
        {
            InitializeComponent();
            LangKeyInit();

            // Picks the trigger source list by product type and keeps only analog channels. Every
            // later index assumes this array is grouped in fours starting at zero.
            _TrigSources = Constants.PRODUCT switch
            {

                ProductType.SCOPE_K => ChannelIdExt.GetTriggerSourcesWithoutDigital().Where(x => x.IsAnalog()).ToArray(),
                ProductType.GHZSCOPE => ChannelIdExt.GetTriggerSources().Where(x => x.IsAnalog()).ToArray(),
                _ => ChannelIdExt.GetTriggerSources().Where(x => x.IsAnalog()).ToArray()
            };
            _TrigNames = _TrigSources.Select(ts => ts.ToString()).ToArray();
            // Binds each visible row to its label, condition selector and threshold box. Rows 0 to
            // 3 are refilled per group by index, while row 4 is the external source and is always
            // handled by name rather than through this array.
            _PatSelections = new[]
            {
                (LblTrigger1, RdoCondition1, NebThreshold1),
                (LblTrigger2, RdoCondition2, NebThreshold2),
                (LblTrigger3, RdoCondition3, NebThreshold3),
                (LblTrigger4, RdoCondition4, NebThreshold4),
                (LblExt, RdoConditionExt, NebThresholdExt)
            };
            InitSrcGroupList();
            // The help command is looked up by this form's type name, so renaming the class
            // changes which help entry is requested.
            this.HelpClick += (_, _) =>
            {
                HelpProcessManager.SendCommand(HelpDocumentManager.Default.GetCommand(nameof(SustainTimeSettingForm)));
            };
        }

        /// <summary>
        /// Fills captions from language IDs at construction time. Only the fixed captions are set
        /// here; the four row labels are overwritten later with source names.
        /// </summary>
        private void LangKeyInit()
        {

            this.LblGreater.Text = LanguageManger.Instance.GetIDMessage("Gao");
            this.LblLess.Text = LanguageManger.Instance.GetIDMessage("Di");
            this.LblAny.Text = LanguageManger.Instance.GetIDMessage("RenYi");
            this.LblPosition.Text = LanguageManger.Instance.GetIDMessage("MenXian");
            this.LblSetting.Text = LanguageManger.Instance.GetIDMessage("QuanBuSheZhi");
            this.LblSelection.Text = LanguageManger.Instance.GetIDMessage("TongDaoFenZuXuanZe");
            this.Text = LanguageManger.Instance.GetIDMessage("CanShuSheZhi");
            this.Title = LanguageManger.Instance.GetIDMessage("CanShuSheZhi");
        }
        #endregion

        #region Property
        /// <summary>
        /// 数字通道视图的提供者
        /// </summary>
        public DigitalPrsnt DigiPresenter { get; set; }

        /// <summary>
        /// Explicit interface implementation that stores into DigiPresenter. Assigning a presenter
        /// that is not a DigitalPrsnt throws InvalidCastException, while null passes through as
        /// null.
        /// </summary>
        IBadge IView<IBadge>.Presenter
        {
            get => DigiPresenter;
            set => DigiPresenter = (DigitalPrsnt)value;
        }

        /// <summary>
        /// 波形视图的提供者
        /// </summary>
        public TrigSustainTimePrsnt TrigPresenter { get; set; }

        /// <summary>
        /// Same pattern for the trigger presenter. Every handler in this form dereferences
        /// TrigPresenter without a null check, so it must be assigned before the form loads or
        /// receives input.
        /// </summary>
        ITriggerPrsnt IView<ITriggerPrsnt>.Presenter
        {
            get => TrigPresenter;
            set => TrigPresenter = (TrigSustainTimePrsnt)value;
        }

        /// <summary>
        /// Hides the component's own DesignMode with a helper-based check. UpdateView relies on it
        /// to avoid calling the presenter while the form is shown in the designer.
        /// </summary>
        protected bool DesignMode
        {
            get
            {
                var result = false;
                result = DesignTimeHelper.InDesignMode(this);
                return result;
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                var createParams = base.CreateParams;
                // ORs one extra extended-style bit into the base parameters each time the window
                // handle is created.
                createParams.ExStyle |= 0x02000000;
                return createParams;
            }
        }
        #endregion

        /// <summary>
        /// Besides repainting, this resets the view. It moves the group selection back to the first
        /// group and rereads all values from the presenter.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            UpdateView();
        }

        /// <summary>
        /// 处理键盘输入
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A key character of 27 closes the form. Every other key goes to the base handler.
            if (e.KeyChar == 27)
            {
                this.Close();
            }
            else
            {
                base.OnKeyPress(e);
            }
        }

        /// <summary>
        /// 窗口关闭后，清理内存
        /// </summary>
        /// <param name="e"></param>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaches this view from both presenters so they stop pushing updates to a closed
            // form. DigiPresenter may be null, but TrigPresenter is expected to be set.
            TrigPresenter.TryRemoveView(this);
            DigiPresenter?.TryRemoveView(this);
            base.OnFormClosed(e);
        }
        /// <summary>
        /// 加载时，更新全部视图
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Stylize();
            LblError.ForeColor = Color.FromArgb(255, 115, 48);
            // UpdateView fills the controls before the channel check runs, so ChannelOpenCheck_All
            // reads the freshly loaded selector indices of the first group.
            UpdateView();
            ChannelOpenCheck_All();
        }

        #region Method

        /// <summary>
        /// 更新视图
        /// </summary>
        public void UpdateView(object prsnt, string propertyName)
        {
            // Presenter notifications may arrive off the UI thread. In that case the update is
            // queued with BeginInvoke and returns at once rather than waiting.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<object, string>(Update), prsnt, propertyName);
            }
            else
            {
                Update(prsnt, propertyName);
            }
        }

        protected void Update(object prsnt, string propertyName)
        {
            // An empty or null property name means a full refresh, which also resets the group
            // selection to zero.
            if (String.IsNullOrEmpty(propertyName))
            {
                UpdateView();
            }
            else
            {
                // Only these four property names refresh the current group's rows; any other name
                // is ignored. The flag wraps the refill so the resulting IndexChanged events do
                // not write the same values back.
                _ArgToCtrl = true;
                switch (propertyName)
                {
                    case nameof(TrigSustainTimePrsnt.CompCondition):
                    case nameof(TrigSustainTimePrsnt.CompPosIndex):
                    case nameof(TrigSustainTimePrsnt.UserThroldBymV):
                    case nameof(TrigSustainTimePrsnt.Family):
                        // SelectValue is a group number. For example, 1 gives offset 4, so rows
                        // show sources 4 to 7.
                        ConfigPatSeletions((int)CbxSelectGroup.SelectValue * 4);
                        break;
                }
                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// 更新触发条件领域视图
        /// </summary>        
        protected void UpdateView()
        {
            if (!DesignMode)
            {
                _ArgToCtrl = true;
                // The group is forced to zero before the threshold boxes are rebound, so the boxes
                // and the rows shown always refer to the same group.
                CbxSelectGroup.SelectValue = 0;
                NebInit(0);
                // The external box is bound to CHAN_EXT once per full refresh, independent of the
                // selected group.
                NebControlInit(ChannelId.CHAN_EXT, NebThresholdExt);
                ConfigPatSeletions(0);
                _ArgToCtrl = false;
            }
        }

        /// <summary>
        /// 将当前通道组及外部通道全部设置为任意
        /// </summary>
        private void AllSettingAny()
        {
            // Applies the condition to the four sources of the current group only, not to every
            // source. It then sets the external source too and refills the rows from the
            // presenter.
            for (var i = 0; i < 4; i++)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + i], SustainTimeLevelCondition.ANY);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, i);
            }
            TrigPresenter.SetPosCompCondition(ChannelId.CHAN_EXT, SustainTimeLevelCondition.ANY);
            // The external threshold box is disabled exactly when its condition reads back as ANY,
            // matching the rule in RdoConditionExt_IndexChanged.
            NebThresholdExt.Enabled = (TrigPresenter.GetPosCompCondition(ChannelId.CHAN_EXT) == SustainTimeLevelCondition.ANY) ? false : true;
            ConfigPatSeletions((int)CbxSelectGroup.SelectValue * 4);
        }

        /// <summary>
        /// 将当前通道组及外部通道全部设置为高于
        /// </summary>
        private void AllSettingGreaterThan()
        {
            for (var i = 0; i < 4; i++)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + i], SustainTimeLevelCondition.UPPER);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, i);
            }
            TrigPresenter.SetPosCompCondition(ChannelId.CHAN_EXT, SustainTimeLevelCondition.UPPER);
            NebThresholdExt.Enabled = (TrigPresenter.GetPosCompCondition(ChannelId.CHAN_EXT) == SustainTimeLevelCondition.ANY) ? false : true;
            ConfigPatSeletions((int)CbxSelectGroup.SelectValue * 4);
        }

        /// <summary>
        /// 将当前通道组及外部通道全部设置为低于
        /// </summary>
        private void AllSettingLessThan()
        {
            for (var i = 0; i < 4; i++)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + i], SustainTimeLevelCondition.LOWER);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, i);
            }
            TrigPresenter.SetPosCompCondition(ChannelId.CHAN_EXT, SustainTimeLevelCondition.LOWER);
            NebThresholdExt.Enabled = (TrigPresenter.GetPosCompCondition(ChannelId.CHAN_EXT) == SustainTimeLevelCondition.ANY) ? false : true;
            ConfigPatSeletions((int)CbxSelectGroup.SelectValue * 4);
        }

        private void ChangeTholdState(int ofs, int index)
        {
        }

        /// <summary>
        /// The presenter's condition value is cast straight to a button index. The selectors' H, L,
        /// X order must therefore match the condition enum's order, as the mapping in
        /// RdoAllThrold_OnItemClicked also assumes.
        /// </summary>
        private void ConfigPatSeletions(int ofs)
        {
            for (var i = 0; i < 4; i++)
            {
                _PatSelections[i].Item1.Text = _TrigNames[ofs + i];
                _PatSelections[i].Item2.ChoosedButtonIndex = (int)TrigPresenter.GetPosCompCondition(_TrigSources[ofs + i]);
                // Re-renders the text through StringFormatFunc, which rereads the presenter, so
                // the shown threshold follows the presenter rather than the box's Value.
                _PatSelections[i].Item3.UpdateValueString();
            }
            RdoConditionExt.ChoosedButtonIndex = (int)TrigPresenter.GetPosCompCondition(ChannelId.CHAN_EXT);
            NebThresholdExt.UpdateValueString();
        }

        /// <summary>
        /// 初始化触发通道组
        /// </summary>
        private void InitSrcGroupList()
        {
            var item = CbxSelectGroup.Items.ToList();
            item.Clear();
            // Integer division drops any remainder. With 8 sources this yields two entries,
            // "first-fourth" of each block of four. With 6 sources only one group is offered, and
            // sources 4 and 5 are never shown.
            for (var i = 0; i < _TrigSources.Length / 4; i++)
            {
                string grpName = _TrigSources[i * 4].ToString() + "-" + _TrigSources[i * 4 + 3].ToString();
                item.Add(grpName);
            }

            // Replaces the designer's placeholder items, so the combo's index equals the group
            // number used to compute offsets.
            CbxSelectGroup.Items = item.ToArray();
        }
 
        /// <summary>
        /// Wires one threshold box to a specific source. The add, sub, format and edit callbacks
        /// are assigned rather than added, so calling this again for the same box rebinds it to the
        /// new source.
        /// </summary>
        private void NebControlInit(ChannelId source, TouchNeb numEditor)
        {
            ControlsHotKnob.Default.InitHotKnob(new IKnob[]
            {
                numEditor
            });

            numEditor.EditValueOnceClicked += (_, _) =>
            {
                ControlsHotKnob.Default.SetHotKnob(TrigPresenter, numEditor, string.Empty, 1);
            };

            numEditor.AddClicked = (_, _) =>
            {
                // The add and sub buttons step the presenter's position index by one. The box text
                // is not changed here; it updates when the presenter notifies the view.
                TrigPresenter.SetPosIndex(source, TrigPresenter.GetPosIndex(source) + 1);
            };

            numEditor.SubClicked = (_, _) =>
            {
                TrigPresenter.SetPosIndex(source, TrigPresenter.GetPosIndex(source) - 1);
            };

            // The incoming value is ignored, and the text is always built from the presenter's
            // current threshold for this source.
            numEditor.StringFormatFunc = value => CompThresholdToString(source);

            numEditor.EditValueChicked = (_, _) =>
            {
                var keyBoard = new NumberKeybordForm().UniformInitKeyBoard(this, numEditor);
                // Keyboard entries arrive in base units and are converted to the presenter's
                // prefix before being stored. The current, max and min values passed below are
                // converted the opposite way for display.
                var action = new Action<double>((data) => TrigPresenter.SetCompPosition(source, Quantity.ConvertByPrefix(data, Prefix.Unit, TrigPresenter.GetPosPrefix(source))));

                keyBoard.SetKeyBoardValue(LanguageManger.Instance.GetIDMessage("MenXian"), TrigPresenter.GetPosUnit(source), 3,
                    action, Quantity.ConvertByPrefix(TrigPresenter.GetCompPosition(source), TrigPresenter.GetPosPrefix(source), Prefix.Unit),
                    Quantity.ConvertByPrefix(TrigPresenter.GetMaxCompPosition(source), TrigPresenter.GetPosPrefix(source), Prefix.Unit),
                    Quantity.ConvertByPrefix(TrigPresenter.GetMinCompPosition(source), TrigPresenter.GetPosPrefix(source), Prefix.Unit),
                    true, false);

                keyBoard.ShowDialogByPosition();
            };
        }

        private void NebInit(int ofs)
        {
            for (var i = 0; i < 4; i++)
            {
                // Rebinds the four row boxes to the sources at the given offset. This must run
                // whenever the group changes, otherwise the boxes keep editing the previous
                // group's sources.
                NebControlInit(_TrigSources[ofs + i], _PatSelections[i].Item3);
            }
        }
        #endregion

        #region Event Handle
        /// <summary>
        /// 所有波形条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoAllThrold_IndexChanged(object sender, EventArgs e)
        {
            // Checks the four sources of the current group against RdoAllThrold's chosen index
            // rather than each row's own selector.
            if (!_ArgToCtrl)
            {
                    // Each check hides the error label first, so only the first closed channel
                    // of the selected group that is still set to H gets reported.
                    var ofs = (int)CbxSelectGroup.SelectValue * 4;
                    var isError = ChannelOpenCheck(_TrigSources[ofs], RdoAllThrold);
                    if (isError) return;
                    isError = ChannelOpenCheck(_TrigSources[ofs + 1], RdoAllThrold);
                    if (isError) return;
                    isError = ChannelOpenCheck(_TrigSources[ofs + 2], RdoAllThrold);
                    if (isError) return;
                    isError = ChannelOpenCheck(_TrigSources[ofs + 3], RdoAllThrold);
                    
            }



        }
        private void ChannelOpenCheck_All()
        {


            // Checks stop at the first channel that shows an error, so the label names at most one
            // channel; channels are the four sources of the selected group.
            var ofs = (int)CbxSelectGroup.SelectValue * 4;
            // Each row's selector is paired with the source at the same offset in the current
            // group.
            var isError = ChannelOpenCheck(_TrigSources[ofs], RdoCondition1);
            if (isError) return;

            isError = ChannelOpenCheck(_TrigSources[ofs + 1], RdoCondition2);
            if (isError) return;

            isError = ChannelOpenCheck(_TrigSources[ofs + 2], RdoCondition3);
            if (isError) return;

            ChannelOpenCheck(_TrigSources[ofs + 3], RdoCondition4);
        }

        private bool ChannelOpenCheck(ChannelId chnnelid, UIRadioButtonGroup uIRadioButton)
        {
            // The label is hidden on entry, so each call starts clean. Only the call that finds a
            // problem shows the label again.
            this.LblError.Visible = false;
            // Unknown channels and presenters that are not ChannelPrsnt are treated as no error.
            if (!DsoPrsnt.DefaultDsoPrsnt.TryGetChannel(chnnelid, out IChnlPrsnt chnlPrsnt)) return false;
            if (chnlPrsnt is not ChannelPrsnt channel) return false;
            if (channel.Active) return false;
            // Indices 1 and 2 are never reported. An inactive channel produces the message only
            // when its selector is at index 0.
            if (uIRadioButton.ChoosedButtonIndex == 1 || uIRadioButton.ChoosedButtonIndex == 2) return false;
            var errorInfo = LanguageManger.Instance.GetIDMessage("ChannelNotOpenErrorMsg");
            // The localized message is used as a composite format with the channel name as
            // argument {0}.
            LblError.Text = String.Format(errorInfo, chnnelid.ToString());
            LblError.Visible = true;
            return true;
        }
        /// <summary>
        /// 通道1的触发条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoConditionCh1_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // The row's selector index is cast to the condition enum and stored for the source
                // at the same position in the current group. Offset 4 with row 0, for example,
                // targets source 4.
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4], (SustainTimeLevelCondition)RdoCondition1.ChoosedButtonIndex);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, 0);
                ChannelOpenCheck_All();
            }
        }

        /// <summary>
        /// 通道2的触发条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoConditionCh2_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + 1], (SustainTimeLevelCondition)RdoCondition2.ChoosedButtonIndex);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, 1);
                ChannelOpenCheck_All();
            }
        }

        /// <summary>
        /// 通道3的触发条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoConditionCh3_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + 2], (SustainTimeLevelCondition)RdoCondition3.ChoosedButtonIndex);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, 2);
                ChannelOpenCheck_All();
            }
        }

        /// <summary>
        /// 通道4的触发条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoConditionCh4_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                TrigPresenter.SetPosCompCondition(_TrigSources[(int)CbxSelectGroup.SelectValue * 4 + 3], (SustainTimeLevelCondition)RdoCondition4.ChoosedButtonIndex);
                ChangeTholdState((int)CbxSelectGroup.SelectValue * 4, 3);
                ChannelOpenCheck_All();
            }
        }

        /// <summary>
        /// 外部的触发条件改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RdoConditionExt_IndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                TrigPresenter.SetPosCompCondition(ChannelId.CHAN_EXT, (SustainTimeLevelCondition)RdoConditionExt.ChoosedButtonIndex);
                // Choosing X makes the condition ANY, which disables the external threshold box. H
                // or L re-enables it.
                NebThresholdExt.Enabled = (TrigPresenter.GetPosCompCondition(ChannelId.CHAN_EXT) == SustainTimeLevelCondition.ANY) ? false : true;
            }
        }

        private string CompThresholdToString(ChannelId source)
        {
            return new Quantity(
                        TrigPresenter.GetCompPosition(source),
                        TrigPresenter.GetPosPrefix(source),
                        TrigPresenter.GetPosUnit(source)).ToString("##0.####", true, 7);
        }

        private void Stylize()
        {
            // Registers the whole control tree with the style manager when the form loads.
            // StyleFlag.SuppressRefresh is passed so registration is handled differently from a
            // plain refresh.
            DefaultStyleManager.Instance.RegisterControlRecursion(this, StyleFlag.SuppressRefresh);
        }
        #endregion

        private void RdoAllThrold_OnItemClicked(int obj)
        {
            if (!_ArgToCtrl)
            {
                // Index 0 maps to UPPER, 1 to LOWER and 2 to ANY, mirroring the H, L, X button
                // order.
                switch (RdoAllThrold.ChoosedButtonIndex)
                {
                    case 0:
                        AllSettingGreaterThan();
                        break;
                    case 1:
                        AllSettingLessThan();
                        break;
                    case 2:
                        AllSettingAny();
                        break;
                }
            }
        }

        private void selectTouch1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_ArgToCtrl)
            {
                // Rebinding comes before the refill. The refill's UpdateValueString calls then
                // format text from the new group's sources.
                NebInit((int)CbxSelectGroup.SelectValue * 4);
                ConfigPatSeletions((int)CbxSelectGroup.SelectValue * 4);
            }
        }
    }
}
