namespace SOM_Analyzer
{
    partial class OptionsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btCancel = new System.Windows.Forms.Button();
            this.btOk = new System.Windows.Forms.Button();
            this.gbOptions = new System.Windows.Forms.GroupBox();
            this.cbSkipIntro = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbManual = new System.Windows.Forms.RadioButton();
            this.rbSemiAuto = new System.Windows.Forms.RadioButton();
            this.rbFullAuto = new System.Windows.Forms.RadioButton();
            this.btSave = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbEffectScopeSOMConfig = new System.Windows.Forms.CheckBox();
            this.cbEffectScopeApp = new System.Windows.Forms.CheckBox();
            this.cbOptionsInEdit = new System.Windows.Forms.ComboBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.cbPerformClustDetectUponSomCreation = new System.Windows.Forms.CheckBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.cbShowPrmLevLabelAsTooltip = new System.Windows.Forms.CheckBox();
            this.cbShowNeuronDataAsTooltip = new System.Windows.Forms.CheckBox();
            this.cbCheckVisOnClick = new System.Windows.Forms.CheckBox();
            this.cbAdditionalInfoOnGfxArea = new System.Windows.Forms.CheckBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.rbMaximizeSize = new System.Windows.Forms.RadioButton();
            this.rbPresAspectRatio = new System.Windows.Forms.RadioButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.cbShowContextualNeuronDataAsTooltip = new System.Windows.Forms.CheckBox();
            this.cbShowNeuronXYAsTooltip = new System.Windows.Forms.CheckBox();
            this.gbOptions.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(297, 591);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 6;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(214, 591);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(77, 23);
            this.btOk.TabIndex = 5;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // gbOptions
            // 
            this.gbOptions.Controls.Add(this.cbSkipIntro);
            this.gbOptions.Controls.Add(this.groupBox1);
            this.gbOptions.Location = new System.Drawing.Point(11, 133);
            this.gbOptions.Name = "gbOptions";
            this.gbOptions.Size = new System.Drawing.Size(361, 137);
            this.gbOptions.TabIndex = 1;
            this.gbOptions.TabStop = false;
            this.gbOptions.Text = "SOM Creation Process";
            // 
            // cbSkipIntro
            // 
            this.cbSkipIntro.AutoSize = true;
            this.cbSkipIntro.Location = new System.Drawing.Point(14, 115);
            this.cbSkipIntro.Name = "cbSkipIntro";
            this.cbSkipIntro.Size = new System.Drawing.Size(176, 17);
            this.cbSkipIntro.TabIndex = 1;
            this.cbSkipIntro.Text = "Skip introduction page in wizard";
            this.cbSkipIntro.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbManual);
            this.groupBox1.Controls.Add(this.rbSemiAuto);
            this.groupBox1.Controls.Add(this.rbFullAuto);
            this.groupBox1.Location = new System.Drawing.Point(7, 19);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(347, 90);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Level of Abstraction";
            // 
            // rbManual
            // 
            this.rbManual.AutoSize = true;
            this.rbManual.Location = new System.Drawing.Point(7, 66);
            this.rbManual.Name = "rbManual";
            this.rbManual.Size = new System.Drawing.Size(241, 17);
            this.rbManual.TabIndex = 2;
            this.rbManual.TabStop = true;
            this.rbManual.Text = "Manual with wizard guidance when requested";
            this.rbManual.UseVisualStyleBackColor = true;
            this.rbManual.CheckedChanged += new System.EventHandler(this.rbManual_CheckedChanged);
            // 
            // rbSemiAuto
            // 
            this.rbSemiAuto.AutoSize = true;
            this.rbSemiAuto.Location = new System.Drawing.Point(7, 43);
            this.rbSemiAuto.Name = "rbSemiAuto";
            this.rbSemiAuto.Size = new System.Drawing.Size(215, 17);
            this.rbSemiAuto.TabIndex = 1;
            this.rbSemiAuto.TabStop = true;
            this.rbSemiAuto.Text = "Semi automatic with full wizard guidance";
            this.rbSemiAuto.UseVisualStyleBackColor = true;
            this.rbSemiAuto.CheckedChanged += new System.EventHandler(this.rbSemiAuto_CheckedChanged);
            // 
            // rbFullAuto
            // 
            this.rbFullAuto.AutoSize = true;
            this.rbFullAuto.Location = new System.Drawing.Point(7, 20);
            this.rbFullAuto.Name = "rbFullAuto";
            this.rbFullAuto.Size = new System.Drawing.Size(240, 17);
            this.rbFullAuto.TabIndex = 0;
            this.rbFullAuto.TabStop = true;
            this.rbFullAuto.Text = "Fully automatic with minimum wizard guidance";
            this.rbFullAuto.UseVisualStyleBackColor = true;
            this.rbFullAuto.CheckedChanged += new System.EventHandler(this.rbFullAuto_CheckedChanged);
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSave.Location = new System.Drawing.Point(12, 591);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(132, 23);
            this.btSave.TabIndex = 4;
            this.btSave.Text = "Save Options and Close";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.cbEffectScopeSOMConfig);
            this.groupBox2.Controls.Add(this.cbEffectScopeApp);
            this.groupBox2.Location = new System.Drawing.Point(7, 44);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(347, 63);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Scope of Effect When Applied";
            // 
            // cbEffectScopeSOMConfig
            // 
            this.cbEffectScopeSOMConfig.AutoSize = true;
            this.cbEffectScopeSOMConfig.Location = new System.Drawing.Point(8, 40);
            this.cbEffectScopeSOMConfig.Name = "cbEffectScopeSOMConfig";
            this.cbEffectScopeSOMConfig.Size = new System.Drawing.Size(147, 17);
            this.cbEffectScopeSOMConfig.TabIndex = 1;
            this.cbEffectScopeSOMConfig.Text = "Active SOM configuration";
            this.cbEffectScopeSOMConfig.UseVisualStyleBackColor = true;
            // 
            // cbEffectScopeApp
            // 
            this.cbEffectScopeApp.AutoSize = true;
            this.cbEffectScopeApp.Checked = true;
            this.cbEffectScopeApp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbEffectScopeApp.Location = new System.Drawing.Point(8, 19);
            this.cbEffectScopeApp.Name = "cbEffectScopeApp";
            this.cbEffectScopeApp.Size = new System.Drawing.Size(142, 17);
            this.cbEffectScopeApp.TabIndex = 0;
            this.cbEffectScopeApp.Text = "Application configuration";
            this.cbEffectScopeApp.UseVisualStyleBackColor = true;
            this.cbEffectScopeApp.CheckedChanged += new System.EventHandler(this.cbEffectScopeApp_CheckedChanged);
            // 
            // cbOptionsInEdit
            // 
            this.cbOptionsInEdit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOptionsInEdit.FormattingEnabled = true;
            this.cbOptionsInEdit.Items.AddRange(new object[] {
            "Application configuration",
            "Active SOM configuration"});
            this.cbOptionsInEdit.Location = new System.Drawing.Point(137, 17);
            this.cbOptionsInEdit.Name = "cbOptionsInEdit";
            this.cbOptionsInEdit.Size = new System.Drawing.Size(150, 21);
            this.cbOptionsInEdit.TabIndex = 0;
            this.cbOptionsInEdit.SelectedIndexChanged += new System.EventHandler(this.cbOptionsInEdit_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Lavender;
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.cbOptionsInEdit);
            this.groupBox3.Controls.Add(this.groupBox2);
            this.groupBox3.Location = new System.Drawing.Point(11, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(361, 115);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Options in Edit";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Get current options from";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.cbPerformClustDetectUponSomCreation);
            this.groupBox4.Location = new System.Drawing.Point(11, 538);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(361, 44);
            this.groupBox4.TabIndex = 3;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Analysis";
            // 
            // cbPerformClustDetectUponSomCreation
            // 
            this.cbPerformClustDetectUponSomCreation.AutoSize = true;
            this.cbPerformClustDetectUponSomCreation.Location = new System.Drawing.Point(13, 20);
            this.cbPerformClustDetectUponSomCreation.Name = "cbPerformClustDetectUponSomCreation";
            this.cbPerformClustDetectUponSomCreation.Size = new System.Drawing.Size(278, 17);
            this.cbPerformClustDetectUponSomCreation.TabIndex = 0;
            this.cbPerformClustDetectUponSomCreation.Text = "Perform cluster detection analysis upon SOM creation";
            this.cbPerformClustDetectUponSomCreation.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.groupBox7);
            this.groupBox5.Controls.Add(this.cbCheckVisOnClick);
            this.groupBox5.Controls.Add(this.cbAdditionalInfoOnGfxArea);
            this.groupBox5.Controls.Add(this.groupBox6);
            this.groupBox5.Location = new System.Drawing.Point(11, 276);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(361, 256);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Visualizations";
            // 
            // cbShowPrmLevLabelAsTooltip
            // 
            this.cbShowPrmLevLabelAsTooltip.AutoSize = true;
            this.cbShowPrmLevLabelAsTooltip.Location = new System.Drawing.Point(7, 19);
            this.cbShowPrmLevLabelAsTooltip.Name = "cbShowPrmLevLabelAsTooltip";
            this.cbShowPrmLevLabelAsTooltip.Size = new System.Drawing.Size(289, 17);
            this.cbShowPrmLevLabelAsTooltip.TabIndex = 4;
            this.cbShowPrmLevLabelAsTooltip.Text = "Show visualization name as tool tip on visualization area";
            this.cbShowPrmLevLabelAsTooltip.UseVisualStyleBackColor = true;
            // 
            // cbShowNeuronDataAsTooltip
            // 
            this.cbShowNeuronDataAsTooltip.AutoSize = true;
            this.cbShowNeuronDataAsTooltip.Location = new System.Drawing.Point(7, 88);
            this.cbShowNeuronDataAsTooltip.Name = "cbShowNeuronDataAsTooltip";
            this.cbShowNeuronDataAsTooltip.Size = new System.Drawing.Size(317, 17);
            this.cbShowNeuronDataAsTooltip.TabIndex = 3;
            this.cbShowNeuronDataAsTooltip.Text = "Show neuron reference vector as tool tip on visualization area";
            this.cbShowNeuronDataAsTooltip.UseVisualStyleBackColor = true;
            // 
            // cbCheckVisOnClick
            // 
            this.cbCheckVisOnClick.AutoSize = true;
            this.cbCheckVisOnClick.Location = new System.Drawing.Point(14, 92);
            this.cbCheckVisOnClick.Name = "cbCheckVisOnClick";
            this.cbCheckVisOnClick.Size = new System.Drawing.Size(187, 17);
            this.cbCheckVisOnClick.TabIndex = 1;
            this.cbCheckVisOnClick.Text = "Check visualization on single click";
            this.cbCheckVisOnClick.UseVisualStyleBackColor = true;
            // 
            // cbAdditionalInfoOnGfxArea
            // 
            this.cbAdditionalInfoOnGfxArea.AutoSize = true;
            this.cbAdditionalInfoOnGfxArea.Location = new System.Drawing.Point(14, 115);
            this.cbAdditionalInfoOnGfxArea.Name = "cbAdditionalInfoOnGfxArea";
            this.cbAdditionalInfoOnGfxArea.Size = new System.Drawing.Size(241, 17);
            this.cbAdditionalInfoOnGfxArea.TabIndex = 2;
            this.cbAdditionalInfoOnGfxArea.Text = "Show visualization name on visualization area";
            this.cbAdditionalInfoOnGfxArea.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.rbMaximizeSize);
            this.groupBox6.Controls.Add(this.rbPresAspectRatio);
            this.groupBox6.Location = new System.Drawing.Point(7, 19);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(347, 66);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Scaling When Visualization Window Is Resized";
            // 
            // rbMaximizeSize
            // 
            this.rbMaximizeSize.AutoSize = true;
            this.rbMaximizeSize.Location = new System.Drawing.Point(7, 42);
            this.rbMaximizeSize.Name = "rbMaximizeSize";
            this.rbMaximizeSize.Size = new System.Drawing.Size(167, 17);
            this.rbMaximizeSize.TabIndex = 1;
            this.rbMaximizeSize.TabStop = true;
            this.rbMaximizeSize.Text = "Maximize SOM size to window";
            this.rbMaximizeSize.UseVisualStyleBackColor = true;
            // 
            // rbPresAspectRatio
            // 
            this.rbPresAspectRatio.AutoSize = true;
            this.rbPresAspectRatio.Location = new System.Drawing.Point(7, 19);
            this.rbPresAspectRatio.Name = "rbPresAspectRatio";
            this.rbPresAspectRatio.Size = new System.Drawing.Size(152, 17);
            this.rbPresAspectRatio.TabIndex = 0;
            this.rbPresAspectRatio.TabStop = true;
            this.rbPresAspectRatio.Text = "Preserve SOM aspect ratio";
            this.rbPresAspectRatio.UseVisualStyleBackColor = true;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.cbShowContextualNeuronDataAsTooltip);
            this.groupBox7.Controls.Add(this.cbShowNeuronXYAsTooltip);
            this.groupBox7.Controls.Add(this.cbShowPrmLevLabelAsTooltip);
            this.groupBox7.Controls.Add(this.cbShowNeuronDataAsTooltip);
            this.groupBox7.Location = new System.Drawing.Point(7, 138);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(347, 109);
            this.groupBox7.TabIndex = 5;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Tool Tips";
            // 
            // cbShowContextualNeuronDataAsTooltip
            // 
            this.cbShowContextualNeuronDataAsTooltip.AutoSize = true;
            this.cbShowContextualNeuronDataAsTooltip.Location = new System.Drawing.Point(7, 65);
            this.cbShowContextualNeuronDataAsTooltip.Name = "cbShowContextualNeuronDataAsTooltip";
            this.cbShowContextualNeuronDataAsTooltip.Size = new System.Drawing.Size(312, 17);
            this.cbShowContextualNeuronDataAsTooltip.TabIndex = 6;
            this.cbShowContextualNeuronDataAsTooltip.Text = "Show contextual neuron data as tool tip on visualization area";
            this.cbShowContextualNeuronDataAsTooltip.UseVisualStyleBackColor = true;
            // 
            // cbShowNeuronXYAsTooltip
            // 
            this.cbShowNeuronXYAsTooltip.AutoSize = true;
            this.cbShowNeuronXYAsTooltip.Location = new System.Drawing.Point(7, 42);
            this.cbShowNeuronXYAsTooltip.Name = "cbShowNeuronXYAsTooltip";
            this.cbShowNeuronXYAsTooltip.Size = new System.Drawing.Size(294, 17);
            this.cbShowNeuronXYAsTooltip.TabIndex = 5;
            this.cbShowNeuronXYAsTooltip.Text = "Show neuron coordinates as tool tip on visualization area";
            this.cbShowNeuronXYAsTooltip.UseVisualStyleBackColor = true;
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 626);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.btSave);
            this.Controls.Add(this.gbOptions);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Text = "SOM Analyzer Options";
            this.gbOptions.ResumeLayout(false);
            this.gbOptions.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.GroupBox gbOptions;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbManual;
        private System.Windows.Forms.RadioButton rbSemiAuto;
        private System.Windows.Forms.RadioButton rbFullAuto;
        private System.Windows.Forms.CheckBox cbSkipIntro;
        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox cbEffectScopeSOMConfig;
        private System.Windows.Forms.CheckBox cbEffectScopeApp;
        private System.Windows.Forms.ComboBox cbOptionsInEdit;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox cbPerformClustDetectUponSomCreation;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox cbShowNeuronDataAsTooltip;
        private System.Windows.Forms.CheckBox cbCheckVisOnClick;
        private System.Windows.Forms.CheckBox cbAdditionalInfoOnGfxArea;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.RadioButton rbMaximizeSize;
        private System.Windows.Forms.RadioButton rbPresAspectRatio;
        private System.Windows.Forms.CheckBox cbShowPrmLevLabelAsTooltip;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.CheckBox cbShowContextualNeuronDataAsTooltip;
        private System.Windows.Forms.CheckBox cbShowNeuronXYAsTooltip;
    }
}
