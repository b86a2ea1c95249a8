using GarviMex.UserControls.Style;

namespace GarviMex.UserControls
{
    partial class DirectoryBrowserForm
    {
        #region Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            DirectoryPage = new DirectoryTlv();
            TbChoosedDirName = new GarviMexTextBox();
            LblChoosedDir = new GarviMexLabel();
            BtnCancel = new GarviMexIconButton();
            BtnYes = new GarviMexIconButton();
            TbDirPath = new GarviMexTextBox();
            LblDirPath = new GarviMexLabel();
            SuspendLayout();
            // 
            // DirectoryPage
            // 
            DirectoryPage.BackColor = System.Drawing.Color.FromArgb(46, 47, 50);
            DirectoryPage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            DirectoryPage.Comparer = treeListViewItemCollectionComparer1;
            DirectoryPage.ForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
            DirectoryPage.HideSelection = false;
            DirectoryPage.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            DirectoryPage.Location = new System.Drawing.Point(12, 90);
            DirectoryPage.Name = "DirectoryPage";
            DirectoryPage.OwnerDraw = true;
            DirectoryPage.Size = new System.Drawing.Size(366, 491);
            DirectoryPage.TabIndex = 5;
            DirectoryPage.UseCompatibleStateImageBehavior = false;
            // 
            // TbChoosedDirName
            // 
            TbChoosedDirName.AcceptsTab = false;
            TbChoosedDirName.AutoSize = false;
            TbChoosedDirName.BackColor = System.Drawing.Color.White;
            TbChoosedDirName.BorderColor = System.Drawing.Color.Black;
            TbChoosedDirName.BorderThickness = 0;
            TbChoosedDirName.CornerRadius = 0;
            TbChoosedDirName.Cursor = System.Windows.Forms.Cursors.IBeam;
            TbChoosedDirName.Enabled = false;
            TbChoosedDirName.EnbleSelectBorder = false;
            TbChoosedDirName.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            TbChoosedDirName.ForeColor = System.Drawing.SystemColors.WindowText;
            TbChoosedDirName.Height = 27;
            TbChoosedDirName.HideSelection = true;
            TbChoosedDirName.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            TbChoosedDirName.Lines = new string[0];
            TbChoosedDirName.Location = new System.Drawing.Point(133, 591);
            TbChoosedDirName.MaxLength = 32767;
            TbChoosedDirName.Modified = false;
            TbChoosedDirName.MouseEnterState = false;
            TbChoosedDirName.Multiline = false;
            TbChoosedDirName.Name = "TbChoosedDirName";
            TbChoosedDirName.ProcessCmdKeyFunc = null;
            TbChoosedDirName.ReadOnly = false;
            TbChoosedDirName.SelectedColor = System.Drawing.Color.FromArgb(51, 153, 255);
            TbChoosedDirName.SelectedText = "";
            TbChoosedDirName.SelectionLength = 0;
            TbChoosedDirName.SelectionStart = 0;
            TbChoosedDirName.ShortcutsEnabled = true;
            TbChoosedDirName.Size = new System.Drawing.Size(244, 27);
            TbChoosedDirName.StyleFlags = StyleFlag.None;
            TbChoosedDirName.StylizeFlag = true;
            TbChoosedDirName.TabIndex = 10;
            TbChoosedDirName.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            TbChoosedDirName.UseSystemPasswordChar = false;
            TbChoosedDirName.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            TbChoosedDirName.WordWrap = true;
            // 
            // LblChoosedDir
            // 
            LblChoosedDir.BackColor = System.Drawing.Color.Empty;
            LblChoosedDir.BorderColor = System.Drawing.Color.White;
            LblChoosedDir.BorderThickness = 0;
            LblChoosedDir.CornerRadius = 0;
            LblChoosedDir.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblChoosedDir.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            LblChoosedDir.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            LblChoosedDir.Location = new System.Drawing.Point(15, 593);
            LblChoosedDir.MultyLineFlag = false;
            LblChoosedDir.Name = "LblChoosedDir";
            LblChoosedDir.Size = new System.Drawing.Size(112, 23);
            LblChoosedDir.StyleFlags = StyleFlag.None;
            LblChoosedDir.StylizeFlag = true;
            LblChoosedDir.TabIndex = 11;
            LblChoosedDir.Text = "选中文件夹：";
            LblChoosedDir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // BtnCancel
            // 
            BtnCancel.BackColor = System.Drawing.Color.Transparent;
            BtnCancel.BorderColor = System.Drawing.Color.Black;
            BtnCancel.BorderThickness = 1;
            BtnCancel.CornerRadius = 0;
            BtnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnCancel.DaskArray = null;
            BtnCancel.DropKey = System.Windows.Forms.Keys.Space;
            BtnCancel.ForeColor = System.Drawing.Color.White;
            BtnCancel.Height = 23;
            BtnCancel.Icon = null;
            BtnCancel.IconOffset = 10;
            BtnCancel.IconSize = new System.Drawing.Size(24, 24);
            BtnCancel.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            BtnCancel.Location = new System.Drawing.Point(295, 628);
            BtnCancel.MouseinBackColor = System.Drawing.Color.Transparent;
            BtnCancel.MouseinBorderColor = System.Drawing.Color.Blue;
            BtnCancel.MouseInBorderThickness = 1;
            BtnCancel.MouseinForeColor = System.Drawing.Color.Blue;
            BtnCancel.MouseinSvgForeColor = System.Drawing.Color.Blue;
            BtnCancel.Name = "BtnCancel";
            BtnCancel.PressedBackColor = System.Drawing.Color.Gray;
            BtnCancel.PressedBorderColor = System.Drawing.Color.Blue;
            BtnCancel.PressedBorderThickness = 1;
            BtnCancel.PressedForeColor = System.Drawing.Color.Blue;
            BtnCancel.PressedSvgForeColor = System.Drawing.Color.Blue;
            BtnCancel.Size = new System.Drawing.Size(83, 23);
            BtnCancel.StyleFlags = StyleFlag.None;
            BtnCancel.StylizeFlag = true;
            BtnCancel.SVGForeColor = System.Drawing.Color.Black;
            BtnCancel.SVGPath = "";
            BtnCancel.TabIndex = 13;
            BtnCancel.Text = "取消";
            BtnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnCancel.Click += BtnCancel_Click;
            // 
            // BtnYes
            // 
            BtnYes.BackColor = System.Drawing.Color.Transparent;
            BtnYes.BorderColor = System.Drawing.Color.Black;
            BtnYes.BorderThickness = 1;
            BtnYes.CornerRadius = 0;
            BtnYes.Cursor = System.Windows.Forms.Cursors.Hand;
            BtnYes.DaskArray = null;
            BtnYes.DropKey = System.Windows.Forms.Keys.Space;
            BtnYes.ForeColor = System.Drawing.Color.White;
            BtnYes.Height = 23;
            BtnYes.Icon = null;
            BtnYes.IconOffset = 10;
            BtnYes.IconSize = new System.Drawing.Size(24, 24);
            BtnYes.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            BtnYes.Location = new System.Drawing.Point(172, 628);
            BtnYes.MouseinBackColor = System.Drawing.Color.Transparent;
            BtnYes.MouseinBorderColor = System.Drawing.Color.Blue;
            BtnYes.MouseInBorderThickness = 1;
            BtnYes.MouseinForeColor = System.Drawing.Color.Blue;
            BtnYes.MouseinSvgForeColor = System.Drawing.Color.Blue;
            BtnYes.Name = "BtnYes";
            BtnYes.PressedBackColor = System.Drawing.Color.Gray;
            BtnYes.PressedBorderColor = System.Drawing.Color.Blue;
            BtnYes.PressedBorderThickness = 1;
            BtnYes.PressedForeColor = System.Drawing.Color.Blue;
            BtnYes.PressedSvgForeColor = System.Drawing.Color.Blue;
            BtnYes.Size = new System.Drawing.Size(84, 23);
            BtnYes.StyleFlags = StyleFlag.None;
            BtnYes.StylizeFlag = true;
            BtnYes.SVGForeColor = System.Drawing.Color.Black;
            BtnYes.SVGPath = "";
            BtnYes.TabIndex = 12;
            BtnYes.Text = "确认";
            BtnYes.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            BtnYes.Click += BtnYes_Click;
            // 
            // TbDirPath
            // 
            TbDirPath.AcceptsTab = false;
            TbDirPath.AutoSize = false;
            TbDirPath.BackColor = System.Drawing.Color.White;
            TbDirPath.BorderColor = System.Drawing.Color.Black;
            TbDirPath.BorderThickness = 0;
            TbDirPath.CornerRadius = 0;
            TbDirPath.Cursor = System.Windows.Forms.Cursors.IBeam;
            TbDirPath.Enabled = true;
            TbDirPath.EnbleSelectBorder = false;
            TbDirPath.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            TbDirPath.ForeColor = System.Drawing.SystemColors.WindowText;
            TbDirPath.Height = 31;
            TbDirPath.HideSelection = true;
            TbDirPath.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            TbDirPath.Lines = new string[0];
            TbDirPath.Location = new System.Drawing.Point(102, 52);
            TbDirPath.MaxLength = 32767;
            TbDirPath.Modified = false;
            TbDirPath.MouseEnterState = false;
            TbDirPath.Multiline = false;
            TbDirPath.Name = "TbDirPath";
            TbDirPath.ProcessCmdKeyFunc = null;
            TbDirPath.ReadOnly = false;
            TbDirPath.SelectedColor = System.Drawing.Color.FromArgb(51, 153, 255);
            TbDirPath.SelectedText = "";
            TbDirPath.SelectionLength = 0;
            TbDirPath.SelectionStart = 0;
            TbDirPath.ShortcutsEnabled = true;
            TbDirPath.Size = new System.Drawing.Size(274, 31);
            TbDirPath.StyleFlags = StyleFlag.None;
            TbDirPath.StylizeFlag = true;
            TbDirPath.TabIndex = 14;
            TbDirPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            TbDirPath.UseSystemPasswordChar = false;
            TbDirPath.VerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            TbDirPath.WordWrap = true;
            // 
            // LblDirPath
            // 
            LblDirPath.BackColor = System.Drawing.Color.Empty;
            LblDirPath.BorderColor = System.Drawing.Color.White;
            LblDirPath.BorderThickness = 0;
            LblDirPath.CornerRadius = 0;
            LblDirPath.Font = new System.Drawing.Font("Microsoft YaHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            LblDirPath.ForeColor = System.Drawing.SystemColors.ButtonHighlight;
            LblDirPath.LanguagePattern = GarviMex.Controls.LanguageDefinition.LanguagePattern.Default;
            LblDirPath.Location = new System.Drawing.Point(12, 56);
            LblDirPath.MultyLineFlag = false;
            LblDirPath.Name = "LblDirPath";
            LblDirPath.Size = new System.Drawing.Size(86, 23);
            LblDirPath.StyleFlags = StyleFlag.None;
            LblDirPath.StylizeFlag = true;
            LblDirPath.TabIndex = 15;
            LblDirPath.Text = "当前路径:";
            LblDirPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DirectoryBrowserForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            ClientSize = new System.Drawing.Size(389, 666);
            ContentBackColor = System.Drawing.Color.FromArgb(41, 42, 45);
            Controls.Add(TbDirPath);
            Controls.Add(LblDirPath);
            Controls.Add(BtnCancel);
            Controls.Add(BtnYes);
            Controls.Add(TbChoosedDirName);
            Controls.Add(LblChoosedDir);
            Controls.Add(DirectoryPage);
            Name = "DirectoryBrowserForm";
            TitleIconSize = new System.Drawing.Size(0, 0);
            Controls.SetChildIndex(DirectoryPage, 0);
            Controls.SetChildIndex(LblChoosedDir, 0);
            Controls.SetChildIndex(TbChoosedDirName, 0);
            Controls.SetChildIndex(BtnYes, 0);
            Controls.SetChildIndex(BtnCancel, 0);
            Controls.SetChildIndex(LblDirPath, 0);
            Controls.SetChildIndex(TbDirPath, 0);
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// 选中的文件夹名
        /// </summary>
        public string ChoosedDirName => TbChoosedDirName.Text;

        /// <summary>
        /// 选中的文件夹路径
        /// </summary>
        public string ChoosedDirPath => TbDirPath.Text;

        /// <summary>
        /// 选中文件夹名的文本框
        /// </summary>
        protected GarviMexTextBox TbChoosedDirName;

        /// <summary>
        /// 选中文件夹标签
        /// </summary>
        protected GarviMexLabel LblChoosedDir;

        /// <summary>
        /// 取消按钮
        /// </summary>
        protected GarviMexIconButton BtnCancel;

        /// <summary>
        /// 确定按钮
        /// </summary>
        protected GarviMexIconButton BtnYes;

        /// <summary>
        /// 路径文本框
        /// </summary>
        protected GarviMexTextBox TbDirPath;

        /// <summary>
        /// 路径标签
        /// </summary>
        protected GarviMexLabel LblDirPath;

        /// <summary>
        /// 文件夹跳转页
        /// </summary>
        protected DirectoryTlv DirectoryPage;
    }
}
