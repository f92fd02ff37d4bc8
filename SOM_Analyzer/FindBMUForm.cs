/*
 * Lets the user type one value per parameter-level component of a data vector and then asks the
 * owning MainForm to find the best matching unit for it. The constructor loads one list row per
 * PrmLevel visualization from the stored vector, and a single text box floats over the Value cell
 * of the selected row to act as its editor. PlaceTextBox moves that box whenever the selection,
 * scroll position, column widths or form size change, and writes the box's text back to the row it
 * leaves. Execute checks that every non-empty cell parses as a double, stores the strings back
 * into the parameters, and then shows the returned BMU values and grid position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Data_Mediator;

namespace SOM_Analyzer
{
    public class FindBMUForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Row whose Value cell the text box is editing; keyboard navigation and selection changes
        /// keep it in step with the list selection.
        /// </summary>
        private int compInEdit;
        private SOMParameters _somParams;
        /// <summary>
        /// Row the text box was last placed on, kept so its text can be committed when the box
        /// moves; -1 means nothing has been placed yet.
        /// </summary>
        private int prevCompInEdit = -1;

        public FindBMUForm(ref SOMParameters somParams)
        {
            _somParams = somParams;
            InitializeComponent();
            // Counts only the PrmLevel rows added, so findBMUDataVector is indexed by row position
            // and not by position in the visualizations list.
            int i = 0;

            //Fill lvDataVector
            foreach (VisItem vItem in somParams.uiParams.visualizations)
            {
                if (vItem.type == VisType.PrmLevel)
                {
                    lvDataVector.Items.Add(vItem.name);
                    lvDataVector.Items[i].SubItems.Add(_somParams.uiParams.findBMUDataVector[i]);
                    lvDataVector.Items[i++].SubItems.Add("N/A");
                }
            }

            // Fails if no PrmLevel visualization exists, because the list is then empty.
            lvDataVector.Items[0].Selected = true;
            tbEditComp.Select();

            //Place the text box on resizing only once the items exist (layout resizes the form before)
            this.lvDataVector.ColumnWidthChanged += new System.Windows.Forms.ColumnWidthChangedEventHandler(this.lvDataVector_ColumnWidthChanged);
            this.Resize += new System.EventHandler(this.FindBMUForm_Resize);
        }

        /// <summary>
        /// Positions tbEditComp over column 1 of a row, in form coordinates; with scrollToSelection
        /// it scrolls to show compInEdit, otherwise it keeps the list's scroll position and pulls
        /// the selection into the visible rows instead.
        /// </summary>
        private void PlaceTextBox(int comp, bool scrollToSelection)
        {
            //SIMULATE SELECTION BEFORE PLACING THE TEXT BOX
            if (lvDataVector.SelectedIndices.Count == 0)
                lvDataVector.Items[compInEdit].Selected = true;

            // Commits the edit of the row being left; without this, typed text would be lost when
            // the selection moves.
            if (compInEdit != prevCompInEdit && prevCompInEdit >= 0)
                lvDataVector.Items[prevCompInEdit].SubItems[1].Text = tbEditComp.Text;
            prevCompInEdit = compInEdit;

            Rectangle rect = lvDataVector.TopItem.Bounds;
            int bottomOffset;

            rect.X += (lvDataVector.Columns[0].Width +
                        lvDataVector.Margin.Left);

            if (scrollToSelection)
            {
                // Visible row count is (client height - top of first row) / row height; for
                // example, with height 263, top 25 and row height 17 that gives 14 rows, so row 20
                // with TopItem 0 sets TopItem to 21 - 14 = 7 and row 20 becomes the last visible
                // row.
                if (lvDataVector.TopItem.Index > compInEdit)
                {
                    lvDataVector.TopItem = lvDataVector.Items[compInEdit];
                }
                else if (compInEdit >= lvDataVector.TopItem.Index +
                    ((lvDataVector.ClientSize.Height - lvDataVector.TopItem.Bounds.Top) /
                     lvDataVector.TopItem.Bounds.Height))
                {
                    lvDataVector.TopItem =
                        lvDataVector.Items[(compInEdit + 1) -
                                    ((lvDataVector.ClientSize.Height - lvDataVector.TopItem.Bounds.Top) /
                                     lvDataVector.TopItem.Bounds.Height)];
                }
            }
            else
            {
                bottomOffset = 1;
                if (lvDataVector.SelectedIndices[0] == 0)
                {
                    bottomOffset = 0;
                }

                // Selecting a row here raises SelectedIndexChanged, which re-enters this method
                // with scrolling before the rest of this call runs.
                if (lvDataVector.SelectedIndices[0] >= lvDataVector.TopItem.Index +
                                                ((lvDataVector.ClientSize.Height - lvDataVector.TopItem.Bounds.Top) /
                                                 lvDataVector.TopItem.Bounds.Height))
                {
                    lvDataVector.Items[(lvDataVector.TopItem.Index - bottomOffset) +
                                       ((lvDataVector.ClientSize.Height - lvDataVector.TopItem.Bounds.Top) /
                                        lvDataVector.TopItem.Bounds.Height)].Selected = true;
                }
                else if (lvDataVector.SelectedIndices[0] < lvDataVector.TopItem.Index)
                {
                    lvDataVector.Items[lvDataVector.TopItem.Index].Selected = true;
                }

                comp = lvDataVector.SelectedIndices[0];
            }


            // Moves the box down one row height for each row between the top visible row and the
            // target row.
            rect.Y += (lvDataVector.TopItem.Bounds.Height *
                        (comp - lvDataVector.TopItem.Index));

            // Clamps the box to the visible width to the right of column 0 so it doesn't spill
            // past the list's client area.
            if ((lvDataVector.ClientSize.Width -
                lvDataVector.TopItem.Bounds.X -
                lvDataVector.Columns[0].Width) >
                lvDataVector.Columns[1].Width)
            {
                rect.Width = lvDataVector.Columns[1].Width;
            }
            else
            {
                rect.Width = lvDataVector.ClientSize.Width -
                             lvDataVector.TopItem.Bounds.X -
                             lvDataVector.Columns[0].Width;
            }

            // A negative X means the list is scrolled horizontally past column 1's left edge, so
            // the box is trimmed and pinned to the left edge.
            if (rect.X < 0)
            {
                rect.Width = rect.Width + rect.X;
                rect.X = 0;
            }
            // The box is a child of the form and not of the list, so list-relative coordinates are
            // shifted by the list's location.
            rect.X += lvDataVector.Location.X;
            rect.Y += lvDataVector.Location.Y;
            // Loads the text of compInEdit, not of comp, so this matches the displayed row only
            // when the two agree.
            tbEditComp.Text = lvDataVector.Items[compInEdit].SubItems[1].Text;
            tbEditComp.Bounds = rect;
            tbEditComp.SelectAll();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lvDataVector_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lvDataVector.SelectedIndices.Count > 0)
            {
                // Stores the new row before placing the box so that PlaceTextBox commits the text
                // of the previous row.
                PlaceTextBox(compInEdit = lvDataVector.SelectedIndices[0], true);
                return;
            }
        }


        private void tbEditComp_KeyPress(object sender, KeyPressEventArgs e)
        {
        }


        private void tbEditComp_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down move the edited row by selecting it; the selection change repositions
            // the box and commits the text. Handled stops the text box from using the keys itself.
            if (e.KeyValue == (int)Keys.Up)
            {
                if (compInEdit > 0)
                    lvDataVector.Items[--compInEdit].Selected = true;
                e.Handled = true;
            }
            else if (e.KeyValue == (int)Keys.Down)
            {
                if (compInEdit < lvDataVector.Items.Count - 1)
                    lvDataVector.Items[++compInEdit].Selected = true;
                e.Handled = true;
            }
        }

        private void tbEditComp_Validated(object sender, EventArgs e)
        {
        }

        private void lvDataVector_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            PlaceTextBox(compInEdit, false);
        }

        private void FindBMUForm_Resize(object sender, EventArgs e)
        {
            PlaceTextBox(compInEdit, false);
        }


        private void tbEditComp_Validating(object sender, CancelEventArgs e)
        {
        }

        private void btExecute_Click(object sender, EventArgs e)
        {
            int nullCount = 0, i = 0;
            double[] dataVectorIn = new double[_somParams.uiParams.findBMUDataVector.Length];
            string[] BMUStrVal;

            //Confirm that no invalid double strings remains in the parameter columns
            lvDataVector.Items[compInEdit].SubItems[1].Text = tbEditComp.Text;
            try
            {
                for (i = 0; i < lvDataVector.Items.Count; i++)
                {
                    lvDataVector.Items[i].SubItems[1].Text = lvDataVector.Items[i].SubItems[1].Text.Trim();
                    if (lvDataVector.Items[i].SubItems[1].Text != "")
                        dataVectorIn[i] = Convert.ToDouble(lvDataVector.Items[i].SubItems[1].Text);
                    else
                        nullCount++;
                }
                PlaceTextBox(compInEdit, false);

                // Blank cells are allowed, but at least one component must have a value.
                if (nullCount == lvDataVector.Items.Count)
                {
                    MessageBox.Show("BMU search cannot be conducted unless at least one " +
                                "data component is entered.", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                    return;
                }
            }
            catch (Exception E)
            {
                MessageBox.Show("" + lvDataVector.Items[i].Text + ": " + E.Message, "Error",
                                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            for (i = 0; i < dataVectorIn.Length; i++)
                _somParams.uiParams.findBMUDataVector[i] = lvDataVector.Items[i].SubItems[1].Text;

            BMUStrVal = new string[dataVectorIn.Length];

            ((MainForm)Owner).FindBMUFinished(BMUStrVal); //Param used to save BMU values

            for (i = 0; i < dataVectorIn.Length; i++)
                lvDataVector.Items[i].SubItems[2].Text = BMUStrVal[i];

            if (_somParams.uiParams.neuronSelector >= 0)
            {
                lbInfo.ForeColor = Color.Green;
                // neuronSelector is a row-major neuron index shown as 1-based (x, y); for example,
                // with xDim 10 and index 23 this gives (4, 3).
                lbInfo.Text = "BMU (" + (_somParams.uiParams.neuronSelector % _somParams.initParams.xDim + 1) + ", "
                                + (_somParams.uiParams.neuronSelector / _somParams.initParams.xDim + 1)
                                + ") found for the given data vector";
            }
            else
            {
                lbInfo.ForeColor = Color.Maroon;
                lbInfo.Text = "No BMU found for the given data vector";
            }
        }


        private void btClear_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < lvDataVector.Items.Count; i++)
            {
                lvDataVector.Items[i].SubItems[1].Text = "";
                lvDataVector.Items[i].SubItems[2].Text = "N/A";
            }

            lbInfo.ForeColor = SystemColors.ControlText;
            lbInfo.Text = "Enter data vector values and click Execute";
            // Repositioning reloads the now-empty cell into the text box as well.
            PlaceTextBox(compInEdit, false);
        }

        private void lvDataVector_Enter(object sender, EventArgs e)
        {
            // Sends focus on to the text box, so typing always edits the selected cell and never
            // goes to the list.
            tbEditComp.Select();
        }

        private void lvDataVector_ScrollEvent(object sender, EventArgs e)
        {
            //Keep the tbEditComp at the selected component position recalculating based on new top item
            PlaceTextBox(compInEdit, false);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        private void InitializeComponent()
        {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindBMUForm));
        this.btExecute = new System.Windows.Forms.Button();
        this.btCancel = new System.Windows.Forms.Button();
        this.btClear = new System.Windows.Forms.Button();
        this.lbInfo = new System.Windows.Forms.Label();
        this.tbEditComp = new System.Windows.Forms.TextBox();
        this.lvDataVector = new SOM_Analyzer.ListViewEx();
        this.PrmLevel = new System.Windows.Forms.ColumnHeader();
                this.Value = new System.Windows.Forms.ColumnHeader();
                this.BMUValue = new System.Windows.Forms.ColumnHeader();
                this.SuspendLayout();
                // 
                // btExecute
                // 
                this.btExecute.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
                this.btExecute.Location = new System.Drawing.Point(78, 305);
                this.btExecute.Name = "btExecute";
                this.btExecute.Size = new System.Drawing.Size(75, 23);
                this.btExecute.TabIndex = 3;
                this.btExecute.Text = "Execute";
                this.btExecute.UseVisualStyleBackColor = true;
                this.btExecute.Click += new System.EventHandler(this.btExecute_Click);
                // 
                // btCancel
                // 
                this.btCancel.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Right)));
                this.btCancel.Location = new System.Drawing.Point(159, 305);
                this.btCancel.Name = "btCancel";
                this.btCancel.Size = new System.Drawing.Size(75, 23);
                this.btCancel.TabIndex = 4;
                this.btCancel.Text = "Cancel";
                this.btCancel.UseVisualStyleBackColor = true;
                this.btCancel.Click += new System.EventHandler(this.btClose_Click);
                // 
                // btClear
                // 
                this.btClear.Anchor=((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom|System.Windows.Forms.AnchorStyles.Left)));
                this.btClear.Location = new System.Drawing.Point(12, 305);
                this.btClear.Name = "btClear";
                this.btClear.Size = new System.Drawing.Size(50, 23);
                this.btClear.TabIndex = 2;
                this.btClear.Text = "Clear";
                this.btClear.UseVisualStyleBackColor = true;
                this.btClear.Click += new System.EventHandler(this.btClear_Click);
                // 
                // lbInfo
                // 
                this.lbInfo.AutoSize = true;
                this.lbInfo.Location = new System.Drawing.Point(12, 13);
                this.lbInfo.Name = "lbInfo";
                this.lbInfo.Size = new System.Drawing.Size(211, 13);
                this.lbInfo.TabIndex = 5;
                this.lbInfo.Text = "Enter data vector values and click Execute";
                // 
                // tbEditComp
                // 
                this.tbEditComp.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.tbEditComp.Location = new System.Drawing.Point(137, 74);
                this.tbEditComp.Name = "tbEditComp";
                this.tbEditComp.Size = new System.Drawing.Size(100, 20);
                this.tbEditComp.TabIndex = 1;
                this.tbEditComp.TabStop = false;
                this.tbEditComp.Validated += new System.EventHandler(this.tbEditComp_Validated);
                this.tbEditComp.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbEditComp_KeyDown);
                this.tbEditComp.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbEditComp_KeyPress);
                this.tbEditComp.Validating += new System.ComponentModel.CancelEventHandler(this.tbEditComp_Validating);
                // 
                // lvDataVector
                // 
                this.lvDataVector.Anchor=((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Bottom)
                            | System.Windows.Forms.AnchorStyles.Left)
                            | System.Windows.Forms.AnchorStyles.Right)));
                this.lvDataVector.BackColor = System.Drawing.Color.Cornsilk;
                this.lvDataVector.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PrmLevel,
            this.Value,
            this.BMUValue});
                this.lvDataVector.FullRowSelect = true;
                this.lvDataVector.GridLines = true;
                this.lvDataVector.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
                this.lvDataVector.HideSelection = false;
                this.lvDataVector.Location = new System.Drawing.Point(12, 36);
                this.lvDataVector.MultiSelect = false;
                this.lvDataVector.Name = "lvDataVector";
                this.lvDataVector.ShowGroups = false;
                this.lvDataVector.Size = new System.Drawing.Size(222, 263);
                this.lvDataVector.TabIndex = 0;
                this.lvDataVector.UseCompatibleStateImageBehavior = false;
                this.lvDataVector.View = System.Windows.Forms.View.Details;
                this.lvDataVector.ScrollEvent += new System.EventHandler(this.lvDataVector_ScrollEvent);
                this.lvDataVector.SelectedIndexChanged += new System.EventHandler(this.lvDataVector_SelectedIndexChanged);
                this.lvDataVector.Enter += new System.EventHandler(this.lvDataVector_Enter);
                // 
                // PrmLevel
                // 
                this.PrmLevel.Text = "Parameter Level";
                this.PrmLevel.Width = 125;
                // 
                // Value
                // 
                this.Value.Text = "Value";
                this.Value.Width = 90;
                // 
                // BMUValue
                // 
                this.BMUValue.Text = "BMU Value";
                this.BMUValue.Width = 90;
                // 
                // FindBMUForm
                // 
                this.AcceptButton = this.btExecute;
                this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
                this.ClientSize = new System.Drawing.Size(246, 340);
                this.Controls.Add(this.tbEditComp);
                this.Controls.Add(this.lbInfo);
                this.Controls.Add(this.lvDataVector);
                this.Controls.Add(this.btCancel);
                this.Controls.Add(this.btExecute);
                this.Controls.Add(this.btClear);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MinimumSize = new System.Drawing.Size(188, 166);
                this.Name = "FindBMUForm";
                this.Text = "Find Best Matching Unit";
                this.ResumeLayout(false);
                this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button btExecute;
        private System.Windows.Forms.ColumnHeader PrmLevel;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.ColumnHeader BMUValue;
        /// <summary>
        /// ListViewEx supplies ScrollEvent, which the plain ListView lacks and which keeps the
        /// editor box aligned while scrolling.
        /// </summary>
        private ListViewEx lvDataVector;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Button btClear;
        private System.Windows.Forms.Label lbInfo;
        private System.Windows.Forms.TextBox tbEditComp;
        private System.ComponentModel.IContainer components;
        #endregion

    }
}
