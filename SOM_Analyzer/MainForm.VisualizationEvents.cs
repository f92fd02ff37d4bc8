/*
 * Handles the menu, toolbar and mouse events of the SOM visualization area on the main form. Most
 * handlers change state in somParams.uiParams, such as the visualization list entries, the neuron
 * selector, labels or the trajectory, and then call DrawSOM to repaint picBoxVis. Mouse handlers
 * on picBoxVis turn pixel coordinates into slice and neuron indices through vis, then build
 * tooltips or select neurons. Neuron selection is shared by single click, double click and
 * FindBMUFinished through neuronSelector and dblClickNeuronSelection. MainForm_MouseMove and
 * MainForm_MouseDown together drag the border between tabSOMControl and picBoxVis, sharing
 * somTabResizing and somTabResizingCursorSet.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using Data_Mediator;
using SOM_Visualizer;

namespace SOM_Analyzer
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// One Splash instance shared by every MainForm, created when the class is first used.
		/// </summary>
		private static Splash splash = new Splash();
		public delegate void CloseSplashDelegate();
		public delegate void SOMTestProcInitFinishedDelegate(bool success);

		/// <summary>
		/// After confirmation, removes the selected visualization and clears
		/// clusterDetectionCalculated. If the removed item was also the one highlighted in the list
		/// box, selection moves to the first checked visualization. The slice count and list box
		/// are refreshed before redrawing.
		/// </summary>
		private void deleteVisualizationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Are you sure you want to delete the Cluster Detection visualization?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (res == DialogResult.Yes)
			{
				somParams.uiParams.RemoveVisualization(selectedVisualization);
				if (selectedVisualization == clbVisualizations.SelectedIndex)
				{
					int i;
					// i is declared outside the loop so that, when no checked entry is found, it
					// equals Count afterwards and the fallback below can detect that.
					for (i = 0; i < somParams.uiParams.visualizations.Count; i++)
					{
						VisItem visItem = (VisItem)somParams.uiParams.visualizations[i];
						if (visItem.isChecked)
						{
							somParams.uiParams.SelectVisualization(i);
							break;
						}
					}
					// If no other visualization is checked, just reselect the same one
					if (i == somParams.uiParams.visualizations.Count)
						somParams.uiParams.SelectVisualization(selectedVisualization);
				}
				somParams.uiParams.UpdateSliceCount();
				somParams.uiParams.clusterDetectionCalculated = false;
				UpdateVisualizationsListBox();
				DrawSOM();
			}
		}

		/// <summary>
		/// Bit 0x01 stores the tabs, 0x02 the status bar and 0x04 the toolbar. Example: with the
		/// tabs and toolbar shown, savedVisSettings becomes 0x05 and all three are hidden; the next
		/// call, with everything hidden and toggleMaximizeVisArea false, restores the tabs and
		/// toolbar. If something was shown again by hand in between, the call saves and hides again
		/// instead of restoring.
		/// </summary>
		private void toggleMaximizeVisualizationAreaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (toggleMaximizeVisArea || sOMControlTabsToolStripMenuItem.Checked || statusBarToolStripMenuItem.Checked || toolBarToolStripMenuItem.Checked)
			{
				savedVisSettings = 0;
				if (sOMControlTabsToolStripMenuItem.Checked)
					savedVisSettings |= 0x01;
				if (statusBarToolStripMenuItem.Checked)
					savedVisSettings |= 0x02;
				if (toolBarToolStripMenuItem.Checked)
					savedVisSettings |= 0x04;
				sOMControlTabsToolStripMenuItem.Checked = false;
				statusBarToolStripMenuItem.Checked = false;
				toolBarToolStripMenuItem.Checked = false;
				toggleMaximizeVisArea = false;
			}
			else
			{
				sOMControlTabsToolStripMenuItem.Checked = ((savedVisSettings & 0x01) != 0);
				statusBarToolStripMenuItem.Checked = ((savedVisSettings & 0x02) != 0);
				toolBarToolStripMenuItem.Checked = ((savedVisSettings & 0x04) != 0);
				toggleMaximizeVisArea = true;
			}

			RecalcVisualizationArea();
		}

		/// <summary>
		/// Copies the menu item's checked state into the selected VisItem, so each visualization
		/// keeps its own grid setting; the same holds for the palette, joint and label handlers
		/// below.
		/// </summary>
		private void showGridToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showGrid = showGridToolStripMenuItem.Checked;
			DrawSOM();
		}

		/// <summary>
		/// When e is null, the call comes from the context-menu handler. In that case
		/// selectedVisualization is the target instead of the list box selection,
		/// selected-but-unchecked entries are saved as checked, and drawing is left to the caller.
		/// With more than one slice shown, every check state is saved and all but the target are
		/// unchecked. With one slice or fewer, the saved states are restored, provided an earlier
		/// maximize filled savedCheckedVis. Otherwise nothing happens.
		/// </summary>
		private void toggleMaximizeSelectedVisualizationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (somParams.uiParams.sliceCount > 1)
			{
				// Toggle maximize by selecting one slice only and ignoring all others
				savedCheckedVis = new bool[somParams.uiParams.visualizations.Count];
				for (int i = 0; i < somParams.uiParams.visualizations.Count; i++)
				{
					savedCheckedVis[i] = ((VisItem)somParams.uiParams.visualizations[i]).isChecked ||
						(e == null && ((VisItem)somParams.uiParams.visualizations[i]).isSelected && i != selectedVisualization);
					if (i != (e == null ? selectedVisualization : clbVisualizations.SelectedIndex))
						((VisItem)somParams.uiParams.visualizations[i]).isChecked = false;
				}
				toggleMaximizeSelectedVis = false;
			}
			else if (!toggleMaximizeSelectedVis) // sliceCount <= 1
			{
				// Restore previous state when there are < 2 visualizations visible
				for (int i = 0; i < somParams.uiParams.visualizations.Count; i++)
					((VisItem)somParams.uiParams.visualizations[i]).isChecked = savedCheckedVis[i];
				toggleMaximizeSelectedVis = true;
			}
			else
				return;
			somParams.uiParams.UpdateSliceCount();
			UpdateVisualizationsListBox();
			if (e != null)
				DrawSOM();
		}

		private void showPaletteToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showPalette = showPaletteToolStripMenuItem.Checked;
			DrawSOM();
		}

		private void showNeuronJointsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showNeuronJoints = showNeuronJointsToolStripMenuItem.Checked;
			DrawSOM();
		}

		/// <summary>
		/// Opens the cluster label editor without blocking, passing the current cluster count and
		/// the stored labels.
		/// </summary>
		private void labelClustersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			clusterLabels = new ClusterLabelsForm(true, vis.ClusterCount, somParams.uiParams.clusterLabels);
			clusterLabels.Owner = this;
			clusterLabels.Show();
		}

		/// <summary>
		/// Gives vis a shallow ArrayList clone of the stored cluster labels, so later changes to
		/// the list itself do not reach the drawn copy until this runs again.
		/// </summary>
		public void ClusterLabelsFinished()
		{
			vis.tempClusterLabels = (System.Collections.ArrayList)somParams.uiParams.clusterLabels.Clone();
			DrawSOM();
		}

		/// <summary>
		/// Rows are matched by index and synced only when both lists have the same number of rows;
		/// the handler below does the reverse direction.
		/// </summary>
		private void lvNeuronData_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvSampledData.Items.Count == lvNeuronData.Items.Count && lvNeuronData.SelectedIndices.Count > 0)
				lvSampledData.Items[lvNeuronData.SelectedIndices[0]].Selected = true;
		}

		private void lvSampledData_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvSampledData.Items.Count == lvNeuronData.Items.Count && lvSampledData.SelectedIndices.Count > 0)
				lvNeuronData.Items[lvSampledData.SelectedIndices[0]].Selected = true;
		}

		private void toggleDataDisplayToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Toggle tabSOMControl's selected tab between the first and second tab pages
			if (tabSOMControl.SelectedTab == tabSOMControl.TabPages[1])
				tabSOMControl.SelectedTab = tabSOMControl.TabPages[0];
			else
				tabSOMControl.SelectedTab = tabSOMControl.TabPages[1];
		}

		/// <summary>
		/// Resizes the data views whenever the second tab page becomes the visible one.
		/// </summary>
		private void tabSOMControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabSOMControl.SelectedTab == tabSOMControl.TabPages[1])
				ResizeDataViews(true);
		}

		/// <summary>
		/// Widens the tabs by 8 pixels and moves picBoxVis right by the same amount, keeping a
		/// 6-pixel gap to the client width.
		/// </summary>
		private void makeSOMControlTabsLargerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			tabSOMControl.Width += 8;
			picBoxVis.Left += 8;
			picBoxVis.Width = this.ClientRectangle.Width - tabSOMControl.Width - 6;
			DrawSOM();
		}

		private void makeSOMControlTabAreaSmallerToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shrinks by 8 pixels but never below MinimumSomTabXSize. Example: at width Min+5,
			// diff becomes 5, leaving exactly Min. At width Min, diff becomes 0.
			int diff = 8;
			if (tabSOMControl.Width - diff <= MinimumSomTabXSize)
				diff = tabSOMControl.Width - MinimumSomTabXSize;
			tabSOMControl.Width -= diff;
			picBoxVis.Width = this.ClientRectangle.Width - tabSOMControl.Width - 6;
			picBoxVis.Left -= diff;
			DrawSOM();
		}

		private void picBoxVis_MouseMove(object sender, MouseEventArgs e)
		{
			if (picBoxVis.Image == null)
				return;

			// The tooltip is rebuilt only when the pointer has really moved, so repeated events at
			// the same spot do not reset it.
			if (e.X != prevMouseX || e.Y != prevMouseY)
			{
				prevMouseX = e.X;
				prevMouseY = e.Y;
				string tooltip = "";
				VisItem visItem = null;
				if (somParams.appParams.showPrmLevLabelAsTooltip || somParams.appParams.showNeuronContextDataAsTooltip)
				{
					// Show parameter level label
					int sliceIndex = vis.DetermineSliceAtMouseCoordinates(prevMouseX, prevMouseY);
					if (sliceIndex >= 0)
					{
						// visIndex walks every visualization, while count grows only for checked
						// or selected ones, because && skips the increment otherwise. Example:
						// [checked, hidden, checked] with sliceIndex 1 stops at visIndex 2.
						int visIndex = 0, count = 0;
						foreach (VisItem cur in somParams.uiParams.visualizations)
						{
							if ((cur.isChecked || cur.isSelected) && count++ == sliceIndex)
								break;
							visIndex++;
						}
						if (somParams.appParams.showPrmLevLabelAsTooltip)
							tooltip += ((VisItem)somParams.uiParams.visualizations[visIndex]).name;
						visItem = (VisItem)somParams.uiParams.visualizations[visIndex];
					}
				}
				if (somParams.appParams.showNeuronContextDataAsTooltip ||
					somParams.appParams.showNeuronXYAsTooltip ||
					somParams.appParams.showNeuronDataAsTooltip)
				{
					// Neuron indices are row-major: column = neuron % xDim and row = neuron /
					// xDim, both shown 1-based. Example: xDim 10 and neuron 23 give (4, 3).
					int neuron = vis.DetermineNeuronAtMouseCoordinates(e.X, e.Y);
					if (neuron >= 0)
					{
						int dataDim = somIf.GetDataDim();
						if (somParams.appParams.showNeuronXYAsTooltip)
						{
							tooltip += tooltip != "" ? "\n" : "";
							tooltip += "Neuron (" + ((neuron % somParams.initParams.xDim) + 1) + ", " + ((neuron / somParams.initParams.xDim) + 1) + ")";
							if (somParams.uiParams.neuronLabels != null && somParams.uiParams.neuronLabels[neuron] != null && somParams.uiParams.neuronLabels[neuron].Length > 0)
								tooltip += " [" + somParams.uiParams.neuronLabels[neuron] + "]";
						}
						// Reads visItem, which is set by the slice lookup above for the slice
						// under the pointer.
						if (somParams.appParams.showNeuronContextDataAsTooltip)
							switch (visItem.type)
							{
								case VisType.Umatrix:
									tooltip += tooltip != "" ? "\n" : "";
									tooltip += "Median: " + vis.GetMedianNeuronDistance(neuron);
									break;
								case VisType.PrmLevel:
									tooltip += tooltip != "" ? "\n" : "";
									// prmLevelData is indexed [dimension][neuron], and the
									// dimension number is shown 1-based.
									tooltip += "[" + (visItem.prmLevel + 1) + "] " + vis.prmLevelData[visItem.prmLevel][neuron];
									break;
								case VisType.BmuHistogram:
									tooltip += tooltip != "" ? "\n" : "";
									tooltip += "Hits: " + vis.bmuHistogram[neuron];
									break;
							}
						if (somParams.appParams.showNeuronDataAsTooltip)
						{
							if (somParams.appParams.showNeuronContextDataAsTooltip && visItem.type == VisType.PrmLevel)
								tooltip += "\n--------";
							for (int i = 0; i < dataDim; i++)
							{
								tooltip += tooltip != "" ? "\n" : "";
								tooltip += "[" + (i + 1) + "] " + vis.prmLevelData[i][neuron];
							}
						}
					}
				}
				// The tooltip is assigned only when at least one tooltip option is enabled.
				if (somParams.appParams.showPrmLevLabelAsTooltip ||
					somParams.appParams.showNeuronXYAsTooltip ||
					somParams.appParams.showNeuronContextDataAsTooltip ||
					somParams.appParams.showNeuronDataAsTooltip)
					toolTip.SetToolTip(picBoxVis, tooltip);
			}
		}

		/// <summary>
		/// When the menu opened over picBoxVis closes, redraws the slice selector of selectedSlice
		/// onto somVisBitmap. It then reassigns the image so the picture box shows the change. The
		/// Graphics object is disposed right away.
		/// </summary>
		private void visContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			if (visContextMenuStrip.SourceControl == picBoxVis)
			{
				Graphics g = Graphics.FromImage(somVisBitmap);
				vis.DrawSliceSelector(g, selectedSlice, true);
				g.Dispose();
				picBoxVis.Image = somVisBitmap;
			}
		}

		private void picBoxVis_MouseClick(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && vis != null)
			{
				int neuron;
				// Results below -1 skip selection and clear dblClickNeuronSelection. A result of
				// -1 clears an existing selection, and clicking the selected neuron again
				// deselects it while keeping dblClickNeuronSelection. Example: a double click
				// selects n on the first click and deselects it on the second, yet
				// dblClickNeuronSelection is still n for the double-click handler.
				if ((neuron = vis.DetermineNeuronAtMouseCoordinates(e.X, e.Y)) >= -1)
				{
					if (somParams.uiParams.neuronSelector >= 0 || neuron >= 0)
					{
						if (neuron == somParams.uiParams.neuronSelector)
							somParams.uiParams.neuronSelector = -1;
						else
							dblClickNeuronSelection = somParams.uiParams.neuronSelector = neuron;

						// Neuron data is refreshed only while trajectory playback is stopped.
						if (somParams.uiParams.trajStopped)
							PopulateNeuronData(somParams.uiParams.neuronSelector);

						DrawSOM(); // Redraws the picBoxVis
					}
				}
				else
					dblClickNeuronSelection = -1;
			}
		}

		/// <summary>
		/// A negative neuron resets the header and blanks every value cell. Otherwise each row gets
		/// its dimension's value to five decimals, up to the smaller of the dimension count and the
		/// row count.
		/// </summary>
		private void PopulateNeuronData(int neuron)
		{
			// Display the dimension data to the lvNeuronData control
			if (neuron >= 0)
			{
				gbNeuronData.Text = "Neuron (" + (neuron % somParams.initParams.xDim + 1) + ", " + (neuron / somParams.initParams.xDim + 1) + ") Data";
			}
			else
				gbNeuronData.Text = "Neuron Data";
			if (vis != null)
			{
				for (int i = 0; i < vis.prmLevelData.GetLength(0) && i < lvNeuronData.Items.Count; i++)
				{
					lvNeuronData.Items[i].SubItems[1].Text = neuron >= 0 ? string.Format("{0:0.00000}", vis.prmLevelData[i][neuron]) : "";
				}
			}
		}

		/// <summary>
		/// Opens the label editor for the neuron recorded by the last click. If the clicks
		/// deselected it, as traced in picBoxVis_MouseClick, it is selected again and redrawn.
		/// </summary>
		private void picBoxVis_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (somParams != null && dblClickNeuronSelection >= 0)
			{
				string initText = "";
				if (somParams.uiParams.neuronLabels != null)
					initText = somParams.uiParams.neuronLabels[dblClickNeuronSelection];
				enterLabel = new EnterLabelForm(LabelType.Neuron, dblClickNeuronSelection,
					"(" + (dblClickNeuronSelection % somParams.initParams.xDim + 1) + ", " + (dblClickNeuronSelection / somParams.initParams.xDim + 1) + ")",
					initText);
				enterLabel.Owner = this;
				enterLabel.Show();

				if (dblClickNeuronSelection != somParams.uiParams.neuronSelector)
				{
					somParams.uiParams.neuronSelector = dblClickNeuronSelection;
					if (somParams.uiParams.trajStopped)
						PopulateNeuronData(somParams.uiParams.neuronSelector);
					DrawSOM(); // Redraws the picBoxVis
				}
			}
		}

		private void showNeuronLabelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showNeuronLabels = showNeuronLabelsToolStripMenuItem.Checked;
			DrawSOM();
		}

		private void bMUHitsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Shares the handler that clears BMU hits.
			clearBMUHitsToolStripMenuItem_Click(sender, e);
		}

		private void neuronLabelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Are you sure you want to clear all neuron labels?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (res == DialogResult.Yes)
			{
				// Clearing sets the label array to null, which the tooltip and double-click code
				// check for.
				somParams.uiParams.neuronLabels = null;
				DrawSOM();
			}
		}

		private void parameterLevelLabelsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Are you sure you want to clear all parameter level labels?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (res == DialogResult.Yes)
			{
				somParams.uiParams.isPrmLevLabelEdited = false;
				// Renames only PrmLevel entries, numbering them in list order. Example: [Umatrix,
				// PrmLevel, PrmLevel] gives P1 and P2.
				for (int i = 0, nextVal = 1; i < somParams.uiParams.visualizations.Count; i++)
					if (((VisItem)somParams.uiParams.visualizations[i]).type == VisType.PrmLevel)
						((VisItem)somParams.uiParams.visualizations[i]).name = "P" + nextVal++;
				UpdateVisualizationsListBox();
				DrawSOM();
			}
		}

		private void trajectoryInformationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DialogResult res = MessageBox.Show("Are you sure you want to clear all trajectory information?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (res == DialogResult.Yes)
			{
				// currentIndex -1 together with trajStopped lets clicks fill the neuron data
				// again.
				somParams.usageParams.trajPoints.Clear();
				somParams.usageParams.currentIndex = -1;
				somParams.uiParams.trajStopped = true;
				DrawSOM(true);
			}
		}

		private void findBMUToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The query vector is created once, sized to the data dimension, and kept between uses
			// of the form.
			if (somParams.uiParams.findBMUDataVector == null)
				somParams.uiParams.findBMUDataVector = new string[somIf.GetDataDim()];
			findBMU = new FindBMUForm(ref somParams);
			findBMU.Owner = this;
			findBMU.Show();
		}

		public unsafe bool FindBMUFinished(string[] bmuValues)
		{
			float[] data = new float[somParams.uiParams.findBMUDataVector.Length];
			bool[] ignoreDims = new bool[somParams.uiParams.findBMUDataVector.Length];
			for (int i = 0; i < somParams.uiParams.findBMUDataVector.Length; i++)
			{
				if (somParams.uiParams.findBMUDataVector[i] != "")
				{
					data[i] = (float)Convert.ToDouble(somParams.uiParams.findBMUDataVector[i]);
					ignoreDims[i] = false;
				}
				else
					ignoreDims[i] = true;
			}
			int foundNeuron;
			// Both arrays are pinned with fixed so the pointers passed to FindBMU stay valid
			// during the call.
			fixed (float* pData = data)
			{
				fixed (bool* pIgnoreDim = ignoreDims)
				{
					foundNeuron = somIf.FindBMU(pData, pIgnoreDim, data.Length);
				}
			}
			dblClickNeuronSelection = somParams.uiParams.neuronSelector = foundNeuron;
			PopulateNeuronData(somParams.uiParams.neuronSelector);
			// Values are copied from the list rows just filled by PopulateNeuronData. A negative
			// result gives "N/A" for each dimension and a false return.
			for (int i = 0; i < data.Length; i++)
				bmuValues[i] = foundNeuron < 0 ? "N/A" : lvNeuronData.Items[i].SubItems[1].Text;
			DrawSOM(); // Redraw the visualization because the neuron selector changed
			return foundNeuron >= 0;
		}

		private void closeToolStripButton_Click(object sender, EventArgs e)
		{
			closeSOMConfigToolStripMenuItem_Click(sender, e);
		}

		private void hideVisualizationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unchecks the list item and clears both flags on the selected visualization before
			// redrawing.
			clbVisualizations.SetItemChecked(selectedVisualization, false);
			somParams.uiParams.ChangeVisualizationFlags(selectedVisualization, false, false);
			DrawSOM();
		}

		private void toggleMaximizeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Passes nulls so the maximize handler targets selectedVisualization and skips its own
			// drawing; this handler then draws once after reselecting.
			toggleMaximizeSelectedVisualizationToolStripMenuItem_Click(null, null);
			clbVisualizations.SetSelected(selectedVisualization, true);
			DrawSOM();
		}

		private void MainForm_MouseMove(object sender, MouseEventArgs e)
		{
			// The grab zone runs from 6 pixels inside to 3 pixels outside the tabs' right edge,
			// vertically within their client area, and only with the default cursor. Once a drag
			// is active (somTabResizing >= 0), the position no longer matters.
			if ((e.Y > tabSOMControl.Location.Y + tabSOMControl.ClientRectangle.Top &&
				e.Y < tabSOMControl.Location.Y + tabSOMControl.ClientRectangle.Bottom &&
				e.X > tabSOMControl.Right - 6 &&
				e.X < tabSOMControl.Right + 3 &&
				Cursor.Current == Cursors.Default)
				|| somTabResizing >= 0)
			{
				// A left-button move that did not start with the split cursor set, such as a drag
				// begun elsewhere, is ignored.
				if (e.Button == MouseButtons.Left && !somTabResizingCursorSet)
					return;

				Cursor.Current = Cursors.VSplit;
				somTabResizingCursorSet = true;

				if (e.Button == MouseButtons.Left)
				{
					// somTabResizing holds the grab offset from MouseDown, so the edge keeps its
					// distance from the pointer. Example: Right 300, press at 298 gives offset 4;
					// moving to 310 gives delta 310-300-4+6 = 12, so the new edge at 312 is again
					// 2 pixels right of the pointer.
					int delta = e.X - tabSOMControl.Right - somTabResizing + 6;
					if (tabSOMControl.Width + delta <= MinimumSomTabXSize)
						delta = MinimumSomTabXSize - tabSOMControl.Width;

					tabSOMControl.Width += delta;
					picBoxVis.Width = this.ClientRectangle.Width - tabSOMControl.Width - 6;
					picBoxVis.Left += delta;

					// Redraw Bitmaps on PictureBox control to correct sizes
					DrawSOM();
				}
				else
					somTabResizing = -1;

			}
			else if (Cursor.Current == Cursors.VSplit)
			{
				Cursor.Current = Cursors.Default;
				somTabResizingCursorSet = false;
				somTabResizing = -1;
			}
			else
			{
				somTabResizingCursorSet = false;
				somTabResizing = -1;
			}
		}

		private void MainForm_MouseDown(object sender, MouseEventArgs e)
		{
			// Records the grab offset only at the start of a drag, using the same formula as the
			// delta in MainForm_MouseMove.
			if (somTabResizingCursorSet)
			{
				Cursor.Current = Cursors.VSplit;
				if (somTabResizing < 0)
					somTabResizing = e.X - tabSOMControl.Right + 6;
			}
		}

		private void toggleShowVisualizationNamesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Flips the flag for the information drawn on the graphics area and redraws.
			somParams.appParams.enableInfoOnGfxArea = !somParams.appParams.enableInfoOnGfxArea;
			DrawSOM();
		}

		private bool CheckIfLicenseExpired(bool checkOnly)
		{
			return false;
		}

		private void userGuideToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("https://docs.example/user-guide");
		}

		private void aboutSOMToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Process.Start("https://docs.example/about-som");
		}
	}
}
