namespace SOM_Analyzer
{
    partial class ClusterDetectionForm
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
            this.gbParams = new System.Windows.Forms.GroupBox();
            this.lbClusterCount = new System.Windows.Forms.Label();
            this.nudClusterCount = new System.Windows.Forms.NumericUpDown();
            this.lbPruneCount = new System.Windows.Forms.Label();
            this.nudPruneCount = new System.Windows.Forms.NumericUpDown();
            this.lbDistThreshold = new System.Windows.Forms.Label();
            this.nudDistThreshold = new System.Windows.Forms.NumericUpDown();
            this.lbDistAmount = new System.Windows.Forms.Label();
            this.nudDistAmount = new System.Windows.Forms.NumericUpDown();
            this.cbShowLabels = new System.Windows.Forms.CheckBox();
            this.btPreview = new System.Windows.Forms.Button();
            this.btLabels = new System.Windows.Forms.Button();
            this.picPreview = new System.Windows.Forms.PictureBox();
            this.btAccept = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.gbParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClusterCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPruneCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistThreshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistAmount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // gbParams
            // 
            this.gbParams.Controls.Add(this.lbClusterCount);
            this.gbParams.Controls.Add(this.nudClusterCount);
            this.gbParams.Controls.Add(this.lbPruneCount);
            this.gbParams.Controls.Add(this.nudPruneCount);
            this.gbParams.Controls.Add(this.lbDistThreshold);
            this.gbParams.Controls.Add(this.nudDistThreshold);
            this.gbParams.Controls.Add(this.lbDistAmount);
            this.gbParams.Controls.Add(this.nudDistAmount);
            this.gbParams.Controls.Add(this.cbShowLabels);
            this.gbParams.Location = new System.Drawing.Point(12, 12);
            this.gbParams.Name = "gbParams";
            this.gbParams.Size = new System.Drawing.Size(250, 180);
            this.gbParams.TabIndex = 0;
            this.gbParams.TabStop = false;
            this.gbParams.Text = "Cluster Detection Parameters";
            // 
            // lbClusterCount
            // 
            this.lbClusterCount.AutoSize = true;
            this.lbClusterCount.Location = new System.Drawing.Point(8, 25);
            this.lbClusterCount.Name = "lbClusterCount";
            this.lbClusterCount.Size = new System.Drawing.Size(160, 13);
            this.lbClusterCount.TabIndex = 0;
            this.lbClusterCount.Text = "Clusters (0 for automatic):";
            // 
            // nudClusterCount
            // 
            this.nudClusterCount.Location = new System.Drawing.Point(175, 23);
            this.nudClusterCount.Maximum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.nudClusterCount.Name = "nudClusterCount";
            this.nudClusterCount.Size = new System.Drawing.Size(65, 20);
            this.nudClusterCount.TabIndex = 1;
            // 
            // lbPruneCount
            // 
            this.lbPruneCount.AutoSize = true;
            this.lbPruneCount.Location = new System.Drawing.Point(8, 57);
            this.lbPruneCount.Name = "lbPruneCount";
            this.lbPruneCount.Size = new System.Drawing.Size(160, 13);
            this.lbPruneCount.TabIndex = 2;
            this.lbPruneCount.Text = "Prune clusters of neurons up to:";
            // 
            // nudPruneCount
            // 
            this.nudPruneCount.Location = new System.Drawing.Point(175, 55);
            this.nudPruneCount.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudPruneCount.Name = "nudPruneCount";
            this.nudPruneCount.Size = new System.Drawing.Size(65, 20);
            this.nudPruneCount.TabIndex = 3;
            // 
            // lbDistThreshold
            // 
            this.lbDistThreshold.AutoSize = true;
            this.lbDistThreshold.Location = new System.Drawing.Point(8, 89);
            this.lbDistThreshold.Name = "lbDistThreshold";
            this.lbDistThreshold.Size = new System.Drawing.Size(100, 13);
            this.lbDistThreshold.TabIndex = 4;
            this.lbDistThreshold.Text = "Distance threshold:";
            // 
            // nudDistThreshold
            // 
            this.nudDistThreshold.DecimalPlaces = 3;
            this.nudDistThreshold.Increment = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.nudDistThreshold.Location = new System.Drawing.Point(175, 87);
            this.nudDistThreshold.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDistThreshold.Name = "nudDistThreshold";
            this.nudDistThreshold.Size = new System.Drawing.Size(65, 20);
            this.nudDistThreshold.TabIndex = 5;
            // 
            // lbDistAmount
            // 
            this.lbDistAmount.AutoSize = true;
            this.lbDistAmount.Location = new System.Drawing.Point(8, 121);
            this.lbDistAmount.Name = "lbDistAmount";
            this.lbDistAmount.Size = new System.Drawing.Size(90, 13);
            this.lbDistAmount.TabIndex = 6;
            this.lbDistAmount.Text = "Distance amount:";
            // 
            // nudDistAmount
            // 
            this.nudDistAmount.DecimalPlaces = 2;
            this.nudDistAmount.Increment = new decimal(new int[] {
            5,
            0,
            0,
            131072});
            this.nudDistAmount.Location = new System.Drawing.Point(175, 119);
            this.nudDistAmount.Maximum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudDistAmount.Name = "nudDistAmount";
            this.nudDistAmount.Size = new System.Drawing.Size(65, 20);
            this.nudDistAmount.TabIndex = 7;
            // 
            // cbShowLabels
            // 
            this.cbShowLabels.AutoSize = true;
            this.cbShowLabels.Location = new System.Drawing.Point(11, 152);
            this.cbShowLabels.Name = "cbShowLabels";
            this.cbShowLabels.Size = new System.Drawing.Size(120, 17);
            this.cbShowLabels.TabIndex = 8;
            this.cbShowLabels.Text = "Show cluster labels";
            this.cbShowLabels.UseVisualStyleBackColor = true;
            this.cbShowLabels.CheckedChanged += new System.EventHandler(this.cbShowLabels_CheckedChanged);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(12, 200);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(120, 23);
            this.btPreview.TabIndex = 1;
            this.btPreview.Text = "Preview";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            // 
            // btLabels
            // 
            this.btLabels.Enabled = false;
            this.btLabels.Location = new System.Drawing.Point(142, 200);
            this.btLabels.Name = "btLabels";
            this.btLabels.Size = new System.Drawing.Size(120, 23);
            this.btLabels.TabIndex = 2;
            this.btLabels.Text = "Cluster Labels...";
            this.btLabels.UseVisualStyleBackColor = true;
            this.btLabels.Click += new System.EventHandler(this.btLabels_Click);
            // 
            // picPreview
            // 
            this.picPreview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picPreview.Location = new System.Drawing.Point(274, 17);
            this.picPreview.Name = "picPreview";
            this.picPreview.Size = new System.Drawing.Size(320, 240);
            this.picPreview.TabIndex = 3;
            this.picPreview.TabStop = false;
            // 
            // btAccept
            // 
            this.btAccept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btAccept.Location = new System.Drawing.Point(438, 269);
            this.btAccept.Name = "btAccept";
            this.btAccept.Size = new System.Drawing.Size(75, 23);
            this.btAccept.TabIndex = 4;
            this.btAccept.Text = "Accept";
            this.btAccept.UseVisualStyleBackColor = true;
            this.btAccept.Click += new System.EventHandler(this.btAccept_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(519, 269);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 5;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // ClusterDetectionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(606, 304);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btAccept);
            this.Controls.Add(this.picPreview);
            this.Controls.Add(this.btLabels);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.gbParams);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ClusterDetectionForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cluster Detection";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ClusterDetectionForm_FormClosed);
            this.gbParams.ResumeLayout(false);
            this.gbParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudClusterCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPruneCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistThreshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDistAmount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbParams;
        private System.Windows.Forms.Label lbClusterCount;
        private System.Windows.Forms.NumericUpDown nudClusterCount;
        private System.Windows.Forms.Label lbPruneCount;
        private System.Windows.Forms.NumericUpDown nudPruneCount;
        private System.Windows.Forms.Label lbDistThreshold;
        private System.Windows.Forms.NumericUpDown nudDistThreshold;
        private System.Windows.Forms.Label lbDistAmount;
        private System.Windows.Forms.NumericUpDown nudDistAmount;
        private System.Windows.Forms.CheckBox cbShowLabels;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btLabels;
        private System.Windows.Forms.PictureBox picPreview;
        private System.Windows.Forms.Button btAccept;
        private System.Windows.Forms.Button btCancel;
    }
}
