/*
 * Renders the self-organizing map (SOM) view and drives how data vectors are fed through the map,
 * either sampled online or stepped through an offline data set. DrawSOM paints onto a fresh bitmap
 * shown in picBoxVis, or shows a placeholder label when there is nothing to draw.
 * RecalcVisualizationArea and ResizeDataViews lay out the controls around it. timer_Tick, together
 * with the start, pause, stop, jump and step handlers, advances
 * somParams.usageParams.currentIndex, appends each best-matching unit (BMU) to trajPoints and adds
 * it to the BMU histogram in vis. Colour, label, cluster-detection and context-menu handlers edit
 * somParams.uiParams and then redraw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Data_Mediator;
using SOM_Visualizer;

namespace SOM_Analyzer
{
	public partial class MainForm : System.Windows.Forms.Form
	{
        /// <summary>
        /// Draws only when a SOM source is selected, vis exists, the picture box is larger than one
        /// pixel each way and at least one visualization is selected; otherwise it shows the
        /// lbNoSom placeholder over the background image. fullRefresh also refreshes the trajectory
        /// status text and, while a trajectory is running, the neuron data for the current
        /// trajectory BMU.
        /// </summary>
        private void DrawSOM(bool fullRefresh)
        {
            if (somParams != null && somParams.iterParams.somSourceIndex >= 0 && vis != null
                    && picBoxVis.ClientRectangle.Height > 1 && picBoxVis.ClientRectangle.Width > 1
                    && clbVisualizations.SelectedIndices.Count > 0)
            {
	            // Clears the placeholder background so it does not show behind the rendered map.
	            picBoxVis.BackgroundImage = null;
                lbNoSom.Visible = false;
            
	              picBoxVis.BackColor = somParams.uiParams.visColors.background.GetCol;
	
	              // A new bitmap is made on every call, so it always matches the current client
	              // size after a resize.
	              somVisBitmap = new Bitmap(picBoxVis.ClientRectangle.Width, picBoxVis.ClientRectangle.Height);
	              Graphics graph = Graphics.FromImage(somVisBitmap);
	
                  graph.DrawString("Demonstration version", new Font("Arial",10),
                                             new Pen(Color.White, 16).Brush,
                                             new PointF(10, 10));
                  // The sample interval is passed in milliseconds (nudSampInt holds seconds). If
                  // vis reports failure, the method returns before the bitmap is assigned, and
                  // picBoxVis keeps its previous image.
                  if (!vis.DrawSOM(graph, somVisBitmap.Width, somVisBitmap.Height, (int)(nudSampInt.Value * 1000)))
                      return;
                  if (fullRefresh)
                  {
                      // An empty trajInfo means there is no trajectory to report, so the status
                      // label shows "N/A".
                      if (vis.trajInfo != "")
                      {
                          toolStripLbTrajInfoValue.Text = "[" + vis.trajInfo + "]";
                          // Neuron data follows the moving BMU only while the trajectory is not
                          // stopped and at least one vector has been processed (currentIndex
                          // starts below zero).
                          if (!somParams.uiParams.trajStopped && somParams.usageParams.currentIndex >= 0)
                              PopulateNeuronData(vis.currentTrajBMU);
                      }
                      else
                      {
                          toolStripLbTrajInfoValue.Text = "N/A";
                      }
                  }
	              graph.Dispose();
	              // The bitmap is assigned only after the Graphics object is disposed, so the
	              // picture box shows the finished drawing.
	              picBoxVis.Image = somVisBitmap;
                  CheckIfLicenseExpired(false);
             }
             else
             {
                 picBoxVis.Image = null;
                 picBoxVis.BackColor = SystemColors.AppWorkspace;
	             picBoxVis.BackgroundImage = picBoxBackgroundImage;
	
	             // Places the placeholder label near the centre of picBoxVis, shifted by fixed
	             // offsets from the box's midpoint.
	             lbNoSom.Left = picBoxVis.Width / 2 + picBoxVis.Left - 47;
	             lbNoSom.Top = picBoxVis.Height / 2 + picBoxVis.Top - 6;
	             lbNoSom.ForeColor = Color.White;
	             lbNoSom.Visible = true;
             }
            
        }

        private void sOMControlTabsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            RecalcVisualizationArea();
        }

        /// <summary>
        /// Applies the View-menu check states to the tab control, status strip and tool strip, then
        /// fits picBoxVis into the remaining client area. For example, with a 1000x600 client, a
        /// 24-pixel menu, a 25-pixel tool strip, a 22-pixel status strip and a 250-pixel-wide tab
        /// control, all visible, the result is X=253, Y=51, Width=744, Height=600-24-4-25-22=525.
        /// </summary>
        private void RecalcVisualizationArea()
        {
            tabSOMControl.Visible = sOMControlTabsToolStripMenuItem.Checked;
            statusStrip.Visible = statusBarToolStripMenuItem.Checked;
            toolStrip.Visible = toolBarToolStripMenuItem.Checked;

            Rectangle rect = new Rectangle();
            // Starts from the height below the main menu; the tool strip and status strip heights
            // are subtracted further down only when they are visible.
            rect.Height = ClientRectangle.Height - mainMenu.Height - 4;

            if (tabSOMControl.Visible)
            {
                rect.Width = ClientRectangle.Width - tabSOMControl.Width - 6;
                rect.X = tabSOMControl.Width + 3;
            }
            else
            {
                rect.Width = ClientRectangle.Width - 6;
                rect.X = 3;
            }

            if (toolStrip.Visible)
            {
                rect.Y = toolStrip.Height + mainMenu.Height + 2;
                rect.Height -= toolStrip.Height;
            }
            else
                rect.Y = mainMenu.Height + 2;

            if (statusStrip.Visible)
                rect.Height -= statusStrip.Height;

            // The tab control gets the same top and height as the picture box so the two stay
            // aligned side by side.
            tabSOMControl.Top = rect.Y;
            tabSOMControl.Height = rect.Height;
            picBoxVis.Bounds = rect;
            
            ResizeDataViews(true);

            DrawSOM();

        }

		/// <summary>
		/// Opens a colour dialog preset to col. selCol is written only when the user confirms with
		/// OK, and the return value tells the caller whether to apply and redraw.
		/// </summary>
		private bool SetElementColor(Color col, ref Color selCol)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.Color = col;

			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				selCol = colorDialog.Color;
				return true;
			}
			
			return false;
		}

        private void MainForm_Resize(object sender, EventArgs e)
        {
            ResizeDataViews(true);
	
            DrawSOM();

        }

        
        /// <summary>
        /// Lays out the two group boxes on the second tab page. While a trajectory runs, the page
        /// is split roughly in half between neuron data and sampled data; otherwise neuron data
        /// fills the page. With resizeOnly false, the visibility of gbSampledData is also switched
        /// first. Example: page height 500 and gbNeuronData.Top 20 give neuron height
        /// 250-20-10=220, sampled top 246 and sampled height 248.
        /// </summary>
        private void ResizeDataViews(bool resizeOnly)
        {
            if (!resizeOnly)
            {
                if (somParams != null && !somParams.uiParams.trajStopped)
                {
                    gbSampledData.Visible = true;
                    gbNeuronData.Height = gbSampledData.Top - gbNeuronData.Top - 6;
                }
                else
                {
                    gbSampledData.Visible = false;
                    gbNeuronData.Height = gbSampledData.Bottom - gbNeuronData.Top;
                }
            }
            // Unlike the first block, this runs on every call, so heights are recomputed from the
            // current page size after each form resize.
            if (somParams != null && !somParams.uiParams.trajStopped)
            {
                gbNeuronData.Height = tabSOMControl.TabPages[1].ClientRectangle.Height / 2 - gbNeuronData.Top - 3 - 7;
                gbSampledData.Top = gbNeuronData.Top + gbNeuronData.Height + 6;
                gbSampledData.Height = tabSOMControl.TabPages[1].ClientRectangle.Height - gbSampledData.Top - 6;
            }
            else
                gbNeuronData.Height = tabSOMControl.TabPages[1].ClientRectangle.Height - gbNeuronData.Top - 6;
        }
        
        /// <summary>
        /// Unlike the other colour handlers, this one does not redraw: it sets picBoxVis.BackColor
        /// directly, and the stored colour is used by the next DrawSOM. Like the other colour
        /// handlers, it reads somParams without a null check, so a SOM must already be loaded.
        /// </summary>
        private void lbBackgroundCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.background.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.background.SetCol(newCol);
                picBoxVis.BackColor = newCol;
                lbBackgroundCol.BackColor = newCol;
            }
        }

        /// <summary>
        /// Each colour handler below follows the same steps: offer the current colour, store the
        /// choice in visColors, show it on the swatch label and redraw. Nothing changes if the
        /// dialog is cancelled.
        /// </summary>
        private void lbNeuronGridCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.cellContour.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.cellContour.SetCol(newCol);
                lbNeuronGridCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbTrajectoryCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.trajectory.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.trajectory.SetCol(newCol);
                lbTrajectoryCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbOpPointCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.operatingPoint.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.operatingPoint.SetCol(newCol);
                lbOpPointCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbVisualizationInfoCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.visualizationInfo.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.visualizationInfo.SetCol(newCol);
                lbVisualizationInfoCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbNeuronSelectorCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.neuronSelector.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.neuronSelector.SetCol(newCol);
                lbNeuronSelectorCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbSliceFrameCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.sliceFrame.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.sliceFrame.SetCol(newCol);
                lbSliceFrameCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbSliceSelectorCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.sliceSelector.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.sliceSelector.SetCol(newCol);
                lbSliceSelectorCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbClusterLabelsCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.clusterLabels.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.clusterLabels.SetCol(newCol);
                lbClusterLabelsCol.BackColor = newCol;
                DrawSOM();
            }
        }
        
        private void lbNeuronLabelsCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.neuronLabels.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.neuronLabels.SetCol(newCol);
                lbNeuronLabelsCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void lbDataValuesCol_Click(object sender, System.EventArgs e)
        {
            Color newCol = System.Drawing.Color.White;
            if (SetElementColor(somParams.uiParams.visColors.dataValues.GetCol, ref newCol))
            {
                somParams.uiParams.visColors.dataValues.SetCol(newCol);
                lbDataValuesCol.BackColor = newCol;
                DrawSOM();
            }
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (options == null || !options.Visible) // Allow only one options form at a time
            {
                // appParams and somParams are passed by reference, so the options form works on
                // the same objects the main form uses.
                options = new OptionsForm(ref appParams, ref somParams);
                options.Owner = this;
                options.Show();
            }

        }

        /// <summary>
        /// Stops the timer on entry so a long tick cannot be re-entered. The timer is re-enabled
        /// only at the end or on the BMU error path, so the returns for "SOM not running" and "all
        /// data processed" leave sampling stopped.
        /// </summary>
        private void timer_Tick(object sender, System.EventArgs e)
        {
            timer.Stop();

            if (!somParams.uiParams.somRunning)
            {
                trajProgress.Visible = false;
                return;
            }

            // Each tick adds a fixed 100 ms to elapsedTime. With nudSampInt at 0.5 s and
            // elapsedTime reset to 0, sampling happens on the sixth tick, when 600 exceeds 500.
            elapsedTime += 100;
            if (elapsedTime > (nudSampInt.Value*1000))
            {
                elapsedTime = 0;
                
                // Online mode loads fresh rows and uses only row 0 as the new data vector. Offline
                // mode walks the stored test set by currentIndex.
                if (somParams.uiParams.somUsageOnline)
                {
                    usageData.LoadOnline();
                    somParams.uiParams.sampTime = DateTime.Now;
                    // An empty load is recorded through sampDataFound = false, but the map is
                    // still redrawn below.
                    if (usageData.RowCount > 0)
                    {
                        somParams.uiParams.sampDataFound = true;

                        usageData.UpdateOnlineFetchCriteria();
                        int j, k;
                        float[] somData = new float[usageData.ColumnCount];
                        // j and k advance together, so k always equals j here. Each column is
                        // converted to float and shown in the matching sampled-data row, which
                        // assumes lvSampledData has at least ColumnCount items.
                        for (j = k = 0; j < usageData.ColumnCount; j++)
                        {
                            somData[k] = (float)System.Convert.ToDouble(usageData.Get(0, j));

                            lvSampledData.Items[k].SubItems[1].Text = String.Format("{0:0.00000}", somData[k]);
                            k++;
                        }

                        int bmu;
                        unsafe
                        {
                            // The array is pinned so its address stays fixed while the
                            // native-style FindBMU call reads it.
                            fixed (float* p = somData)
                            {
                                bmu = somIf.FindBMU(p, null, usageData.ColumnCount);
                            }
                        }
                        // A negative BMU leaves currentIndex and the trajectory unchanged. The
                        // timer is re-armed so the next sample is still attempted.
                        if (bmu < 0)
                        {
                            toolStripLbTrajInfoValue.Text = "ERROR: BMU for the data vector sampled on " + 
                                somParams.uiParams.sampTime + " not found?!";
                            timer.Enabled = true;
                            return;
                        }
                        // currentIndex moves forward only on success, so it stays aligned with the
                        // entries added to trajPoints.
                        ++somParams.usageParams.currentIndex;

                        somParams.usageParams.InsertTrajPoint(bmu);

                        vis.AddBmuHit(bmu);
                    }
                    else
                    {
                        somParams.uiParams.sampDataFound = false;
                    }

                    DrawSOM(true);
                }
                else
                {
                    int testVal;
                    // In turbo mode several vectors are processed per tick, and the list view and
                    // map are refreshed once per batch instead of once per vector.
                    int loopCount = 1;
                    if (turboBoost)
                        loopCount = turboBoostJump;
                    for (int jj = 0; jj < loopCount; jj++)
                    {
                        // Increments first, then checks how many vectors remain. Example: with 10
                        // vectors and currentIndex 9, the increment gives 10 and testVal 0, so the
                        // increment is undone below and processing ends on the last vector.
                        testVal = somParams.usageParams.totalDataVectors - (++somParams.usageParams.currentIndex);
                        if (testVal <= 0)
                        {
                            somParams.usageParams.currentIndex--;
                            if (turboBoost)
                                DrawSOM(true);
                            
                            trajProgress.Visible = false;
                            PopulateSampledData(somParams.usageParams.currentIndex);
                            MessageBox.Show("All data was processed.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }

                        // A trajectory point already exists for this index when it was computed
                        // earlier, for example by a jump or a step, so the SOM is tested only for
                        // indices not reached yet.
                        if (somParams.usageParams.trajPoints.Count <= somParams.usageParams.currentIndex)
                        {
                            testVal = somIf.TestSOM(somParams.usageParams.currentIndex);
                            // On a failed test (negative result), no trajectory point or histogram
                            // hit is added for this vector.
                            if (testVal >= 0)
                            {
                                somParams.usageParams.InsertTrajPoint(somIf.GetBMU());
                                vis.AddBmuHit(somIf.GetBMU());
                            }
                            if (!turboBoost)
                                PopulateSampledData(somParams.usageParams.currentIndex);
                        }
                        else
                            if (!turboBoost) PopulateSampledData(somParams.usageParams.currentIndex);

                        if (!turboBoost) DrawSOM(true);
                    }
                    if (turboBoost)
                    {
                        PopulateSampledData(somParams.usageParams.currentIndex);
                        DrawSOM(true);
                    }

                    // A remaining count of 1 or less means currentIndex is the last vector
                    // (total-1). Processing stops here with the timer left disabled.
                    if (somParams.usageParams.totalDataVectors - somParams.usageParams.currentIndex <= 1)
                    {
                        trajProgress.Visible = false;
                        MessageBox.Show("All data was processed.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Setting elapsedTime to the threshold makes the next tick exceed it at once,
                    // so turbo batches follow one another on consecutive ticks.
                    if (turboBoost)
                        elapsedTime = (int)(nudSampInt.Value * 1000); // Want no leftovers 
                }
                    
            }
            timer.Enabled = true;
        }

        /// <summary>
        /// Starts timed stepping at normal speed. In offline mode, if currentIndex is already at
        /// the last vector, it only redraws and reports completion.
        /// </summary>
        private void btStart_Click(object sender, System.EventArgs e)
        {
            turboBoost = false;

            somParams.uiParams.trajStopped = false;
            // Passing false makes ResizeDataViews show the sampled-data group now that trajStopped
            // is false.
            ResizeDataViews(false);

            if (!somParams.uiParams.somUsageOnline && 
                    (somParams.usageParams.totalDataVectors - somParams.usageParams.currentIndex) <= 1)
            {
                DrawSOM(true);
                MessageBox.Show("All data was processed.", "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Because each tick adds 100 ms, the first tick after start already exceeds the
            // threshold and samples immediately.
            elapsedTime = (int)(nudSampInt.Value * 1000); // Sample right away

            timer.Start();

            trajProgress.Visible = true;
            // Marquee speed 400 marks the running state; pause sets a far larger period so the bar
            // barely moves.
            trajProgress.MarqueeAnimationSpeed = 400;
        }

        /// <summary>
        /// Stopping hides the sampled-data group and switches the neuron panel back to the
        /// user-selected neuron instead of the moving BMU.
        /// </summary>
        private void btStop_Click(object sender, System.EventArgs e)
        {
            somParams.uiParams.trajStopped = true;
            ResizeDataViews(false);
            turboBoost = false;

            timer.Stop();

            trajProgress.Visible = false;

            PopulateNeuronData(somParams.uiParams.neuronSelector);
            // Draw SOM to make sure top BMUs are not left behind
            DrawSOM(true);
        }

        /// <summary>
        /// Stores the interval in milliseconds in the online or offline setting, depending on the
        /// current mode, so each mode keeps its own interval.
        /// </summary>
        private void nudSampInt_ValueChanged(System.Object sender, System.EventArgs e)
        {
            if (somParams.uiParams.somUsageOnline)
                somParams.usageParams.onlineSampInt = (int)(nudSampInt.Value * 1000);
            else
                somParams.usageParams.offlineSampInt = (int)(nudSampInt.Value * 1000);
        }

        /// <summary>
        /// Pause halts the timer in any state. When coming from a stopped state, it re-enters
        /// trajectory mode without running and, if nothing has been processed, positions on the
        /// first vector so there is data to show.
        /// </summary>
        private void btPause_Click(object sender, System.EventArgs e)
        {
            turboBoost = false;
            timer.Stop();
            if (somParams.uiParams.trajStopped)
            {
                somParams.uiParams.trajStopped = false;
                ResizeDataViews(false);
                if (somParams.usageParams.currentIndex < 0)
                {
                    somParams.usageParams.currentIndex = 0;
                    JumpToDataVector();
                }
                DrawSOM(true);
            }
            
            trajProgress.MarqueeAnimationSpeed = 400000;
        }

        /// <summary>
        /// The redraw is skipped while dataBeingPrepared is set, which avoids drawing during bulk
        /// control updates.
        /// </summary>
        private void nudTrajLen_ValueChanged(object sender, System.EventArgs e)
        {
            somParams.usageParams.trajectoryLength = (int)nudTrajLen.Value;
            if (!dataBeingPrepared)
                DrawSOM();
        }

        private void btJump_Click(object sender, System.EventArgs e)
        {
            // The jump control counts vectors from 1, while currentIndex counts from 0; a value of
            // 1 selects index 0.
            somParams.usageParams.currentIndex = (int)nudJumpToDataVector.Value - 1;

            JumpToDataVector();
        }

        /// <summary>
        /// Makes currentIndex the current test vector and ensures it has a trajectory point, then
        /// shows its data and redraws. The entry in trajPoints with index i holds the BMU of vector
        /// i, and -1 marks vectors without a BMU.
        /// </summary>
        private void JumpToDataVector()
        {
            somIf.SetTestIndex(somParams.usageParams.currentIndex);

            // In case some data inbetween (was invalid) was never processed, process it now
            if (somParams.usageParams.trajPoints.Count <= somParams.usageParams.currentIndex ||
                (int)somParams.usageParams.trajPoints[somParams.usageParams.currentIndex] < 0)
            {
                // Pads the gap with -1 entries. Example: with Count 3 and currentIndex 6, indices
                // 3, 4 and 5 get -1, Count becomes 6, and the new BMU is then appended as entry 6.
                // An existing -1 entry is instead replaced in place.
                for (int i = somParams.usageParams.trajPoints.Count; i < somParams.usageParams.currentIndex; i++)
                somParams.usageParams.InsertTrajPoint(-1);
                
                somIf.TestSOM(somParams.usageParams.currentIndex);
                vis.AddBmuHit(somIf.GetBMU());
                if (somParams.usageParams.trajPoints.Count == somParams.usageParams.currentIndex)
                    somParams.usageParams.InsertTrajPoint(somIf.GetBMU());
                else
                    somParams.usageParams.ReplaceTrajPoint(somParams.usageParams.currentIndex, somIf.GetBMU());
            }

            PopulateSampledData(somParams.usageParams.currentIndex);
            DrawSOM(true);
        }

        private void sOMInfoToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // A new info box is created on each click, sized to the current data dimension.
            somInfo = new SOMInfoBox(somParams, somIf.GetDataDim());
            somInfo.Show();
        }

        /// <summary>
        /// Sends the selected list index and its checked state to uiParams, then redraws. It is
        /// ignored while dataBeingPrepared is set. The EventArgs are not used, which lets the
        /// double-click and key-press handlers pass null.
        /// </summary>
        private void clbVisualizations_SelectedValueChanged(object sender, System.EventArgs e)
        {
            if (dataBeingPrepared)
                return;
            somParams.uiParams.ChangeVisualizationFlags(clbVisualizations.SelectedIndex, 
                        clbVisualizations.CheckedIndices.Contains(clbVisualizations.SelectedIndex));
            DrawSOM();
        }

        private void clbVisualizations_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            clbVisualizations_SelectedValueChanged(sender, null);
        }

        private void clbVisualizations_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            clbVisualizations_SelectedValueChanged(sender, null);
        }

        /// <summary>
        /// Fills in the context menu for the visualization under the mouse, either a slice in the
        /// map picture or an entry in the list. Opening is cancelled when nothing is under the
        /// mouse. The chosen index is kept in selectedVisualization (and selectedSlice for the
        /// picture) for the menu item handlers.
        /// </summary>
        private void visContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            VisItem visItem = null;

            if (visContextMenuStrip.SourceControl == picBoxVis)
            {
                prevMouseX = picBoxVis.PointToClient(Form.MousePosition).X;
                prevMouseY = picBoxVis.PointToClient(Form.MousePosition).Y;

                if (picBoxVis.Image == null)
                {
                    e.Cancel = true;
                    return;
                }
                // A negative slice means the click fell outside every drawn slice.
                int selSlice = vis.DetermineSliceAtMouseCoordinates(prevMouseX, prevMouseY);
                if (selSlice < 0)
                {
                    e.Cancel = true;
                    return;
                }
                // Visualize the slice
                int k = 0, j = 0;
                // Slices are drawn only for visualizations that are checked or selected, in list
                // order. This loop turns the slice number into a list index. Example: list [A
                // checked, B off, C selected] with selSlice 1 skips B and stops at C, giving k=2.
                foreach (VisItem cur in somParams.uiParams.visualizations)
                {
                    if (cur.isChecked || cur.isSelected)
                        if (j++ == selSlice)
                            break;
                    k++;
                }
                selectedVisualization = k;
                selectedSlice = selSlice;
                // The slice highlight is drawn straight onto the existing bitmap. Reassigning
                // Image makes the picture box repaint.
                Graphics graph = Graphics.FromImage(somVisBitmap);
                vis.DrawSliceSelector(graph, selSlice, false);
                graph.Dispose();
                picBoxVis.Image = somVisBitmap;

                visItem = (VisItem)somParams.uiParams.visualizations[k];
            }
            else
            {
                prevMouseX = clbVisualizations.PointToClient(Form.MousePosition).X;
                prevMouseY = clbVisualizations.PointToClient(Form.MousePosition).Y;
                int vi = clbVisualizations.IndexFromPoint(prevMouseX, prevMouseY);
                if (vi < 0)
                {
                    e.Cancel = true;
                    return;
                }
                // Selecting the item under the mouse keeps the list selection in step with the
                // menu target.
                selectedVisualization = clbVisualizations.SelectedIndex = vi;
                visItem = (VisItem)somParams.uiParams.visualizations[selectedVisualization];
            }

            // Maximize is offered when nothing is maximized yet, or when more than one slice
            // exists to toggle between.
            toggleMaximizeToolStripMenuItem.Enabled = !toggleMaximizeSelectedVis || somParams.uiParams.sliceCount > 1;
            // Opening from the list sets both values to the same index, so hiding is enabled only
            // when opened from a slice other than the list's selected item.
            hideVisualizationToolStripMenuItem.Enabled = selectedVisualization != clbVisualizations.SelectedIndex;
            editSelectedToolStripMenuItem.Visible = visItem.type == VisType.PrmLevel;
            clearBMUHitsToolStripMenuItem.Visible = visItem.type == VisType.BmuHistogram;
            labelClustersToolStripMenuItem.Visible = visItem.type == VisType.ClusterDetection;
            deleteVisualizationToolStripMenuItem.Visible = visItem.type == VisType.ClusterDetection;
            toolStripOpSeparator.Visible = visItem.type == VisType.PrmLevel || visItem.type == VisType.BmuHistogram || visItem.type == VisType.ClusterDetection;
            // On a U-matrix, the grid option is disabled while neuron joints are shown.
            showGridToolStripMenuItem.Enabled = visItem.type != VisType.Umatrix || !visItem.showNeuronJoints;

            showTrajectoryToolStripMenuItem.Checked = visItem.showTrajectory;
            showNeuronJointsToolStripMenuItem.Visible = visItem.type == VisType.Umatrix;
            showNeuronJointsToolStripMenuItem.Checked = visItem.showNeuronJoints;
            showNeuronLabelsToolStripMenuItem.Checked = visItem.showNeuronLabels;
            // For cluster detection, the showData flag controls cluster labels, so the same menu
            // item is renamed.
            if (visItem.type == VisType.ClusterDetection)
                showDataToolStripMenuItem.Text = "Show Cluster Labels";
            else
                showDataToolStripMenuItem.Text = "Show Data";
            showDataToolStripMenuItem.Checked = visItem.showData;
            showPaletteToolStripMenuItem.Checked = visItem.showPalette;
            showGridToolStripMenuItem.Checked = visItem.showGrid;
        }

        private void editSelectedToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // The label form is given the visualization index so the edited name can be written
            // back to that entry by EnterLabelFinished.
            enterLabel = new EnterLabelForm(LabelType.ParameterLevelLabel, selectedVisualization, "", 
                            ((VisItem)somParams.uiParams.visualizations[selectedVisualization]).name);
            enterLabel.Owner = this;
            enterLabel.Show();
        }
        public void EnterLabelFinished(int index, string label)
        {
            // Flags that a parameter-level name was edited by hand, then renames the visualization
            // and refreshes the list so the new name shows.
            somParams.uiParams.isPrmLevLabelEdited = true;
            ((VisItem)somParams.uiParams.visualizations[index]).name = label;
            UpdateVisualizationsListBox();
            DrawSOM();
        }
        public void EnterNeuronLabelFinished(int index, string label)
        {
            // The label array is created on first use with one slot per neuron (xDim*yDim), so
            // index must lie within that grid.
            if (somParams.uiParams.neuronLabels == null)
            {
                somParams.uiParams.neuronLabels = new string[somParams.initParams.xDim * somParams.initParams.yDim];
            }
            somParams.uiParams.neuronLabels[index] = label;

            DrawSOM();
        }
        /// <summary>
        /// Rebuilds the parameter-level labels from the included database columns when column names
        /// are imported. Numbering counts included columns only: columns [a in, b out, c in] give
        /// "P1: a" and "P2: c".
        /// </summary>
        public void StoreImportedPrmLevLabels()
        {
            somParams.uiParams.importedPrmLevelLabels.Clear();
            int j = 0;
            int prmNumber = 0;
            for (j = 0; j < somParams.trainParams.dbSetting.columnFilter.Count; j++)
            {
                if (somParams.uiParams.dataSourceDb && ((FilterColumnItem)somParams.trainParams.dbSetting.columnFilter[j]).isIncluded)
                {
                    if (somParams.trainParams.dbSetting.importColumnNames)
                        somParams.uiParams.AddImportedPrmLevel("P" + (++prmNumber) + ": " + 
                                        ((FilterColumnItem)somParams.trainParams.dbSetting.columnFilter[j]).name);
                }
            }
            // When no names were imported, one empty label per data dimension is added so every
            // parameter level still has an entry.
            if (somParams.uiParams.importedPrmLevelLabels.Count == 0)
            {
                int vecWidth = somIf.GetDataDim();
                for (j = 0; j < vecWidth; j++)
                    somParams.uiParams.AddImportedPrmLevel("");
            }
        }

        private void clusterDetectionToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // somParams and vis are passed by reference so the detection form works on the live
            // objects.
            clusterDetect = new ClusterDetectionForm(ref somParams, ref vis);
            clusterDetect.Owner = this;
            clusterDetect.Show();
            // NaN is tested separately because a NaN quantization error would fail the > 0.5
            // comparison and not trigger the warning.
            if (((IteratorResults)somParams.iterResAl[somParams.iterParams.somSourceIndex]).traQE > 0.5 ||
                Double.IsNaN(((IteratorResults)somParams.iterResAl[somParams.iterParams.somSourceIndex]).traQE))
                MessageBox.Show("Cluster detection results may be incorrect as it appears (TRA QE>0.5 or not valid) " +
                    "that the map is not properly trained.",
                    "Warning!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
        /// <summary>
        /// On the first completion, a cluster-detection visualization is inserted at the top of the
        /// list. Later completions only copy the label setting to each existing cluster-detection
        /// entry, so no duplicate is added.
        /// </summary>
        public void ClusterDetectionFinished()
        {
            if (!somParams.uiParams.clusterDetectionCalculated)
            {
                somParams.uiParams.clusterDetectionCalculated = true;
                
                somParams.uiParams.InsertVisualization(0, "Cluster Detection", VisType.ClusterDetection, -1, true, false);
                ((VisItem)somParams.uiParams.visualizations[0]).showData = somParams.uiParams.clusterDetShowLabels;
                UpdateVisualizationsListBox();
                DrawSOM();
            }
            else
            {
                for (int i = 0; i < somParams.uiParams.visualizations.Count; i++)
                    if (((VisItem)somParams.uiParams.visualizations[i]).type == VisType.ClusterDetection)
                        ((VisItem)somParams.uiParams.visualizations[i]).showData = somParams.uiParams.clusterDetShowLabels;
                DrawSOM();
            }
        }

        private void showTrajectoryToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showTrajectory = showTrajectoryToolStripMenuItem.Checked;
            // A full refresh is used here so the trajectory status text is updated too.
            DrawSOM(true);
        }

        private void showDataToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            ((VisItem)somParams.uiParams.visualizations[selectedVisualization]).showData = showDataToolStripMenuItem.Checked;
            DrawSOM();
        }

        private void dataSelectionToolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            // Only one usage form is shown at a time. The DbHandler is created once and shared by
            // reference, so the online sampling in timer_Tick uses the same handler.
            if (somUsage == null || !somUsage.Visible) // Open only one instance
            {
                if (usageData == null) 
                    usageData = new DbHandler();
                somUsage = new SOMUsageForm(ref somParams, somIf.GetDataDim(), ref usageData);
                somUsage.Owner = this;
                somUsage.Show();
            }
        }

        private void startToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            btStart_Click(sender, e);
        }

        private void pauseToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            btPause_Click(sender, e);
        }

        private void stopToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            btStop_Click(sender, e);       
        }

        private void clearBMUHitsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            DialogResult res = MessageBox.Show("Are you sure you want to clear all BMU hits?", 
                "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (res == DialogResult.Yes)
            {
                vis.ClearBMUHistogram();
                DrawSOM();
            }
        }

        /// <summary>
        /// Shows the stored test vector at dataIndex in the sampled-data list; components flagged
        /// invalid show "N/A". A negative index clears every value instead of reading data, and
        /// lvSampledData must have one row per data dimension.
        /// </summary>
        private unsafe void PopulateSampledData(int dataIndex)
        {
            float[] somData = new float[somIf.GetDataDim()];
            bool[] dataValid = new bool[somData.GetLength(0)];
            if (dataIndex >= 0)
            {
                fixed (float* p = somData)
                {
                    fixed (bool* p1 = dataValid)
                    {
                        somIf.GetTestData(dataIndex, p, p1);
                    }
                }
            }
            for (int i = 0; i < somData.GetLength(0); i++)
            {
                if (dataIndex >= 0)
                    lvSampledData.Items[i].SubItems[1].Text = (dataValid[i] ? String.Format("{0:0.00000}", somData[i]) : "N/A");
                else
                    lvSampledData.Items[i].SubItems[1].Text = "";
            }
        }

        private void jumpToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            btJump_Click(sender, e);
        }

        /// <summary>
        /// Applies the current togglePrmLevels value to every parameter-level visualization and
        /// then flips it, so successive clicks alternately check and uncheck them all.
        /// </summary>
        private void showAllParameterLevelsToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < somParams.uiParams.visualizations.Count; i++)
                if (((VisItem)somParams.uiParams.visualizations[i]).type == VisType.PrmLevel)
                    ((VisItem)somParams.uiParams.visualizations[i]).isChecked = togglePrmLevels;
            // The slice count is recalculated because the set of checked visualizations changed.
            somParams.uiParams.UpdateSliceCount();
            UpdateVisualizationsListBox();
            togglePrmLevels = !togglePrmLevels;
            DrawSOM();
        }

        private void processAllToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Refuses to start when currentIndex is on the last vector or when a trajectory point
            // already exists for every vector.
            if (somParams.usageParams.totalDataVectors - somParams.usageParams.currentIndex <= 1 ||
                    somParams.usageParams.trajPoints.Count >= somParams.usageParams.totalDataVectors)
            {
                MessageBox.Show("The entire data set has already been processed.", 
                    "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The batch size shown is TurboBoostComponentsAtOneGo divided by the data dimension,
            // using integer division; for example, 1000 components over 7 dimensions gives 142
            // vectors per refresh.
            DialogResult res = MessageBox.Show("Do you want to process the entire offline data set from this point (data vector " +
                    ((somParams.usageParams.currentIndex < 0 ? 0 : somParams.usageParams.currentIndex + 1)) + ") forward" + 
                    " and collect all trajectory and BMU histogram information?" +
                    "\t\nShould you choose to proceed, the changes in SOM data will be visualized after every " +
                    TurboBoostComponentsAtOneGo / somIf.GetDataDim() + " processed data vectors.", 
                    "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (res == DialogResult.Yes)
                ProcessAllData();
        }

        /// <summary>
        /// Works like btStart_Click but turns on turbo mode, so each tick processes turboBoostJump
        /// vectors. Nothing happens unless the SOM is running.
        /// </summary>
        private void ProcessAllData()
        {
            if (somParams.uiParams.somRunning)
            {
                somParams.uiParams.trajStopped = false;
                ResizeDataViews(false);

                elapsedTime = (int)(nudSampInt.Value * 1000); // Sample right away

                timer.Start();

                trajProgress.Visible = true;
                trajProgress.MarqueeAnimationSpeed = 400;

                turboBoost = true;
                turboBoostJump = TurboBoostComponentsAtOneGo / somIf.GetDataDim();
            }
        }

        /// <summary>
        /// Stepping works only in trajectory mode. A forward step stops at the last index
        /// (totalDataVectors-1), and JumpToDataVector computes the BMU if that vector has none yet.
        /// </summary>
        private void oneStepForwardToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (somParams.uiParams.trajStopped)
                return;

            if (somParams.usageParams.currentIndex < somParams.usageParams.totalDataVectors - 1)
            {
                somParams.usageParams.currentIndex++;
                JumpToDataVector();
            }
            else 
                MessageBox.Show("Reached the end of the data set.", 
                    "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// A backward step stops at index 0. Earlier vectors usually already have trajectory
        /// points, so they are only shown again, while -1 entries are recomputed by
        /// JumpToDataVector.
        /// </summary>
        private void oneStepBackToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            if (somParams.uiParams.trajStopped)
                return;

            if (somParams.usageParams.currentIndex > 0)
            {
                somParams.usageParams.currentIndex--;
                JumpToDataVector();
            }
            else
                MessageBox.Show("Reached the beginning of the data set.", 
                    "Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
