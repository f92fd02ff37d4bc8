/*
 * Drives a tab-page wizard that turns a few coarse choices into concrete SOM init, training,
 * iteration and acceptance settings, written into the shared SOMParameters object. The choices are
 * classification accuracy, generalization power, creation speed and a preprocessing checkbox. The
 * constructor trims the seven designer pages to the subset that fits the abstraction level and
 * intro setting, then places the wizard on the page for the current map phase through ShowWizard.
 * Next and Back are the only way to move between pages, and UpdateWizardButtons recomputes their
 * state after each move. The actual work is handed to an owned SOMCreationForm, and
 * BackFromCreationForm and BackFromIterations are the public entry points for returning here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using SOM_Interface_Managed;
using Data_Mediator;

namespace SOM_Analyzer
{
	/// <summary>
	/// Summary description for SOMCreationWizardForm.
	/// </summary>
	public class SOMCreationWizardForm : System.Windows.Forms.Form
	{
		
		// VARIABLES ///////////////////////////////////////////////////////////

		private SOMParameters _somParams;
		/// <summary>
		/// Map phase given at construction; a negative value makes the wizard start on its first
		/// remaining page instead of a phase page.
		/// </summary>
		private int _mapPhase;
		/// <summary>
		/// Gate read by tabWizard_Deselecting. While it is false, every tab switch is cancelled, so
		/// each programmatic SelectedTab change sets it true just before and false just after.
		/// </summary>
		private bool allowTabPageChange;

		/// <summary>
		/// Contains references to the forms involved. 
		/// </summary>
		private SOMCreationForm somCreationForm;

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Holds seven pages in designer order: IntroFull, IntroSemi, WhatData, WhatPurpose,
		/// HowToCreate, ReadyToStart, Finished. The constructor removes pages by index, so that
		/// order must not change.
		/// </summary>
		private System.Windows.Forms.TabControl tabWizard;
		private System.Windows.Forms.TabPage tabPageIntroFull;
		private System.Windows.Forms.TabPage tabPageIntroSemi;
		private System.Windows.Forms.Button btNext;
		/// <summary>
		/// Its Enabled state doubles as the running flag that OnClosing checks. Its Visible state
		/// tells OnClosing whether a close came from outside the Cancel button.
		/// </summary>
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.TabPage tabPageWhatPurpose;
		private System.Windows.Forms.TabPage tabPageHowToCreate;
		private System.Windows.Forms.TabPage tabPageFinished;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btBack;
		private System.Windows.Forms.TabPage tabPageWhatData;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button btSelectData;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.GroupBox gbGeneralization;
		private System.Windows.Forms.GroupBox gbClassification;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.RadioButton rbGeneralizationNotPreferred;
		private System.Windows.Forms.RadioButton rbGeneralizationPreferred;
		private System.Windows.Forms.RadioButton rbClassificationDetailed;
		private System.Windows.Forms.RadioButton rbClassificationModerate;
		private System.Windows.Forms.RadioButton rbClassificationRough;
		private System.Windows.Forms.GroupBox gbCreationSpeed;
		private System.Windows.Forms.RadioButton rbCreationSlow;
		private System.Windows.Forms.RadioButton rbCreationMedium;
		private System.Windows.Forms.RadioButton rbCreationFast;
		private System.Windows.Forms.CheckBox cbSkipPrepNoneIter;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TabPage tabPageReadyToStart;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Button btStartCreatingSOM;
		/// <summary>
		/// Shown only while creation runs; btNext_Click skips rewriting parameters while it is
		/// visible.
		/// </summary>
		private System.Windows.Forms.ProgressBar pbRunning;
		private System.Windows.Forms.Label lbRunning;
		

		// FORM CODE ///////////////////////////////////////////////////////////
		#region Form code

		public SOMCreationWizardForm(ref SOMParameters somParams, ref SOMInterface somIf, int mapPhase)
		{
			_somParams = somParams;
			_mapPhase = mapPhase;
			InitializeComponent();

			// Create and show the SOM Creation Process form here... 
			somCreationForm = new SOMCreationForm(ref somParams, ref somIf, mapPhase);
			// Owning the creation form ties it to this window, so it is minimized and closed
			// together with the wizard and stays above it.
			somCreationForm.Owner = this;

			// Set values for Wizard selections from parameters:
			int wizOffset = ((_somParams.appParams.somCreationSkipIntroInWizard || 
				_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual) 
				? 0 : 1);
			// Setting Checked raises the matching CheckedChanged handler, which writes the same
			// value back into wizardParams and refreshes the buttons.
			switch (_somParams.wizardParams.classificationAccuracy)
			{
				case Wizard_ClassificationAccuracy.Moderate:
					this.rbClassificationModerate.Checked = true;
					break;
				case Wizard_ClassificationAccuracy.Detailed:
					this.rbClassificationDetailed.Checked = true;
					break;
				case Wizard_ClassificationAccuracy.Rough:
					this.rbClassificationRough.Checked = true;
					break;
			}
			switch (_somParams.wizardParams.generalizationPower)
			{
				case Wizard_GeneralizationPower.GeneralizationNotPreferred:
					this.rbGeneralizationNotPreferred.Checked = true;
					break;
				case Wizard_GeneralizationPower.GeneralizationPreferred:
					this.rbGeneralizationPreferred.Checked = true;
					break;
			}
			switch (_somParams.wizardParams.creationSpeed)
			{
				case Wizard_CreationSpeed.Slow:
					this.rbCreationSlow.Checked = true;
					break;
				case Wizard_CreationSpeed.Medium:
					this.rbCreationMedium.Checked = true;
					break;
				case Wizard_CreationSpeed.Fast:
					this.rbCreationFast.Checked = true;
					break;
			}
			// Setting the checkbox raises its handler, which copies the value back to
			// mutatePrepMethodOnly.
			this.cbSkipPrepNoneIter.Checked = _somParams.iterParams.mutatePrepMethodOnly;

			// Remove wizard pages if the process for the given 
			// ... abstraction level has started already
			if (!_somParams.appParams.somCreationSkipIntroInWizard)
			{
				// With the intro shown, Fully Automatic drops the semi intro, Semi Automatic drops
				// the full intro, and Manual drops both. With the intro skipped, both intros go.
				switch (_somParams.appParams.somCreationAbstractionLevel)
				{
					case AbstractionLevel.FullyAutomatic:
						this.tabWizard.TabPages.RemoveAt(1);
						break;
					case AbstractionLevel.SemiAutomatic:
						this.tabWizard.TabPages.RemoveAt(0);
						break;
					case AbstractionLevel.Manual:
						this.tabWizard.TabPages.RemoveAt(0);
						this.tabWizard.TabPages.RemoveAt(0);
						break;
				}
			}
			else
			{
				this.tabWizard.TabPages.RemoveAt(0);
				this.tabWizard.TabPages.RemoveAt(0);
			}
			// wizOffset is 1 only when an intro page survived the removal above, so it is then the
			// index of the data page. For Fully Automatic with intro, [IntroFull, WhatData,
			// WhatPurpose, HowToCreate, ReadyToStart, Finished] loses index 2 twice, leaving
			// IntroFull, WhatData, ReadyToStart, Finished. Manual starts from [WhatData,
			// WhatPurpose, HowToCreate, ReadyToStart, Finished] and ends with only WhatPurpose and
			// HowToCreate. Semi Automatic keeps all its remaining pages.
			switch (_somParams.appParams.somCreationAbstractionLevel)
			{
				case AbstractionLevel.FullyAutomatic:
					this.tabWizard.TabPages.RemoveAt(wizOffset+1);
					this.tabWizard.TabPages.RemoveAt(wizOffset+1);
					break;
				case AbstractionLevel.Manual:
					this.tabWizard.TabPages.RemoveAt(wizOffset);
					this.tabWizard.TabPages.RemoveAt(wizOffset+2);
					this.tabWizard.TabPages.RemoveAt(wizOffset+2);
					break;
			}
			if (_mapPhase < 0)
			{
				this.tabWizard.SelectedTab = this.tabWizard.TabPages[0];
			}

			// Hide original window in certain circumstances
			if (_somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
			{
				// In Manual mode the constructor leaves the form hidden; ShowWizard is what
				// displays it.
				ShowWizard(mapPhase);
			}
		}


		/// <summary>
		/// Shows Wizard form with the right tab page selected for the
		/// ... given abstraction level and current map save phase.
		/// </summary>
		public void ShowWizard(int mapPhase)
		{
			// Unlike the constructor, a negative phase also forces the offset to 0 here, so the
			// phase is clamped to 0 and page 0, the intro if present, is selected.
			int wizOffset = ((_somParams.appParams.somCreationSkipIntroInWizard || 
				_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual || 
				mapPhase < 0) ? 0 : 1);
			if (mapPhase < 0)
			{
				mapPhase = 0;
			}
			// Cancel may have been hidden by btCancel_Click during an earlier showing, so it is
			// restored.
			btCancel.Visible = true;
			// Allow the Next button so that right away data source selection can be managed
			if (wizOffset > 0 && tabWizard.SelectedIndex == 0)
			{
				btNext.Enabled = true;
			}
			allowTabPageChange = true;
			// Example: Semi Automatic with intro and phase 2 selects page 3, HowToCreate. Fully
			// Automatic with a phase above 2 selects page wizOffset+1, which is ReadyToStart
			// whether or not the intro is present.
			switch (_somParams.appParams.somCreationAbstractionLevel)
			{
				case AbstractionLevel.FullyAutomatic:
					if (mapPhase <= 2)
					{
						this.tabWizard.SelectedTab = this.tabWizard.TabPages[wizOffset];
					}
					else  // If saving 2D map is completed...
					{
						this.tabWizard.SelectedTab = this.tabWizard.TabPages[wizOffset+1];
					}
					break;
				case AbstractionLevel.SemiAutomatic:
					this.tabWizard.SelectedTab = this.tabWizard.TabPages[wizOffset+mapPhase];
					break;
				case AbstractionLevel.Manual:
					this.tabWizard.SelectedTab = this.tabWizard.TabPages[wizOffset+mapPhase];
					break;
			}
			// Closing the gate again stops users from clicking tabs. The button update that
			// follows receives a real phase, so no index conversion happens.
			allowTabPageChange = false;
			// Update buttons
			UpdateWizardButtons(mapPhase, true);
			// Show
			Show();
		}


		/// <summary>
		/// When trueMapPhase is false, the first argument is a tab index and is turned into a phase
		/// by subtracting the intro offset; for example, Semi Automatic with intro on tab 3 gives
		/// phase 2. On the last page outside Manual, Next becomes Close. On the first page with an
		/// intro, Next is always allowed. Otherwise Next is enabled only when the choices that
		/// phase needs are set.
		/// </summary>
		private void UpdateWizardButtons(int mapPhase, bool trueMapPhase)
		{
			int wizOffset = ((_somParams.appParams.somCreationSkipIntroInWizard || 
				_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual || 
				mapPhase < 0) ? 0 : 1);
			bool nextActive = false;
			if (!trueMapPhase)
			{
				mapPhase = mapPhase - wizOffset;
			}

			if (tabWizard.SelectedIndex == 0)
			{
				btBack.Enabled = false;
			}
			else
			{
				btBack.Enabled = true;
			}

			if (tabWizard.SelectedIndex == tabWizard.TabPages.Count-1 && _somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
			{
				btNext.Text = "Close";
				btNext.Enabled = true;
				return;
			}
			btNext.Text = ">>>  Next  >>>";

			// Next button must be always enabled on data selection step
			if (wizOffset > 0 && tabWizard.SelectedIndex == 0)
			{
				btNext.Enabled = true;
				return;
			}

			// Next button active status
			if (mapPhase > 0 && _somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.FullyAutomatic)
			{
				// In Fully Automatic, any phase above 0 becomes 3, which no case below accepts, so
				// Next is disabled on those pages.
				mapPhase = 3;
			}
			switch (_somParams.appParams.somCreationAbstractionLevel)
			{
				case AbstractionLevel.FullyAutomatic:
					if (mapPhase == 0 || mapPhase == 1 || mapPhase == 2)  // If 0 through 2 
					{
						// AcceptanceLevel is compared by order, so any level above None counts.
						if (_somParams.uiParams.accLevel > AcceptanceLevel.None)
						{
							nextActive = true;
						}
					}
					break;
				case AbstractionLevel.SemiAutomatic:
					// Phase 0 is the data page, 1 the purpose page and 2 the creation page. Any
					// other phase, such as ReadyToStart at phase 3, leaves Next disabled, so
					// creation must be started with its own button.
					if (mapPhase == 0 && _somParams.uiParams.accLevel > AcceptanceLevel.None)  // If 0 and some iteration is allowed...
					{
						nextActive = true;
					}
					else if (mapPhase == 1 && _somParams.wizardParams.classificationAccuracy != Wizard_ClassificationAccuracy.None && _somParams.wizardParams.generalizationPower != Wizard_GeneralizationPower.None)  // If 1 and some classification accuracy and generalization power...
					{
						nextActive = true;
					}
					else if (mapPhase == 2 && _somParams.wizardParams.creationSpeed != Wizard_CreationSpeed.None)  // If 2 and some creation speed selected...
					{
						nextActive = true;
					}
					break;
				case AbstractionLevel.Manual:
					// Manual has only the purpose and creation pages, here numbered phase 0 and 1,
					// and Next acts as an Ok that returns to the creation form.
					btBack.Visible = false;
					btNext.Text = "Ok";
					if (mapPhase == 0 && _somParams.wizardParams.classificationAccuracy != Wizard_ClassificationAccuracy.None && _somParams.wizardParams.generalizationPower != Wizard_GeneralizationPower.None)  // If 0 and some classification accuracy and generalization power...
					{
						nextActive = true;
					}
					else if (mapPhase == 1 && _somParams.wizardParams.creationSpeed != Wizard_CreationSpeed.None)  // If 1 and some creation speed selected...
					{
						nextActive = true;
					}
					break;
			}
			btNext.Enabled = nextActive;
		}


		/// <summary>
		/// Hiding the button first matters: the Close inside CloseAll re-enters OnClosing, which
		/// calls back into this handler only while the button is visible.
		/// </summary>
		private void btCancel_Click(object sender, System.EventArgs e)
		{
			// Hide all wizard and somCreation windows and cancel out of SOM creation
			btCancel.Visible = false;
			CloseAll();
		}


		/// <summary>
		/// Every programmatic page change raises allowTabPageChange around its assignment. Any
		/// other switch, such as a click on a tab header, is cancelled with a warning that depends
		/// on the mode.
		/// </summary>
		private void tabWizard_Deselecting(object sender, System.Windows.Forms.TabControlCancelEventArgs e)
		{
			// Prevent switching tab pages without the Next and Back buttons, unless allowTabPageChange is enabled
			if (!allowTabPageChange)
			{
				if (_somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
				{
					MessageBox.Show("Navigating on tab pages is possible only with the Next and Back buttons.", "Attention!",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				else
				{
					MessageBox.Show("Tabs are bound to context and accessible only via SOM Creation Process window's Detect buttons.", "Attention!",
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}
				e.Cancel = true;
			}
		}


		/// <summary>
		/// Applies the current page's choices to the parameters, then either returns to the
		/// creation form in Manual or advances one page. The phase is the tab index minus the intro
		/// offset. In Fully Automatic with acceptance above None, both parameter blocks run on any
		/// page, because that mode has no purpose or creation page.
		/// </summary>
		private void btNext_Click(object sender, System.EventArgs e)
		{
			// If on Close page, simply close wizard...
			if (tabWizard.SelectedIndex == tabWizard.TabPages.Count-1 && _somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
			{
				Close();
				return;
			}

			// Perform stuff depending on the current tabWizard.SelectedIndex.
			int mapPhase = tabWizard.SelectedIndex - 
				((_somParams.appParams.somCreationSkipIntroInWizard || 
				_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual) ? 0 : 1);

			// ... unless the creation process is already running
			if (!pbRunning.Visible)
			{
				// If on Introduction page, set defaults for the selections:
				if (mapPhase == 0 && _somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.FullyAutomatic)
				{
					// In Fully Automatic, phase 0 is the data page; fixed defaults replace the
					// purpose and creation choices that this mode never shows.
					_somParams.wizardParams.classificationAccuracy = Wizard_ClassificationAccuracy.Moderate;
					_somParams.wizardParams.generalizationPower = Wizard_GeneralizationPower.GeneralizationPreferred;
					_somParams.wizardParams.creationSpeed = Wizard_CreationSpeed.Medium;
					cbSkipPrepNoneIter.Checked = true;
				}

				// If on Select Data page, skip it
				if (_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual)
				{
					// Manual's tabs start at the purpose page, so incrementing aligns them with
					// the Semi Automatic numbering: tab 0 becomes phase 1 and tab 1 becomes phase
					// 2.
					mapPhase++;
				}

				// If on What is Purpose page (or Fully Automatic)...
				if (mapPhase == 1 || (_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.FullyAutomatic && _somParams.uiParams.accLevel > AcceptanceLevel.None))
				{
					// Set SOM parameters according to the Wizard selections
					_somParams.initParams.topology = Topology.Hexagonal;
					_somParams.initParams.neighFunc = NeighborhoodFunc.Gaussian;
					_somParams.initParams.initMethod = InitMethod.Linear;
					_somParams.initParams.randomSeed = 0;
					// Selections - Preset map size and Iteration map XY ranges
					switch (_somParams.wizardParams.classificationAccuracy)
					{
						// In every preset X is larger than Y, both for the start size and for the
						// mutation size, so the randomization below always gets a positive range.
						case Wizard_ClassificationAccuracy.Rough:
							_somParams.initParams.xDimStart = 6;
							_somParams.initParams.yDimStart = 3;
							_somParams.iterParams.mutateMapX = 18;
							_somParams.iterParams.mutateMapY = 9;
							break;
						case Wizard_ClassificationAccuracy.Moderate:
							_somParams.initParams.xDimStart = 6;
							_somParams.initParams.yDimStart = 3;
							_somParams.iterParams.mutateMapX = 40;
							_somParams.iterParams.mutateMapY = 24;
							break;
						case Wizard_ClassificationAccuracy.Detailed:
							_somParams.initParams.xDimStart = 6;
							_somParams.initParams.yDimStart = 4;
							_somParams.iterParams.mutateMapX = 60;
							_somParams.iterParams.mutateMapY = 30;
							break;
					}
					// Randomize map start and end dimenstions to assure no Preset size is tried in mutation
					RandomizeMapStartAndEndDimensions();
					// Selections - Train parameters
					_somParams.trainParams.trainLengthIsInEpochs = true;
					// Training phases are rebuilt from scratch, so a repeated Next replaces them
					// rather than appending.
					_somParams.trainSetAl.Clear();
					switch (_somParams.wizardParams.generalizationPower)
					{
						case Wizard_GeneralizationPower.GeneralizationPreferred:
							// Two training phases. xDimStart is 6 in every preset, so the first
							// radius runs from 5 down to 3. The second runs from 3 to 1 at a lower
							// learning rate, with PopulateTrainParams(0) called between the two
							// inserts.
							_somParams.trainParams.neighStart = _somParams.initParams.xDimStart - 1;
							_somParams.trainParams.neighStop = 3;
							_somParams.trainParams.learnRate = 0.05;
							_somParams.trainParams.learnFunc = LearningFunc.Linear;
							_somParams.trainParams.trainLength = 2;
							_somParams.InsertIntoTrainSet(0);
							_somParams.PopulateTrainParams(0);
							_somParams.trainParams.neighStart = 3;
							_somParams.trainParams.neighStop = 1;
							_somParams.trainParams.learnRate = 0.02;
							_somParams.trainParams.learnFunc = LearningFunc.Linear;
							_somParams.trainParams.trainLength = 2;
							_somParams.InsertIntoTrainSet(1);
							break;
						case Wizard_GeneralizationPower.GeneralizationNotPreferred:
							// A single, longer phase whose radius shrinks from 5 to 1 at a higher
							// learning rate.
							_somParams.trainParams.neighStart = _somParams.initParams.xDimStart - 1;
							_somParams.trainParams.neighStop = 1;
							_somParams.trainParams.learnRate = 0.1;
							_somParams.trainParams.learnFunc = LearningFunc.Linear;
							_somParams.trainParams.trainLength = 3;
							_somParams.InsertIntoTrainSet(0);
							break;
					}
					// Preset acceptance at least to InitAndTrain level (this is where all maps can be saved!)
					if (_somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual &&
						_somParams.uiParams.accLevel < AcceptanceLevel.InitAndTrain)
					{
						_somParams.uiParams.accLevel = AcceptanceLevel.InitAndTrain;
					}
				}

				// If on How to Create page (or Fully Automatic)...
				if (mapPhase == 2 || (_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.FullyAutomatic && _somParams.uiParams.accLevel > AcceptanceLevel.None))
				{
					// The checkbox selects Variance preprocessing as the start method and is also
					// copied to mutatePrepMethodOnly.
					_somParams.initParams.prepMethod = (cbSkipPrepNoneIter.Checked == true ?
						PrepMethod.Variance : PrepMethod.None);
					_somParams.iterParams.mutateRandSeed =
						_somParams.iterParams.mutateNeighFunc =
						_somParams.iterParams.mutatePrepMethod =
						_somParams.iterParams.mutateMapSize = true;
					_somParams.iterParams.mutatePrepMethodOnly = cbSkipPrepNoneIter.Checked;
					_somParams.acceptParams.selectBest = true;
					// Selections - Number of iterations
					switch (_somParams.wizardParams.creationSpeed)
					{
						// Iteration counts grow as the speed gets slower and are 1.5 times larger
						// when the checkbox is cleared; for example, Medium gives 100 when checked
						// and 150 when unchecked.
						case Wizard_CreationSpeed.Fast:
							_somParams.iterParams.nofIterations =
								(cbSkipPrepNoneIter.Checked == true ? 50 : 75);
							break;
						case Wizard_CreationSpeed.Medium:
							_somParams.iterParams.nofIterations =
								(cbSkipPrepNoneIter.Checked == true ? 100 : 150);
							break;
						case Wizard_CreationSpeed.Slow:
							_somParams.iterParams.nofIterations =
								(cbSkipPrepNoneIter.Checked == true ? 200 : 300);
							break;
					}
					// Preset acceptance at least to Acceptance level (this is where all maps are accepted without saving!)
					if (_somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual &&
						_somParams.uiParams.accLevel < AcceptanceLevel.Acceptance)
					{
						_somParams.uiParams.accLevel = AcceptanceLevel.Acceptance;
					}
				}
			}

			// Change tab page if from the last wizard step ...
			if (_somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual)
			{
				// Manual returns to the creation form instead of advancing, calling
				// ReturnFromWizard before showing that form.
				this.Hide();
				somCreationForm.ReturnFromWizard();
				somCreationForm.Show();
			}
			else
			{
				// OR ...
				allowTabPageChange = true;
				// The next page is always index+1, and the buttons receive phase+1 as a real
				// phase.
				tabWizard.SelectedTab = tabWizard.TabPages[tabWizard.SelectedIndex+1];
				UpdateWizardButtons(mapPhase+1, true);
				allowTabPageChange = false;
				// Show SOM Creation window if just transitioned to the very last step
				if (tabWizard.SelectedIndex == tabWizard.TabPages.Count-1 && _somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
				{
					// Arriving on the Finished page notifies the creation form.
					somCreationForm.WizardFinished();
				}
			}
		}
		

		private void btBack_Click(object sender, System.EventArgs e)
		{
			// Change tab page if available...
			allowTabPageChange = true;
			// UpdateWizardButtons disables Back on the first page, which keeps index-1 from going
			// negative.
			tabWizard.SelectedTab = tabWizard.TabPages[tabWizard.SelectedIndex-1];
			// The new index is passed with false, so UpdateWizardButtons converts it to a phase.
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
			allowTabPageChange = false;
		}


		/// <summary>
		/// While creation runs, closing is refused. A close from the title bar is routed through
		/// btCancel_Click. A close started by CloseAll finds Cancel already hidden and passes
		/// through.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Prevent closing if iterations are ongoing...
			if (btCancel.Enabled == false)
			{
				e.Cancel = true;
				return;
			}
			// From close button in upper right corner...
			if (btCancel.Visible == true)
			{
				// ... which in Manual only hides the wizard shown by a Detect button, as Cancel does
				e.Cancel = Visible && _somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual;
				// In Manual a visible wizard is only hidden, so the close is cancelled and
				// btCancel_Click shows the creation form again. In the other modes the close goes
				// on after CloseAll.
				btCancel_Click(null, null);
				base.OnClosing(e);
			}
		}


		private void btSelectData_Click(object sender, System.EventArgs e)
		{
			// Hides the wizard while the creation form handles data selection.
			this.Hide();
			somCreationForm.WizardSelectData();
		}


		/// <summary>
		/// Displays wizard when returning from SOMCreationForm.
		/// </summary>
		/// <param name="advance"></param>
		public void BackFromCreationForm(bool advance)
		{
			Show();
			if (advance)
			{
				// With advance true, the wizard moves past the current page as if Next had been
				// clicked.
				btNext_Click(null, null);
			}
		}


		/// <summary>
		/// Displays wizard when iterations have finished.
		/// </summary>
		/// <param name="advance"></param>
		public void BackFromIterations(bool advance)
		{
			// Undoes everything btStartCreatingSOM_Click changed. Because pbRunning is hidden
			// again, the btNext_Click below runs its parameter blocks for the page's phase.
			btCancel.Enabled = true;
			btSelectData.Enabled = true;
			btStartCreatingSOM.Enabled = true;
			lbRunning.Visible = pbRunning.Visible = false;
			gbClassification.Enabled = gbGeneralization.Enabled = gbCreationSpeed.Enabled = true;
			if (advance && _somParams.iterParams.somSourceIndex >= 0)
			{
				allowTabPageChange = true;
				// Outside Manual, Count-2 is ReadyToStart, so the following btNext_Click moves to
				// Finished and calls WizardFinished. A negative somSourceIndex leaves the wizard
				// where it is.
				tabWizard.SelectedTab = tabWizard.TabPages[tabWizard.TabPages.Count-2];
				allowTabPageChange = false;
				btNext_Click(null, null);
			}
		}


		#endregion

		/// <summary>
		/// Each radio handler stores its choice and refreshes Next, because the purpose page
		/// enables Next only once both accuracy and generalization are set.
		/// </summary>
		private void rbClassificationRough_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.wizardParams.classificationAccuracy = Wizard_ClassificationAccuracy.Rough;
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbClassificationModerate_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.wizardParams.classificationAccuracy = Wizard_ClassificationAccuracy.Moderate;
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbClassificationDetailed_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.wizardParams.classificationAccuracy = Wizard_ClassificationAccuracy.Detailed;
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbGeneralizationPreferred_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.wizardParams.generalizationPower = Wizard_GeneralizationPower.GeneralizationPreferred;
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbGeneralizationNotPreferred_CheckedChanged(object sender, System.EventArgs e)
		{
			_somParams.wizardParams.generalizationPower = Wizard_GeneralizationPower.GeneralizationNotPreferred;
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbCreationFast_CheckedChanged(object sender, System.EventArgs e)
		{
			// The checkbox is reset only when the speed actually changes, so a repeated event
			// keeps a checkbox choice the user made by hand. Fast and Medium check it; Slow clears
			// it.
			if (_somParams.wizardParams.creationSpeed != Wizard_CreationSpeed.Fast)
			{
				_somParams.wizardParams.creationSpeed = Wizard_CreationSpeed.Fast;
				cbSkipPrepNoneIter.Checked = true;
			}
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbCreationMedium_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_somParams.wizardParams.creationSpeed != Wizard_CreationSpeed.Medium)
			{
				_somParams.wizardParams.creationSpeed = Wizard_CreationSpeed.Medium;
				cbSkipPrepNoneIter.Checked = true;
			}
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}

		private void rbCreationSlow_CheckedChanged(object sender, System.EventArgs e)
		{
			if (_somParams.wizardParams.creationSpeed != Wizard_CreationSpeed.Slow)
			{
				_somParams.wizardParams.creationSpeed = Wizard_CreationSpeed.Slow;
				cbSkipPrepNoneIter.Checked = false;
			}
			UpdateWizardButtons(tabWizard.SelectedIndex, false);
		}


		private void cbSkipPrepNoneIter_CheckedChanged(object sender, System.EventArgs e)
		{
			// Stored at once, so the value holds even if Next is never clicked on this page.
			_somParams.iterParams.mutatePrepMethodOnly = cbSkipPrepNoneIter.Checked;
		}


		private void btStartCreatingSOM_Click(object sender, System.EventArgs e)
		{
			// Disabling Cancel makes OnClosing refuse to close. Showing pbRunning makes
			// btNext_Click leave the parameters alone. BackFromIterations reverses both changes.
			btCancel.Enabled = false;
			btSelectData.Enabled = false;
			btStartCreatingSOM.Enabled = false;
			lbRunning.Visible = pbRunning.Visible = true;
			gbClassification.Enabled = gbGeneralization.Enabled = gbCreationSpeed.Enabled = false;
			somCreationForm.ReturnFromWizard();
			somCreationForm.StartCreatingSOM();
		}


		/// <summary>
		/// Shifts the Y values up by a time-based offset that is always smaller than the X minus Y
		/// gap. As a result, each Y stays below its X.
		/// </summary>
		private void RandomizeMapStartAndEndDimensions()
		{
			int range;
			int randomItem;

			// Map dims randomization
			range = _somParams.initParams.xDimStart - _somParams.initParams.yDimStart;
			// For Moderate the range is 6-3=3, so yDimStart becomes 3, 4 or 5.
			randomItem = DateTime.Now.Millisecond % range;
			_somParams.initParams.yDimStart += randomItem;

			// Mutate Map size randomization
			range = _somParams.iterParams.mutateMapX - _somParams.iterParams.mutateMapY;
			// Dividing the milliseconds by 10 gives 0 to 99. For Moderate, 40-24=16 gives an
			// offset of 0 to 15, so mutateMapY lands between 24 and 39.
			randomItem = (DateTime.Now.Millisecond/10) % range;
			_somParams.iterParams.mutateMapY += randomItem;
		}


		/// <summary>
		/// Closes SOMCreationWizardForm together with the SOMCreationForm window.
		/// </summary>
		public void CloseAll()
		{
			// Owner must be the MainForm, or the cast fails. With acceptance still at None, the
			// SOM configuration is closed; otherwise only the menus and toolbar are refreshed.
			// Manual only hides the wizard and shows the creation form again.
			if (_somParams.appParams.somCreationAbstractionLevel != AbstractionLevel.Manual)
			{
				if (_somParams.uiParams.accLevel == AcceptanceLevel.None)
				{
					((MainForm)Owner).CloseSOMConfig();
				}
				// Update Menu and Toolbar appearance and guard in case IterateStop is hit while in the wizard
				else
				{
					((MainForm)Owner).UpdateMenuAndToolBar();
				}
				Close();
			}
			else
			{
				this.Hide();
				somCreationForm.Show();
			}
		}


		public bool IsVisible()
		{
			// True while either the wizard or its creation form is on screen, so callers can treat
			// the pair as one window.
			return (this.Visible || somCreationForm.Visible);
		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the designer-created components only on an explicit dispose.
			if (disposing && components != null)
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SOMCreationWizardForm));
			this.tabWizard = new System.Windows.Forms.TabControl();
			this.tabPageIntroFull = new System.Windows.Forms.TabPage();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.tabPageIntroSemi = new System.Windows.Forms.TabPage();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPageWhatData = new System.Windows.Forms.TabPage();
			this.btSelectData = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.tabPageWhatPurpose = new System.Windows.Forms.TabPage();
			this.gbClassification = new System.Windows.Forms.GroupBox();
			this.rbClassificationDetailed = new System.Windows.Forms.RadioButton();
			this.rbClassificationModerate = new System.Windows.Forms.RadioButton();
			this.rbClassificationRough = new System.Windows.Forms.RadioButton();
			this.gbGeneralization = new System.Windows.Forms.GroupBox();
			this.rbGeneralizationNotPreferred = new System.Windows.Forms.RadioButton();
			this.rbGeneralizationPreferred = new System.Windows.Forms.RadioButton();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPageHowToCreate = new System.Windows.Forms.TabPage();
			this.gbCreationSpeed = new System.Windows.Forms.GroupBox();
			this.label13 = new System.Windows.Forms.Label();
			this.cbSkipPrepNoneIter = new System.Windows.Forms.CheckBox();
			this.rbCreationSlow = new System.Windows.Forms.RadioButton();
			this.rbCreationMedium = new System.Windows.Forms.RadioButton();
			this.rbCreationFast = new System.Windows.Forms.RadioButton();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.tabPageReadyToStart = new System.Windows.Forms.TabPage();
			this.btStartCreatingSOM = new System.Windows.Forms.Button();
			this.label14 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.tabPageFinished = new System.Windows.Forms.TabPage();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.btNext = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.btBack = new System.Windows.Forms.Button();
			this.pbRunning = new System.Windows.Forms.ProgressBar();
			this.lbRunning = new System.Windows.Forms.Label();
			this.tabWizard.SuspendLayout();
			this.tabPageIntroFull.SuspendLayout();
			this.tabPageIntroSemi.SuspendLayout();
			this.tabPageWhatData.SuspendLayout();
			this.tabPageWhatPurpose.SuspendLayout();
			this.gbClassification.SuspendLayout();
			this.gbGeneralization.SuspendLayout();
			this.tabPageHowToCreate.SuspendLayout();
			this.gbCreationSpeed.SuspendLayout();
			this.tabPageReadyToStart.SuspendLayout();
			this.tabPageFinished.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabWizard
			// 
			this.tabWizard.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tabWizard.Controls.Add(this.tabPageIntroFull);
			this.tabWizard.Controls.Add(this.tabPageIntroSemi);
			this.tabWizard.Controls.Add(this.tabPageWhatData);
			this.tabWizard.Controls.Add(this.tabPageWhatPurpose);
			this.tabWizard.Controls.Add(this.tabPageHowToCreate);
			this.tabWizard.Controls.Add(this.tabPageReadyToStart);
			this.tabWizard.Controls.Add(this.tabPageFinished);
			this.tabWizard.Location = new System.Drawing.Point(12, 12);
			this.tabWizard.Name = "tabWizard";
			this.tabWizard.SelectedIndex = 0;
			this.tabWizard.Size = new System.Drawing.Size(634, 384);
			this.tabWizard.TabIndex = 0;
			this.tabWizard.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabWizard_Deselecting);
			// 
			// tabPageIntroFull
			// 
			this.tabPageIntroFull.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageIntroFull.BackgroundImage")));
			this.tabPageIntroFull.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageIntroFull.Controls.Add(this.label2);
			this.tabPageIntroFull.Controls.Add(this.label1);
			this.tabPageIntroFull.Location = new System.Drawing.Point(4, 22);
			this.tabPageIntroFull.Name = "tabPageIntroFull";
			this.tabPageIntroFull.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIntroFull.Size = new System.Drawing.Size(626, 358);
			this.tabPageIntroFull.TabIndex = 0;
			this.tabPageIntroFull.Text = "Introduction";
			this.tabPageIntroFull.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(10, 51);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(590, 277);
			this.label2.TabIndex = 1;
			this.label2.Text = resources.GetString("label2.Text");
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(6, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(491, 24);
			this.label1.TabIndex = 0;
			this.label1.Text = "Welcome to the SOM Creation Wizard!    [Fully Automatic]";
			// 
			// tabPageIntroSemi
			// 
			this.tabPageIntroSemi.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageIntroSemi.BackgroundImage")));
			this.tabPageIntroSemi.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageIntroSemi.Controls.Add(this.label3);
			this.tabPageIntroSemi.Controls.Add(this.label4);
			this.tabPageIntroSemi.Location = new System.Drawing.Point(4, 22);
			this.tabPageIntroSemi.Name = "tabPageIntroSemi";
			this.tabPageIntroSemi.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageIntroSemi.Size = new System.Drawing.Size(626, 358);
			this.tabPageIntroSemi.TabIndex = 1;
			this.tabPageIntroSemi.Text = "Introduction";
			this.tabPageIntroSemi.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(10, 51);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(590, 277);
			this.label3.TabIndex = 3;
			this.label3.Text = resources.GetString("label3.Text");
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(6, 12);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(499, 24);
			this.label4.TabIndex = 2;
			this.label4.Text = "Welcome to the SOM Creation Wizard!    [Semi Automatic ]";
			// 
			// tabPageWhatData
			// 
			this.tabPageWhatData.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageWhatData.BackgroundImage")));
			this.tabPageWhatData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageWhatData.Controls.Add(this.btSelectData);
			this.tabPageWhatData.Controls.Add(this.label5);
			this.tabPageWhatData.Controls.Add(this.label6);
			this.tabPageWhatData.Location = new System.Drawing.Point(4, 22);
			this.tabPageWhatData.Name = "tabPageWhatData";
			this.tabPageWhatData.Size = new System.Drawing.Size(626, 358);
			this.tabPageWhatData.TabIndex = 6;
			this.tabPageWhatData.Text = "What Data Will Be Used?";
			this.tabPageWhatData.UseVisualStyleBackColor = true;
			// 
			// btSelectData
			// 
			this.btSelectData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(222)))), ((int)(((byte)(255)))));
			this.btSelectData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btSelectData.Location = new System.Drawing.Point(489, 323);
			this.btSelectData.Name = "btSelectData";
			this.btSelectData.Size = new System.Drawing.Size(131, 23);
			this.btSelectData.TabIndex = 4;
			this.btSelectData.Text = "Select Data";
			this.btSelectData.UseVisualStyleBackColor = false;
			this.btSelectData.Click += new System.EventHandler(this.btSelectData_Click);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Location = new System.Drawing.Point(10, 51);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(610, 295);
			this.label5.TabIndex = 3;
			this.label5.Text = resources.GetString("label5.Text");
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.Location = new System.Drawing.Point(6, 12);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(237, 24);
			this.label6.TabIndex = 2;
			this.label6.Text = "What is the data of interest?";
			// 
			// tabPageWhatPurpose
			// 
			this.tabPageWhatPurpose.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageWhatPurpose.BackgroundImage")));
			this.tabPageWhatPurpose.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageWhatPurpose.Controls.Add(this.gbClassification);
			this.tabPageWhatPurpose.Controls.Add(this.gbGeneralization);
			this.tabPageWhatPurpose.Controls.Add(this.label7);
			this.tabPageWhatPurpose.Controls.Add(this.label8);
			this.tabPageWhatPurpose.Location = new System.Drawing.Point(4, 22);
			this.tabPageWhatPurpose.Name = "tabPageWhatPurpose";
			this.tabPageWhatPurpose.Size = new System.Drawing.Size(626, 358);
			this.tabPageWhatPurpose.TabIndex = 3;
			this.tabPageWhatPurpose.Text = "What Is the Purpose of SOM?";
			this.tabPageWhatPurpose.UseVisualStyleBackColor = true;
			// 
			// gbClassification
			// 
			this.gbClassification.Controls.Add(this.rbClassificationDetailed);
			this.gbClassification.Controls.Add(this.rbClassificationModerate);
			this.gbClassification.Controls.Add(this.rbClassificationRough);
			this.gbClassification.Location = new System.Drawing.Point(10, 122);
			this.gbClassification.Name = "gbClassification";
			this.gbClassification.Size = new System.Drawing.Size(606, 89);
			this.gbClassification.TabIndex = 0;
			this.gbClassification.TabStop = false;
			this.gbClassification.Text = "Classification Accuracy  -  How accurate classification do you need?";
			// 
			// rbClassificationDetailed
			// 
			this.rbClassificationDetailed.AutoSize = true;
			this.rbClassificationDetailed.Location = new System.Drawing.Point(7, 66);
			this.rbClassificationDetailed.Name = "rbClassificationDetailed";
			this.rbClassificationDetailed.Size = new System.Drawing.Size(273, 17);
			this.rbClassificationDetailed.TabIndex = 2;
			this.rbClassificationDetailed.TabStop = true;
			this.rbClassificationDetailed.Text = "I am interested in all the details  (most CPU intensive)";
			this.rbClassificationDetailed.UseVisualStyleBackColor = true;
			this.rbClassificationDetailed.CheckedChanged += new System.EventHandler(this.rbClassificationDetailed_CheckedChanged);
			// 
			// rbClassificationModerate
			// 
			this.rbClassificationModerate.AutoSize = true;
			this.rbClassificationModerate.Location = new System.Drawing.Point(7, 43);
			this.rbClassificationModerate.Name = "rbClassificationModerate";
			this.rbClassificationModerate.Size = new System.Drawing.Size(428, 17);
			this.rbClassificationModerate.TabIndex = 1;
			this.rbClassificationModerate.TabStop = true;
			this.rbClassificationModerate.Text = "I need moderately accurate classification with some level of details on transition states";
			this.rbClassificationModerate.UseVisualStyleBackColor = true;
			this.rbClassificationModerate.CheckedChanged += new System.EventHandler(this.rbClassificationModerate_CheckedChanged);
			// 
			// rbClassificationRough
			// 
			this.rbClassificationRough.AutoSize = true;
			this.rbClassificationRough.Location = new System.Drawing.Point(7, 20);
			this.rbClassificationRough.Name = "rbClassificationRough";
			this.rbClassificationRough.Size = new System.Drawing.Size(439, 17);
			this.rbClassificationRough.TabIndex = 0;
			this.rbClassificationRough.TabStop = true;
			this.rbClassificationRough.Text = "I only need rough classification and details are of no interest to me  (least CPU intensive)";
			this.rbClassificationRough.UseVisualStyleBackColor = true;
			this.rbClassificationRough.CheckedChanged += new System.EventHandler(this.rbClassificationRough_CheckedChanged);
			// 
			// gbGeneralization
			// 
			this.gbGeneralization.Controls.Add(this.rbGeneralizationNotPreferred);
			this.gbGeneralization.Controls.Add(this.rbGeneralizationPreferred);
			this.gbGeneralization.Location = new System.Drawing.Point(10, 217);
			this.gbGeneralization.Name = "gbGeneralization";
			this.gbGeneralization.Size = new System.Drawing.Size(606, 65);
			this.gbGeneralization.TabIndex = 1;
			this.gbGeneralization.TabStop = false;
			this.gbGeneralization.Text = "Generalization Power  -  How well do you need the SOM generalize vs. learn the training data?";
			// 
			// rbGeneralizationNotPreferred
			// 
			this.rbGeneralizationNotPreferred.AutoSize = true;
			this.rbGeneralizationNotPreferred.Location = new System.Drawing.Point(7, 42);
			this.rbGeneralizationNotPreferred.Name = "rbGeneralizationNotPreferred";
			this.rbGeneralizationNotPreferred.Size = new System.Drawing.Size(521, 17);
			this.rbGeneralizationNotPreferred.TabIndex = 1;
			this.rbGeneralizationNotPreferred.TabStop = true;
			this.rbGeneralizationNotPreferred.Text = "I prefer a SOM that accurately learns the given training data set at the expense of its generalization power";
			this.rbGeneralizationNotPreferred.UseVisualStyleBackColor = true;
			this.rbGeneralizationNotPreferred.CheckedChanged += new System.EventHandler(this.rbGeneralizationNotPreferred_CheckedChanged);
			// 
			// rbGeneralizationPreferred
			// 
			this.rbGeneralizationPreferred.AutoSize = true;
			this.rbGeneralizationPreferred.Location = new System.Drawing.Point(7, 19);
			this.rbGeneralizationPreferred.Name = "rbGeneralizationPreferred";
			this.rbGeneralizationPreferred.Size = new System.Drawing.Size(381, 17);
			this.rbGeneralizationPreferred.TabIndex = 0;
			this.rbGeneralizationPreferred.TabStop = true;
			this.rbGeneralizationPreferred.Text = "I prefer a SOM that can generalize and does not over learn the training data";
			this.rbGeneralizationPreferred.UseVisualStyleBackColor = true;
			this.rbGeneralizationPreferred.CheckedChanged += new System.EventHandler(this.rbGeneralizationPreferred_CheckedChanged);
			// 
			// label7
			// 
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label7.Location = new System.Drawing.Point(10, 51);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(610, 68);
			this.label7.TabIndex = 5;
			this.label7.Text = resources.GetString("label7.Text");
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label8.Location = new System.Drawing.Point(6, 12);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(273, 24);
			this.label8.TabIndex = 4;
			this.label8.Text = "What will the SOM be used for?";
			// 
			// tabPageHowToCreate
			// 
			this.tabPageHowToCreate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageHowToCreate.BackgroundImage")));
			this.tabPageHowToCreate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageHowToCreate.Controls.Add(this.gbCreationSpeed);
			this.tabPageHowToCreate.Controls.Add(this.label9);
			this.tabPageHowToCreate.Controls.Add(this.label10);
			this.tabPageHowToCreate.Location = new System.Drawing.Point(4, 22);
			this.tabPageHowToCreate.Name = "tabPageHowToCreate";
			this.tabPageHowToCreate.Size = new System.Drawing.Size(626, 358);
			this.tabPageHowToCreate.TabIndex = 4;
			this.tabPageHowToCreate.Text = "How Is the SOM Created?";
			this.tabPageHowToCreate.UseVisualStyleBackColor = true;
			// 
			// gbCreationSpeed
			// 
			this.gbCreationSpeed.Controls.Add(this.label13);
			this.gbCreationSpeed.Controls.Add(this.cbSkipPrepNoneIter);
			this.gbCreationSpeed.Controls.Add(this.rbCreationSlow);
			this.gbCreationSpeed.Controls.Add(this.rbCreationMedium);
			this.gbCreationSpeed.Controls.Add(this.rbCreationFast);
			this.gbCreationSpeed.Location = new System.Drawing.Point(10, 122);
			this.gbCreationSpeed.Name = "gbCreationSpeed";
			this.gbCreationSpeed.Size = new System.Drawing.Size(606, 156);
			this.gbCreationSpeed.TabIndex = 0;
			this.gbCreationSpeed.TabStop = false;
			this.gbCreationSpeed.Text = "Creation Speed  -  How hurry are you to get the SOM running?";
			// 
			// label13
			// 
			this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label13.Location = new System.Drawing.Point(7, 98);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(590, 32);
			this.label13.TabIndex = 4;
			this.label13.Text = resources.GetString("label13.Text");
			// 
			// cbSkipPrepNoneIter
			// 
			this.cbSkipPrepNoneIter.AutoSize = true;
			this.cbSkipPrepNoneIter.Location = new System.Drawing.Point(10, 133);
			this.cbSkipPrepNoneIter.Name = "cbSkipPrepNoneIter";
			this.cbSkipPrepNoneIter.Size = new System.Drawing.Size(258, 17);
			this.cbSkipPrepNoneIter.TabIndex = 3;
			this.cbSkipPrepNoneIter.Text = "Skip SOM iterations not using data preprocessing";
			this.cbSkipPrepNoneIter.UseVisualStyleBackColor = true;
			this.cbSkipPrepNoneIter.CheckedChanged += new System.EventHandler(this.cbSkipPrepNoneIter_CheckedChanged);
			// 
			// rbCreationSlow
			// 
			this.rbCreationSlow.AutoSize = true;
			this.rbCreationSlow.Location = new System.Drawing.Point(7, 66);
			this.rbCreationSlow.Name = "rbCreationSlow";
			this.rbCreationSlow.Size = new System.Drawing.Size(412, 17);
			this.rbCreationSlow.TabIndex = 2;
			this.rbCreationSlow.TabStop = true;
			this.rbCreationSlow.Text = "I've got all the time in the world: Let the iteration process execute several iterations";
			this.rbCreationSlow.UseVisualStyleBackColor = true;
			this.rbCreationSlow.CheckedChanged += new System.EventHandler(this.rbCreationSlow_CheckedChanged);
			// 
			// rbCreationMedium
			// 
			this.rbCreationMedium.AutoSize = true;
			this.rbCreationMedium.Location = new System.Drawing.Point(7, 43);
			this.rbCreationMedium.Name = "rbCreationMedium";
			this.rbCreationMedium.Size = new System.Drawing.Size(590, 17);
			this.rbCreationMedium.TabIndex = 1;
			this.rbCreationMedium.TabStop = true;
			this.rbCreationMedium.Text = "Not in a hurry but cannot wait too long: Optimize the iteration process for medium speed and medium number of iterations";
			this.rbCreationMedium.UseVisualStyleBackColor = true;
			this.rbCreationMedium.CheckedChanged += new System.EventHandler(this.rbCreationMedium_CheckedChanged);
			// 
			// rbCreationFast
			// 
			this.rbCreationFast.AutoSize = true;
			this.rbCreationFast.Location = new System.Drawing.Point(7, 20);
			this.rbCreationFast.Name = "rbCreationFast";
			this.rbCreationFast.Size = new System.Drawing.Size(526, 17);
			this.rbCreationFast.TabIndex = 0;
			this.rbCreationFast.TabStop = true;
			this.rbCreationFast.Text = "I need the SOM yesterday: Optimize the iteration process for speed executing the least number of iterations";
			this.rbCreationFast.UseVisualStyleBackColor = true;
			this.rbCreationFast.CheckedChanged += new System.EventHandler(this.rbCreationFast_CheckedChanged);
			// 
			// label9
			// 
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label9.Location = new System.Drawing.Point(10, 51);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(610, 46);
			this.label9.TabIndex = 7;
			this.label9.Text = resources.GetString("label9.Text");
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label10.Location = new System.Drawing.Point(6, 12);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(376, 24);
			this.label10.TabIndex = 6;
			this.label10.Text = "What is your preference to create the SOM?";
			// 
			// tabPageReadyToStart
			// 
			this.tabPageReadyToStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageReadyToStart.BackgroundImage")));
			this.tabPageReadyToStart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageReadyToStart.Controls.Add(this.btStartCreatingSOM);
			this.tabPageReadyToStart.Controls.Add(this.label14);
			this.tabPageReadyToStart.Controls.Add(this.label15);
			this.tabPageReadyToStart.Location = new System.Drawing.Point(4, 22);
			this.tabPageReadyToStart.Name = "tabPageReadyToStart";
			this.tabPageReadyToStart.Size = new System.Drawing.Size(626, 358);
			this.tabPageReadyToStart.TabIndex = 7;
			this.tabPageReadyToStart.Text = "Ready to Start";
			this.tabPageReadyToStart.UseVisualStyleBackColor = true;
			// 
			// btStartCreatingSOM
			// 
			this.btStartCreatingSOM.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(222)))), ((int)(((byte)(255)))), ((int)(((byte)(222)))));
			this.btStartCreatingSOM.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btStartCreatingSOM.Location = new System.Drawing.Point(489, 323);
			this.btStartCreatingSOM.Name = "btStartCreatingSOM";
			this.btStartCreatingSOM.Size = new System.Drawing.Size(131, 23);
			this.btStartCreatingSOM.TabIndex = 10;
			this.btStartCreatingSOM.Text = "Start Creating SOM";
			this.btStartCreatingSOM.UseVisualStyleBackColor = false;
			this.btStartCreatingSOM.Click += new System.EventHandler(this.btStartCreatingSOM_Click);
			// 
			// label14
			// 
			this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label14.Location = new System.Drawing.Point(10, 51);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(610, 139);
			this.label14.TabIndex = 9;
			this.label14.Text = resources.GetString("label14.Text");
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label15.Location = new System.Drawing.Point(6, 12);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(186, 24);
			this.label15.TabIndex = 8;
			this.label15.Text = "We are all set to start!";
			// 
			// tabPageFinished
			// 
			this.tabPageFinished.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageFinished.BackgroundImage")));
			this.tabPageFinished.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.tabPageFinished.Controls.Add(this.label11);
			this.tabPageFinished.Controls.Add(this.label12);
			this.tabPageFinished.Location = new System.Drawing.Point(4, 22);
			this.tabPageFinished.Name = "tabPageFinished";
			this.tabPageFinished.Size = new System.Drawing.Size(626, 358);
			this.tabPageFinished.TabIndex = 5;
			this.tabPageFinished.Text = "Finished!";
			this.tabPageFinished.UseVisualStyleBackColor = true;
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.label11.Location = new System.Drawing.Point(10, 51);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(610, 295);
			this.label11.TabIndex = 9;
			this.label11.Text = resources.GetString("label11.Text");
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(6, 12);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(199, 24);
			this.label12.TabIndex = 8;
			this.label12.Text = "... and we are through!";
			// 
			// btNext
			// 
			this.btNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
			this.btNext.Location = new System.Drawing.Point(542, 402);
			this.btNext.Name = "btNext";
			this.btNext.Size = new System.Drawing.Size(104, 23);
			this.btNext.TabIndex = 1;
			this.btNext.Text = ">>>  Next  >>>";
			this.btNext.UseVisualStyleBackColor = false;
			this.btNext.Click += new System.EventHandler(this.btNext_Click);
			// 
			// btCancel
			// 
			this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btCancel.BackColor = System.Drawing.Color.PeachPuff;
			this.btCancel.Location = new System.Drawing.Point(12, 402);
			this.btCancel.Name = "btCancel";
			this.btCancel.Size = new System.Drawing.Size(75, 23);
			this.btCancel.TabIndex = 3;
			this.btCancel.Text = "Cancel";
			this.btCancel.UseVisualStyleBackColor = false;
			this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
			// 
			// btBack
			// 
			this.btBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btBack.BackColor = System.Drawing.Color.Moccasin;
			this.btBack.Location = new System.Drawing.Point(432, 402);
			this.btBack.Name = "btBack";
			this.btBack.Size = new System.Drawing.Size(104, 23);
			this.btBack.TabIndex = 2;
			this.btBack.Text = "<<<  Back  <<<";
			this.btBack.UseVisualStyleBackColor = false;
			this.btBack.Click += new System.EventHandler(this.btBack_Click);
			// 
			// pbRunning
			// 
			this.pbRunning.Location = new System.Drawing.Point(223, 404);
			this.pbRunning.MarqueeAnimationSpeed = 400;
			this.pbRunning.Name = "pbRunning";
			this.pbRunning.Size = new System.Drawing.Size(188, 19);
			this.pbRunning.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
			this.pbRunning.TabIndex = 4;
			this.pbRunning.Visible = false;
			// 
			// lbRunning
			// 
			this.lbRunning.AutoSize = true;
			this.lbRunning.Location = new System.Drawing.Point(101, 407);
			this.lbRunning.Name = "lbRunning";
			this.lbRunning.Size = new System.Drawing.Size(115, 13);
			this.lbRunning.TabIndex = 5;
			this.lbRunning.Text = "Working, please wait...";
			this.lbRunning.Visible = false;
			// 
			// SOMCreationWizardForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(658, 437);
			this.Controls.Add(this.lbRunning);
			this.Controls.Add(this.pbRunning);
			this.Controls.Add(this.btBack);
			this.Controls.Add(this.btCancel);
			this.Controls.Add(this.btNext);
			this.Controls.Add(this.tabWizard);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SOMCreationWizardForm";
			this.Text = "SOM Creation Wizard";
			this.tabWizard.ResumeLayout(false);
			this.tabPageIntroFull.ResumeLayout(false);
			this.tabPageIntroFull.PerformLayout();
			this.tabPageIntroSemi.ResumeLayout(false);
			this.tabPageIntroSemi.PerformLayout();
			this.tabPageWhatData.ResumeLayout(false);
			this.tabPageWhatData.PerformLayout();
			this.tabPageWhatPurpose.ResumeLayout(false);
			this.tabPageWhatPurpose.PerformLayout();
			this.gbClassification.ResumeLayout(false);
			this.gbClassification.PerformLayout();
			this.gbGeneralization.ResumeLayout(false);
			this.gbGeneralization.PerformLayout();
			this.tabPageHowToCreate.ResumeLayout(false);
			this.tabPageHowToCreate.PerformLayout();
			this.gbCreationSpeed.ResumeLayout(false);
			this.gbCreationSpeed.PerformLayout();
			this.tabPageReadyToStart.ResumeLayout(false);
			this.tabPageReadyToStart.PerformLayout();
			this.tabPageFinished.ResumeLayout(false);
			this.tabPageFinished.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
