using System;
using System.Windows.Forms;

namespace SOM_Analyzer
{
    /// <summary>
    /// What EnterLabelForm labels: a neuron or a parameter level visualization.
    /// </summary>
    public enum LabelType
    {
        Neuron,
        ParameterLevelLabel
    }

    public partial class EnterLabelForm : Form
    {
        private LabelType _labelType;
        private int _index;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="labelType">
        /// Whether a neuron or a parameter level is labelled.
        /// </param>
        /// <param name="index">
        /// The neuron's index or the visualization's index, handed back to MainForm.
        /// </param>
        /// <param name="neuronCoordinates">
        /// The neuron's coordinates as text, "(x, y)"; not used for a parameter level.
        /// </param>
        /// <param name="currentText">
        /// The current label.
        /// </param>
        public EnterLabelForm(LabelType labelType, int index, string neuronCoordinates, string currentText)
        {
            _labelType = labelType;
            _index = index;
            // Controls exist only after this call, so the captions and text below must be set
            // afterwards.
            InitializeComponent();

            if (_labelType == LabelType.Neuron)
            {
                Text = "Neuron Label";
                lbPrompt.Text = "Label of neuron " + neuronCoordinates + ":";
            }
            else
            {
                Text = "Parameter Level Label";
                lbPrompt.Text = "Label of the parameter level:";
            }
            tbLabel.Text = currentText;
            // Typing then replaces the whole current label instead of appending to it.
            tbLabel.SelectAll();
        }

        /// <summary>
        /// Hands the label to the main form and closes.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOk_Click(object sender, EventArgs e)
        {
            // The form must be shown with a MainForm as Owner. The label goes back through the
            // callback that matches the label type, together with the index given to the
            // constructor.
            if (_labelType == LabelType.Neuron)
            {
                ((MainForm)Owner).EnterNeuronLabelFinished(_index, tbLabel.Text);
            }
            else
            {
                ((MainForm)Owner).EnterLabelFinished(_index, tbLabel.Text);
            }
            Close();
        }

        /// <summary>
        /// Closes without changing the label.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
