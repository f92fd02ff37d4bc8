using System;
using System.Collections;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    public partial class ClusterLabelsForm : Form
    {
        private bool _fromMainForm;
        private int _clusterCount;
        private ArrayList _labels;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="fromMainForm">
        /// True when MainForm opened the form (it is then called back), false when
        /// ClusterDetectionForm opened it for its preview.
        /// </param>
        /// <param name="clusterCount">
        /// The number of clusters including the uncharted area (cluster 0).
        /// </param>
        /// <param name="labels">
        /// The cluster labels to edit: entry i - 1 labels cluster i, as the Visualizer reads them.
        /// </param>
        public ClusterLabelsForm(bool fromMainForm, int clusterCount, ArrayList labels)
        {
            _fromMainForm = fromMainForm;
            _clusterCount = clusterCount;
            _labels = labels;
            InitializeComponent();

            // Cluster 0 is skipped, so row i - 1 shows cluster i: a count of 4 gives 3 rows over
            // labels[0..2]. A list with fewer entries throws.
            for (int i = 1; i < _clusterCount; i++)
            {
                dgvLabels.Rows.Add(i.ToString(), (string)_labels[i - 1]);
            }
        }

        /// <summary>
        /// Writes the labels back into the list and closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOk_Click(object sender, EventArgs e)
        {
            // Commits a cell still being edited, otherwise its typed text is not yet in Value.
            dgvLabels.EndEdit();
            for (int i = 1; i < _clusterCount; i++)
            {
                object value = dgvLabels.Rows[i - 1].Cells[1].Value;
                string label = (value == null) ? "" : value.ToString();
                // An emptied cell reads back as null and is stored as an empty label; the caller's
                // list changes in place.
                _labels[i - 1] = label;
            }

            // Owner must be the form type matching fromMainForm, or the cast throws.
            if (_fromMainForm)
            {
                ((MainForm)Owner).ClusterLabelsFinished();
            }
            else
            {
                ((ClusterDetectionForm)Owner).ClusterLabelsFinished();
            }
            Close();
        }

        /// <summary>
        /// Closes without changing the labels.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
