using System;
using System.Windows.Forms;
using Data_Mediator;

namespace SOM_Analyzer
{
    public partial class OptionsForm : Form
    {
        //The app and SOM creation parameters to edit.
        private AppParameters _appParams;
        /// <summary>
        /// Null when no SOM configuration is active. Every use checks for null or relies on the SOM
        /// entry being absent from cbOptionsInEdit.
        /// </summary>
        private SOMParameters _somParams;

        //The level of abstraction given by user.
        private AbstractionLevel abstLevel;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="appParams">
        /// A reference to the application parameters.
        /// </param>
        public OptionsForm(ref AppParameters appParams, ref SOMParameters somParams)
        {
            _appParams = appParams;
            _somParams = somParams;
            InitializeComponent();
            
            //Update UI with current options.
            cbOptionsInEdit.SelectedIndex = 0;
            if (_somParams == null)
            {
                //No SOM configuration so let's remove that scope of effect option
                //and make sure to edit the application configuration.
                cbOptionsInEdit.Items.RemoveAt(1);
                // With no SOM configuration, only the application scope can receive the options.
                cbEffectScopeSOMConfig.Enabled = false;
            }
            else
            {
                cbOptionsInEdit.SelectedIndex = 1;
            }
            // Loads the controls from whichever configuration the final index selects.
            UpdateUI();
        }

        /// <summary>
        /// Updates UI with current options.
        /// </summary>
        private void UpdateUI()
        {
            //Check if we should show application optiones or SOM configurations depending
            //on what the main form's state and the selected index in the options in edit dropdown.
            if (_somParams != null && cbOptionsInEdit.SelectedIndex == 1)
            {
                // Both branches load the same controls from different objects, so a new option
                // must be added to both, and to both blocks in PopulateParamsFromUI.
                abstLevel = _somParams.appParams.somCreationAbstractionLevel;
                cbSkipIntro.Checked = _somParams.appParams.somCreationSkipIntroInWizard;
                if (_somParams.appParams.keepAspRatio)
                {
                    rbPresAspectRatio.Checked = true;
                }
                else
                {
                    rbMaximizeSize.Checked = true;
                }
                cbCheckVisOnClick.Checked = _somParams.appParams.checkVisualizationOnClick;
                cbAdditionalInfoOnGfxArea.Checked = _somParams.appParams.enableInfoOnGfxArea;
                cbShowPrmLevLabelAsTooltip.Checked = _somParams.appParams.showPrmLevLabelAsTooltip;
                cbShowNeuronXYAsTooltip.Checked = _somParams.appParams.showNeuronXYAsTooltip;
                cbShowContextualNeuronDataAsTooltip.Checked = _somParams.appParams.showNeuronContextDataAsTooltip;
                cbShowNeuronDataAsTooltip.Checked = _somParams.appParams.showNeuronDataAsTooltip;
                cbPerformClustDetectUponSomCreation.Checked = _somParams.appParams.performClusterDetectionUponSomCreation;

                //By default, we changes a SOM configuration that is in use.
                cbEffectScopeApp.Checked = false;
                cbEffectScopeSOMConfig.Checked = true;
            }
            else
            {
                abstLevel = _appParams.somCreationAbstractionLevel;
                cbSkipIntro.Checked = _appParams.somCreationSkipIntroInWizard;
                if (_appParams.keepAspRatio)
                {
                    rbPresAspectRatio.Checked = true;
                }
                else
                {
                    rbMaximizeSize.Checked = true;
                }
                cbCheckVisOnClick.Checked = _appParams.checkVisualizationOnClick;
                cbAdditionalInfoOnGfxArea.Checked = _appParams.enableInfoOnGfxArea;
                cbShowPrmLevLabelAsTooltip.Checked = _appParams.showPrmLevLabelAsTooltip;
                cbShowNeuronXYAsTooltip.Checked = _appParams.showNeuronXYAsTooltip;
                cbShowContextualNeuronDataAsTooltip.Checked = _appParams.showNeuronContextDataAsTooltip;
                cbShowNeuronDataAsTooltip.Checked = _appParams.showNeuronDataAsTooltip;
                cbPerformClustDetectUponSomCreation.Checked = _appParams.performClusterDetectionUponSomCreation;
            }

            //Select the corresponding level of abstraction.
            switch (abstLevel)
            {
                // Checking a button that was not already checked raises its CheckedChanged
                // handler, which also enables or disables cbSkipIntro for that level.
                case AbstractionLevel.FullyAutomatic:
                    rbFullAuto.Checked = true;
                    break;
                case AbstractionLevel.SemiAutomatic:
                    rbSemiAuto.Checked = true;
                    break;
                case AbstractionLevel.Manual:
                    rbManual.Checked = true;
                    break;
                default:
                    // An unknown value leaves the radio buttons as they were and keeps abstLevel
                    // unchanged, so it is written back as is unless the user picks a level.
                    MessageBox.Show("Unknown abstraction level value [" +
                        abstLevel + "] found in configuration.",
                        "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
            }
        }

        /// <summary>
        /// Cancels options dialog.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Sets full abstraction level.
        /// </summary>
        private void rbFullAuto_CheckedChanged(object sender, EventArgs e)
        {
            abstLevel = AbstractionLevel.FullyAutomatic;
            cbSkipIntro.Enabled = true;
        }

        /// <summary>
        /// Sets semi abstraction level.
        /// </summary>
        private void rbSemiAuto_CheckedChanged(object sender, EventArgs e)
        {
            abstLevel = AbstractionLevel.SemiAutomatic;
            cbSkipIntro.Enabled = true;
        }

        /// <summary>
        /// Sets manual abstraction level.
        /// </summary>
        private void rbManual_CheckedChanged(object sender, EventArgs e)
        {
            abstLevel = AbstractionLevel.Manual;
            // Skip intro is editable only for the two automatic levels, but its checked state is
            // still stored for Manual.
            cbSkipIntro.Enabled = false;
        }

        /// <summary>
        /// Populates app parameters with UI values.
        /// </summary>
        private void PopulateParamsFromUI()
        {
            // Both scopes may be checked, and each then receives the same values, taken from the
            // configuration currently shown.
            if (cbEffectScopeApp.Checked)
            {
                _appParams.somCreationAbstractionLevel = abstLevel;
                _appParams.somCreationSkipIntroInWizard = cbSkipIntro.Checked;
                _appParams.keepAspRatio = rbPresAspectRatio.Checked;
                _appParams.checkVisualizationOnClick = cbCheckVisOnClick.Checked;
                _appParams.enableInfoOnGfxArea = cbAdditionalInfoOnGfxArea.Checked;
                _appParams.showPrmLevLabelAsTooltip = cbShowPrmLevLabelAsTooltip.Checked;
                _appParams.showNeuronXYAsTooltip = cbShowNeuronXYAsTooltip.Checked;
                _appParams.showNeuronContextDataAsTooltip = cbShowContextualNeuronDataAsTooltip.Checked;
                _appParams.showNeuronDataAsTooltip = cbShowNeuronDataAsTooltip.Checked;
                _appParams.performClusterDetectionUponSomCreation = cbPerformClustDetectUponSomCreation.Checked;
            }
            //Set options for active SOM configuration.
            if (cbEffectScopeSOMConfig.Checked && _somParams != null)
            {
                _somParams.appParams.somCreationAbstractionLevel = abstLevel;
                _somParams.appParams.somCreationSkipIntroInWizard = cbSkipIntro.Checked;
                _somParams.appParams.keepAspRatio = rbPresAspectRatio.Checked;
                _somParams.appParams.checkVisualizationOnClick = cbCheckVisOnClick.Checked;
                _somParams.appParams.enableInfoOnGfxArea = cbAdditionalInfoOnGfxArea.Checked;
                _somParams.appParams.showPrmLevLabelAsTooltip = cbShowPrmLevLabelAsTooltip.Checked;
                _somParams.appParams.showNeuronXYAsTooltip = cbShowNeuronXYAsTooltip.Checked;
                _somParams.appParams.showNeuronContextDataAsTooltip = cbShowContextualNeuronDataAsTooltip.Checked;
                _somParams.appParams.showNeuronDataAsTooltip = cbShowNeuronDataAsTooltip.Checked;
                _somParams.appParams.performClusterDetectionUponSomCreation = cbPerformClustDetectUponSomCreation.Checked;
            }
        }

        /// <summary>
        /// Applies options to active SOM configuration and/or application configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOk_Click(object sender, EventArgs e)
        {
            // Without a scope nothing would be written, so the dialog stays open.
            if (!cbEffectScopeApp.Checked && !cbEffectScopeSOMConfig.Checked)
            {
                //At least one parameter must be selected to apply the options.
                MessageBox.Show("SOM Analyzer options must have their scope of effect selected before they can be applied.",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Values are written into the scoped objects before the owner is notified. The cast to
            // MainForm throws if the owner is any other form.
            PopulateParamsFromUI();

            //Close the form and apply options to settings application configuration object.
            ((MainForm)Owner).OptionsFinished(true);

            Close();
        }

        /// <summary>
        /// Applies and saves options to application configuration and closes the options form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btSave_Click(object sender, EventArgs e)
        {
            // btSave is enabled only while cbEffectScopeApp is checked, so the application
            // configuration is always among the targets here and no scope check is needed.
            PopulateParamsFromUI();
            AppParameters.SaveAppConfig(ref _appParams);

            //Close the form and apply options to settings application configuration object.
            ((MainForm)Owner).OptionsFinished(true);

            Close();
            MessageBox.Show("SOM Analyzer options have been applied and saved!",
                "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Enables or disables &quot;Save Options and Close&quot; button according to scope of effect as to
        /// which parameters these options should be applied to.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbEffectScopeApp_CheckedChanged(object sender, EventArgs e)
        {
            btSave.Enabled = cbEffectScopeApp.Checked;
        }

        /// <summary>
        /// Selects the corresponding scope of effect according to what the user selects in
        /// the options in edit drop down box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbOptionsInEdit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // UpdateUI runs first so the controls show the newly selected configuration. The scope
            // check boxes then follow the selection, replacing whatever UpdateUI left in them.
            UpdateUI();
            if (cbOptionsInEdit.SelectedIndex == 0)
            {
                cbEffectScopeApp.Checked = true;
                cbEffectScopeSOMConfig.Checked = false;
            }
            else
            {
                cbEffectScopeApp.Checked = false;
                cbEffectScopeSOMConfig.Checked = true;
            }
        }
    }
}
