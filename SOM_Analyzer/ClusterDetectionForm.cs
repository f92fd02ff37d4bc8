using System;
using System.Drawing;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Visualizer;

namespace SOM_Analyzer
{
    public partial class ClusterDetectionForm : Form
    {
        //The SOM configuration and the visualizer whose cluster detection is edited.
        private SOMParameters _somParams;
        private Visualizer _vis;

        //True once a preview has been detected, and once the detection has been accepted.
        private bool previewed;
        private bool accepted;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="somParams">
        /// A reference to the current SOM parameters.
        /// </param>
        /// <param name="vis">
        /// A reference to the visualizer of the current SOM.
        /// </param>
        public ClusterDetectionForm(ref SOMParameters somParams, ref Visualizer vis)
        {
            _somParams = somParams;
            _vis = vis;
            InitializeComponent();

            //Show the accepted cluster detection parameters.
            UIParams ui = _somParams.uiParams;
            // NumericUpDown throws when Value is set outside its Minimum..Maximum, so the designer
            // ranges must cover every stored value.
            nudClusterCount.Value = ui.clusterDetCount;
            nudPruneCount.Value = ui.clusterPruneCount;
            nudDistThreshold.Value = (decimal)ui.clusterDistThreshold;
            nudDistAmount.Value = (decimal)ui.clusterDistAmount;
            cbShowLabels.Checked = ui.clusterDetShowLabels;
        }

        /// <summary>
        /// Copies the UI values into the visualizer's temporary fields and detects the clusters.
        /// </summary>
        private void DetectClusters()
        {
            // The temp fields hold the previewed values until Accept; if the form closes without
            // Accept, FormClosed restores them from uiParams.
            _vis.tempClusterDetCount = (int)nudClusterCount.Value;
            _vis.tempClusterPruneCount = (int)nudPruneCount.Value;
            _vis.tempClusterDistThreshold = (double)nudDistThreshold.Value;
            _vis.tempClusterDistAmount = (double)nudDistAmount.Value;
            _vis.DetectClusters(_vis.tempClusterDetCount, _vis.tempClusterPruneCount,
                _vis.tempClusterDistThreshold, _vis.tempClusterDistAmount);
        }

        /// <summary>
        /// Draws the detected (not yet accepted) clusters into the preview picture box.
        /// </summary>
        private void DrawPreview()
        {
            // The label callback and the checkbox can ask for a redraw before any clusters have
            // been detected.
            if (!previewed)
            {
                return;
            }
            Bitmap bmp = new Bitmap(picPreview.Width, picPreview.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(_somParams.uiParams.visColors.background.GetCol);
                _vis.ClusterDetectionPreview(g, bmp.Width, bmp.Height, cbShowLabels.Checked);
            }
            // Swap before disposing, so the picture box never holds a disposed image.
            Image old = picPreview.Image;
            picPreview.Image = bmp;
            if (old != null)
            {
                old.Dispose();
            }
        }

        /// <summary>
        /// Called back by ClusterLabelsForm when the preview's labels have changed.
        /// </summary>
        public void ClusterLabelsFinished()
        {
            DrawPreview();
        }

        /// <summary>
        /// Detects the clusters with the current values and shows them.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_Click(object sender, EventArgs e)
        {
            DetectClusters();
            // Set before DrawPreview, which draws nothing until this is true. Labels are enabled
            // here, after clusters have been detected.
            previewed = true;
            btLabels.Enabled = true;
            DrawPreview();
        }

        /// <summary>
        /// Edits the labels of the previewed clusters.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btLabels_Click(object sender, EventArgs e)
        {
            // The labels form edits tempClusterLabels in place and, given false, calls back this
            // form on Ok.
            ClusterLabelsForm clusterLabels = new ClusterLabelsForm(false, _vis.TempClusterCount, _vis.tempClusterLabels);
            clusterLabels.ShowDialog(this);
            // A form shown with ShowDialog is not disposed when it closes.
            clusterLabels.Dispose();
        }

        /// <summary>
        /// Accepts the cluster detection with the current values and tells the main form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btAccept_Click(object sender, EventArgs e)
        {
            // Detects again, so values changed since the last preview, or set with no preview at
            // all, are the ones accepted.
            DetectClusters();
            _somParams.uiParams.clusterDetShowLabels = cbShowLabels.Checked;
            _vis.AcceptClusterDetection();
            // Must be set before Close, or FormClosed would roll the temp values back.
            accepted = true;
            ((MainForm)Owner).ClusterDetectionFinished();
            Close();
        }

        /// <summary>
        /// Closes without accepting.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbShowLabels_CheckedChanged(object sender, EventArgs e)
        {
            DrawPreview();
        }

        /// <summary>
        /// Unless accepted, puts the visualizer's temporary values back to the accepted ones.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ClusterDetectionForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (!accepted)
            {
                UIParams ui = _somParams.uiParams;
                _vis.tempClusterDetCount = ui.clusterDetCount;
                _vis.tempClusterPruneCount = ui.clusterPruneCount;
                _vis.tempClusterDistThreshold = ui.clusterDistThreshold;
                _vis.tempClusterDistAmount = ui.clusterDistAmount;
                // A copy, so later edits to the temp labels leave the accepted list unchanged.
                _vis.tempClusterLabels = (System.Collections.ArrayList)ui.clusterLabels.Clone();
            }
            // The preview bitmap is created by this form, so it is released here too.
            if (picPreview.Image != null)
            {
                picPreview.Image.Dispose();
                picPreview.Image = null;
            }
        }
    }
}
