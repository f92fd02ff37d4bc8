/*
 * Lets the user edit data selection rules for the first effective column of a database setting and
 * previews which parameter names those rules select. Rules are match patterns with an optional NOT
 * and an AND/OR link. They sit either in one general list or inside named contexts, each of which
 * holds its own list. The constructor clones the caller's setting, so every edit goes to
 * `_dbSetting`, and only Ok copies `effectiveColumns[0]` back and notifies the owning
 * `DbOperationsForm`. The `tvRegExpressions` tree mirrors the rule lists by position, so node
 * indexes equal list indexes and each add, modify and delete changes both in step.
 * `RefreshSourceData` and `RefreshSelectedData` walk the names supplied by the `DbHandler` to fill
 * the two preview trees, which can be capped at `DataViewUpdateLimit` items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Data_Mediator;

namespace SOM_Analyzer
{
    /// <summary>
    /// Dialog that edits a cloned `DbSetting`, so Cancel leaves the caller's object untouched.
    /// </summary>
    public class DataSelectionForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TreeView tvRegExpressions;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox gbDataBeforeAndAfter;
        private System.Windows.Forms.TextBox tbContextName;
        private System.Windows.Forms.Label lbContextName;
        private System.Windows.Forms.TreeView tvTargetData;
        private System.Windows.Forms.TreeView tvSourceData;
        private System.Windows.Forms.Label lbArrow;
        private System.Windows.Forms.GroupBox gbContexts;
        private System.Windows.Forms.CheckBox cbAddJoinOpToContextName;
        private System.Windows.Forms.GroupBox gbDataSelection;
        private System.Windows.Forms.Button btDeleteItem;
        private System.Windows.Forms.Button btAddContext;
        private System.Windows.Forms.Button btAddRule;
        private System.Windows.Forms.GroupBox gbLogicalOp;
        private System.Windows.Forms.TextBox tbRegExp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbOr;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.CheckBox cbNot;
        private System.Windows.Forms.Button btModify;
        private System.Windows.Forms.CheckBox cbLimitDataUpdate;
        private System.Windows.Forms.Button btRefreshData;

        /// <summary>
        /// Maximum number of names added to a preview tree while `cbLimitDataUpdate` is checked;
        /// the checkbox caption repeats this number as fixed text, so both must change together.
        /// </summary>
        private const int DataViewUpdateLimit = 1000;

        private DbHandler _dbHandler;
        /// <summary>
        /// The caller's setting object; it is written to only in `btOk_Click`.
        /// </summary>
        private DbSetting _dbSettingMain;
        /// <summary>
        /// Working copy that every handler reads and changes; discarding it is how Cancel undoes
        /// edits.
        /// </summary>
        private DbSetting _dbSetting;
        /// <summary>
        /// Handed back to the owner on Ok; the rule editing itself always works on
        /// `effectiveColumns[0]`.
        /// </summary>
        private int _index;  // index of effective column
        /// <summary>
        /// `RefreshSelectedData` leaves this at 1 after a refresh that cut the selected list at the
        /// cap and at 0 after one that showed every match; `cbLimitDataUpdate_CheckedChanged` uses
        /// a positive value to decide whether unchecking must rebuild the selected view.
        /// </summary>
        private int pastUIUpdate;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Takes the setting by ref but keeps the reference and a clone. It rebuilds the rule tree
        /// from the clone and fills both preview trees. The general rules go under root node 0 and
        /// the contexts under root node 1.
        /// </summary>
        public DataSelectionForm( DbHandler dbHandler, ref DbSetting dbSetting, int index )
        {
            _dbHandler = dbHandler;
            _dbSettingMain = dbSetting;
            // Cloning here is what lets `btCancel_Click` simply close; all later edits land on
            // this copy.
            _dbSetting = (DbSetting) dbSetting.Clone();     
            _index = index;

            // Must run before the loops below, because it creates the two root nodes they index as
            // `Nodes[0]` and `Nodes[1]`.
            InitializeComponent();

            // initialize the tree view of data query related regular expression setups
            for ( int i = 0; i < ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems.Count; i++ )
                tvRegExpressions.Nodes[0].Nodes.Add( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.GetDataSelectionItemAsString( i ) );

            // Context i becomes `Nodes[1].Nodes[i]`, and rule j of that context becomes its child
            // j, matching the list positions the handlers later use as indexes.
            for ( int i = 0; i < ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).dataContexts.Count; i++ )
            {
                tvRegExpressions.Nodes[1].Nodes.Add( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( i ).name );
                for ( int j = 0; j < ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( i ).dataSelectionItems.Count; j++ )
                    tvRegExpressions.Nodes[1].Nodes[i].Nodes.Add( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( i ).GetDataSelectionItemAsString( j ) );
            }

            tvRegExpressions.ExpandAll();
            // The source view is filled first; the selected view then shows either all matches or,
            // with no criteria set, just a label.
            RefreshSourceData();
            RefreshSelectedData();
        }

        /// <summary>
        /// Closes without copying anything back, so the cloned setting and all its edits are
        /// dropped.
        /// </summary>
        private void btCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void btOk_Click(object sender, System.EventArgs e)
        {
            _dbSettingMain.effectiveColumns[0] = _dbSetting.effectiveColumns[0];  // copy data selection criteria from the cloned setting object
            // The dialog is hidden before the owner is called, so the owner's follow-up runs with
            // this form no longer visible. The cast on the next line requires `Owner` to be a
            // `DbOperationsForm`, otherwise it throws `InvalidCastException`.
            this.Hide();
            ((DbOperationsForm)this.Owner).SetDataSelectionCriteriaFinished( _index, true );
            this.Close();
        }

        /// <summary>
        /// Keeps the arrow label centred and splits the group box between the two preview trees.
        /// With `Width` 820, the arrow's `Left` is (820 − 73) / 2 = 373, `tvSourceData` gets width
        /// 373 − 6 − 6 = 361 and `tvTargetData` starts at 373 + 47 = 420.
        /// </summary>
        private void DataSelectionForm_Resize( object sender, System.EventArgs e )
        {
            this.lbArrow.Left = (this.Width - 73) / 2;
            // Centres the arrow vertically. With the designed group height of 268 this gives (268
            // − 16) / 2 = 126, the same `Top` as in the initial layout.
            this.lbArrow.Top = (this.gbDataBeforeAndAfter.Height - 16) / 2;

            this.tvSourceData.Width = this.lbArrow.Left - this.tvSourceData.Left - 6;
            this.tvTargetData.Left = this.lbArrow.Left + 47;
            this.tvTargetData.Width = this.gbDataBeforeAndAfter.Width - this.tvTargetData.Left - 6;
        }

        /// <summary>
        /// Syncs the editing controls with the selected node. Level 0 is one of the two roots,
        /// level 1 is a general rule or a context, and level 2 is a rule inside a context. Modify
        /// and Delete stay disabled on the roots.
        /// </summary>
        private void tvRegExpressions_AfterSelect( object sender, System.Windows.Forms.TreeViewEventArgs e )
        {
            this.btModify.Enabled = this.tvRegExpressions.SelectedNode.Level != 0;
            this.btDeleteItem.Enabled = this.tvRegExpressions.SelectedNode.Level != 0;

            switch ( tvRegExpressions.SelectedNode.Level )
            {
                // On the general root a new rule is appended after the existing ones, so it needs
                // an operator only when at least one rule already exists. On the Contexts root no
                // rule can be added at all.
                case 0:
                    if ( tvRegExpressions.SelectedNode.Index == 0 )
                    {
                        if ( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems.Count == 0 )
                            gbLogicalOp.Enabled = false;
                        else
                            gbLogicalOp.Enabled = true;
                    }
                    else
                        gbLogicalOp.Enabled = false;
                    break;
                case 1:
                    // A general rule is selected. The first rule (index 0) has no link to a
                    // predecessor, so the operator group is disabled for it.
                    if ( tvRegExpressions.SelectedNode.Parent.Index == 0 )
                    {
                        if ( tvRegExpressions.SelectedNode.Index == 0 )
                            gbLogicalOp.Enabled = false;
                        else
                            gbLogicalOp.Enabled = true;
                        DataContextItem contextItem = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules;
                        tbRegExp.Text = ((DataSelectionItem) contextItem.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).regExp;
                        cbNot.Checked = ((DataSelectionItem) contextItem.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).notOp;
                        // The radio buttons are set only for rules after the first; for the first
                        // rule they keep whatever state they had before.
                        if ( tvRegExpressions.SelectedNode.Index > 0 )
                        {
                            switch ( ((DataSelectionItem)contextItem.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).logicalOp )
                            {
                                case AdvOpLogicalOperation.And:
                                    rbAnd.Checked = true;
                                    break;
                                case AdvOpLogicalOperation.Or:
                                    rbOr.Checked = true;
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A context is selected. Adding a rule here appends to that context, so an
                        // operator is required only if the context already holds rules.
                        if ( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Index ).dataSelectionItems.Count == 0 )
                            gbLogicalOp.Enabled = false;
                        else
                            gbLogicalOp.Enabled = true;
                        // Loads the context's name and suffix flag so Modify can edit them in
                        // place.
                        DataContextItem dci = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Index );
                        tbContextName.Text = dci.name;
                        cbAddJoinOpToContextName.Checked = dci.useJoinOpSuffix;
                    }
                    break;
                // A rule inside a context: same handling as a general rule, with the context found
                // through the parent node's index.
                case 2:
                    if ( tvRegExpressions.SelectedNode.Index == 0 )
                        gbLogicalOp.Enabled = false;
                    else
                        gbLogicalOp.Enabled = true;
                    DataContextItem contextItemSel = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index );
                    tbRegExp.Text = ((DataSelectionItem) contextItemSel.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).regExp;
                    cbNot.Checked = ((DataSelectionItem) contextItemSel.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).notOp;
                    if ( tvRegExpressions.SelectedNode.Index > 0 )
                    {
                        switch ( ((DataSelectionItem)contextItemSel.dataSelectionItems[tvRegExpressions.SelectedNode.Index]).logicalOp )
                        {
                            case AdvOpLogicalOperation.And:
                                rbAnd.Checked = true;
                                break;
                            case AdvOpLogicalOperation.Or:
                                rbOr.Checked = true;
                                break;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Appends a rule either to the general list or to a context, depending on which node is
        /// selected. It adds the text returned by the model call as the new tree node, then re-runs
        /// the preview.
        /// </summary>
        private void btAddRule_Click(object sender, System.EventArgs e)
        {
            // `&&` binds tighter than `||`, so this rejects either no selection or the Contexts
            // root node.
            if ( tvRegExpressions.SelectedNode == null || tvRegExpressions.SelectedNode.Level == 0 && tvRegExpressions.SelectedNode.Index == 1 )
            {
                MessageBox.Show( "To add a data selection rule, first select if it is added under general rules or under a specific context.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            if ( tbRegExp.Text.Trim() == "" )
            {
                MessageBox.Show( "The match pattern of a rule cannot be empty. Cannot add.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // When the group is enabled the new rule is not the first in its list, so it needs AND
            // or OR; with neither radio button checked the rule is refused.
            if ( gbLogicalOp.Enabled == true && !rbAnd.Checked && !rbOr.Checked )
            {
                MessageBox.Show( "A logical operation must be selected. Cannot add.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }
            // With the first rule of the list selected the group is off, yet the new rule would
            // still be appended after it and need an operator. The user is therefore sent to the
            // root node, where the group is enabled.
            if ( gbLogicalOp.Enabled == false && (tvRegExpressions.SelectedNode.Level > 0 && tvRegExpressions.SelectedNode.Index == 0 && tvRegExpressions.SelectedNode.Parent.Index == 0) )
            {
                MessageBox.Show( "Rule cannot be added as it must have a logical operation. Move to the top level and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // When the operator group is disabled (first rule of a list), the stored operator
            // defaults to And.
            AdvOpLogicalOperation logOp = AdvOpLogicalOperation.And;  // plain AND rule
            if ( rbOr.Checked )
                logOp = AdvOpLogicalOperation.Or;  // plain OR rule

            // `Parent` is null only for a root, and the Contexts root was refused above, so this
            // branch covers the general root and any general rule.
            if ( tvRegExpressions.SelectedNode.Parent == null || (tvRegExpressions.SelectedNode.Level == 1 && tvRegExpressions.SelectedNode.Parent.Index == 0) )  // plain criteria, no context
            {
                // The value returned by the model call is used as the node text, so the tree shows
                // the same string as `GetDataSelectionItemAsString`.
                tvRegExpressions.Nodes[0].Nodes.Add( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).AddGeneralDataSelectionRule( logOp, cbNot.Checked, tbRegExp.Text ) );
                tvRegExpressions.SelectedNode = tvRegExpressions.Nodes[0].LastNode;
                tvRegExpressions.SelectedNode.Expand();
                tvRegExpressions.SelectedNode.EnsureVisible();
            }
            else  // inside a context
            {
                // A level 2 node is a rule, so its context is the parent; a level 1 node here is
                // the context itself.
                int contextIndex;
                if ( tvRegExpressions.SelectedNode.Level > 1 )
                    contextIndex = tvRegExpressions.SelectedNode.Parent.Index;
                else
                    contextIndex = tvRegExpressions.SelectedNode.Index;

                tvRegExpressions.Nodes[1].Nodes[contextIndex].Nodes.Add( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).AddDataContextDataSelectionRule( contextIndex, logOp, cbNot.Checked, tbRegExp.Text ) );
                tvRegExpressions.SelectedNode = tvRegExpressions.Nodes[1].Nodes[contextIndex].LastNode;
                tvRegExpressions.SelectedNode.Expand();
                tvRegExpressions.SelectedNode.EnsureVisible();
            }

            // The selected view is rebuilt after every rule change so the preview tracks the
            // rules.
            RefreshSelectedData();
        }

        /// <summary>
        /// Appends a new empty context to both the tree and the model. Names are not checked for
        /// duplicates. The preview is not refreshed, since an empty context adds no rules.
        /// </summary>
        private void btAddContext_Click(object sender, System.EventArgs e)
        {
            if ( tbContextName.Text.Trim() == "" )
            {
                MessageBox.Show( "The context must have a name. Cannot add.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return;
            }

            // Tree and model both append, so the new node's index equals the new context's list
            // index.
            tvRegExpressions.Nodes[1].Nodes.Add( tbContextName.Text );
            ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).AddContext( tbContextName.Text, cbAddJoinOpToContextName.Checked );

            tvRegExpressions.SelectedNode = tvRegExpressions.Nodes[1].LastNode;
            tvRegExpressions.SelectedNode.Expand();
            tvRegExpressions.SelectedNode.EnsureVisible();
        }

        /// <summary>
        /// Writes the edit boxes back to the selected rule or context and updates its node text.
        /// Pattern and operator checks apply only to rules; renaming a context skips them.
        /// </summary>
        private void btModify_Click(object sender, System.EventArgs e)
        {
            if ( (tvRegExpressions.SelectedNode.Level == 1 && tvRegExpressions.SelectedNode.Parent.Index == 0) || (tvRegExpressions.SelectedNode.Level == 2) )
            {
                if ( tbRegExp.Text.Trim() == "" )
                {
                    MessageBox.Show( "The match pattern of a rule cannot be empty. Cannot modify.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }
                if ( gbLogicalOp.Enabled == true && !rbAnd.Checked && !rbOr.Checked )
                {
                    MessageBox.Show( "A logical operation must be selected. Cannot modify.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
                    return;
                }
            }

            // As in `btAddRule_Click`, And is stored unless OR is checked, which covers the first
            // rule where the radio buttons are disabled.
            AdvOpLogicalOperation logOp = AdvOpLogicalOperation.And;  // plain AND rule
            if ( rbOr.Checked )
                logOp = AdvOpLogicalOperation.Or;  // plain OR rule

            switch ( tvRegExpressions.SelectedNode.Level )
            {
                case 1:
                    if ( tvRegExpressions.SelectedNode.Parent.Index == 0 )  // plain criteria, no context
                    {
                        DataContextItem contextItem = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules;
                        // The list item is changed in place and then passed to
                        // `ReplaceGeneralDataSelectionRule` at the same index.
                        DataSelectionItem item = (DataSelectionItem) contextItem.dataSelectionItems[tvRegExpressions.SelectedNode.Index];
                        item.regExp = tbRegExp.Text;
                        item.notOp = cbNot.Checked;
                        item.logicalOp = logOp;
                        ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).ReplaceGeneralDataSelectionRule( tvRegExpressions.SelectedNode.Index, item );
                        // The node text is rebuilt from the model rather than from the text boxes,
                        // so it always matches the stored rule.
                        tvRegExpressions.SelectedNode.Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.GetDataSelectionItemAsString( tvRegExpressions.SelectedNode.Index );
                    }
                    else
                    {
                        ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Index ).name = tbContextName.Text;
                        ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Index ).useJoinOpSuffix = cbAddJoinOpToContextName.Checked;
                        // Only the node text needs updating for a context, because its child rule
                        // nodes are unchanged.
                        tvRegExpressions.SelectedNode.Text = tbContextName.Text;
                    }
                    break;
                case 2:
                    // The context is found through the parent node's index; the rule index is the
                    // node's own index.
                    DataContextItem contextItemSel = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index );
                    DataSelectionItem item2 = (DataSelectionItem) contextItemSel.dataSelectionItems[tvRegExpressions.SelectedNode.Index];
                    item2.regExp = tbRegExp.Text;
                    item2.notOp = cbNot.Checked;
                    item2.logicalOp = logOp;
                    ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).ReplaceDataContextDataSelectionRule( tvRegExpressions.SelectedNode.Parent.Index, tvRegExpressions.SelectedNode.Index, item2 );
                    tvRegExpressions.SelectedNode.Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index ).GetDataSelectionItemAsString( tvRegExpressions.SelectedNode.Index );
                    break;
            }
            RefreshSelectedData();
        }

        /// <summary>
        /// Removes the selected item from the model first, then from the tree. Deleting a context
        /// drops all of its rules with it.
        /// </summary>
        private void btDeleteItem_Click(object sender, System.EventArgs e)
        {
            switch ( tvRegExpressions.SelectedNode.Level )
            {
                case 1:
                    if ( tvRegExpressions.SelectedNode.Parent.Index == 0 )  // plain criteria, no context
                    {
                        ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems.RemoveAt( tvRegExpressions.SelectedNode.Index );
                        // Once the first rule is removed, the former second rule becomes index 0.
                        // Its node is still at `Nodes[1]` because the selected node has not been
                        // removed yet, so its label is regenerated for its new position.
                        if ( tvRegExpressions.SelectedNode.Index == 0 && ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems.Count > 0 )
                            tvRegExpressions.Nodes[0].Nodes[1].Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.GetDataSelectionItemAsString( 0 );
                    }
                    else
                        ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).dataContexts.RemoveAt( tvRegExpressions.SelectedNode.Index );
                    break;
                case 2:
                    ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index ).dataSelectionItems.RemoveAt( tvRegExpressions.SelectedNode.Index );
                    // Same relabelling for a context's new first rule, addressed through the
                    // selected node's parent index.
                    if ( tvRegExpressions.SelectedNode.Index == 0 && ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index ).dataSelectionItems.Count > 0 )
                        tvRegExpressions.Nodes[1].Nodes[tvRegExpressions.SelectedNode.Parent.Index].Nodes[1].Text = ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).GetDataContext( tvRegExpressions.SelectedNode.Parent.Index ).GetDataSelectionItemAsString( 0 );
                    break;
            }
            // The tree node is removed last because the steps above still read its `Index` and
            // `Parent.Index`.
            tvRegExpressions.SelectedNode.Remove();
            RefreshSelectedData();
        }

        /// <summary>
        /// Rebuilds the source preview from every parameter name the `DbHandler` returns. When the
        /// cap is on, at most `DataViewUpdateLimit` names are listed.
        /// </summary>
        private void RefreshSourceData()
        {
            string parameterName;
            int nofShown = 0;
            int nofItems = 0;

            Cursor.Current = Cursors.WaitCursor;

            // Replacing the root node clears all old children at once, and the new root is
            // retitled below.
            if ( tvSourceData.Nodes.Count > 0 )
                tvSourceData.Nodes[0].Remove();
            tvSourceData.Nodes.Add( "" );
            tvSourceData.BeginUpdate();

            // Called with true first, its result ignored. The loop then reads names with false
            // until an empty string comes back.
            _dbHandler.GetParameterName( true );
            while ( (parameterName = _dbHandler.GetParameterName( false )) != "" )
            {
                nofItems++;
                // Counting continues past the cap so the label can show the full total. For
                // example, 2500 names with the cap on list 1000 and read "Source data (1000 / 2500
                // items)".
                if ( cbLimitDataUpdate.Checked == false || nofItems <= DataViewUpdateLimit )
                {
                    nofShown++;
                    tvSourceData.Nodes[0].Nodes.Add( parameterName );
                }
            }

            if ( cbLimitDataUpdate.Checked == false || nofItems <= DataViewUpdateLimit )
                tvSourceData.Nodes[0].Text = "Source data (" + nofItems + " items)";
            else
                tvSourceData.Nodes[0].Text = "Source data (" + nofShown + " / " + nofItems + " items)";

            tvSourceData.Nodes[0].Expand();
            tvSourceData.EndUpdate();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Rebuilds the selected preview by testing every parameter name against a
        /// `RegExpProcessor`. It also colours the general rule nodes by their parse status and
        /// records in `pastUIUpdate` whether the list was cut.
        /// </summary>
        private void RefreshSelectedData()
        {
            bool updateAllItems = true;
            string parameterName;
            int nofShown = 0;
            int nofItems = 0;

            if ( tvTargetData.Nodes.Count > 0 )
                tvTargetData.Nodes[0].Remove();
            tvTargetData.Nodes.Add( "" );

            // With no criteria the label alone says everything is selected; no matching or wait
            // cursor is needed.
            if ( !((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).IsDataSelectionCriteriaSet() )
            {
                tvTargetData.Nodes[0].Text = "Selected data = Source data";
                return;
            }
            Cursor.Current = Cursors.WaitCursor;

            // The processor is built from the general rules only; context rules are not passed to
            // it here.
            RegExpProcessor regExpProc = new RegExpProcessor( ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems );
            for ( int i = 0; i < ((EffectiveColumnItem)_dbSetting.effectiveColumns[0]).generalDataSelectionRules.dataSelectionItems.Count; i++ )
            {
                // A general rule whose pattern `RegExpProcessor` could not parse is shown in red,
                // and one that parsed in the normal text colour.
                if ( regExpProc.GetParseStatus( i ) )
                    tvRegExpressions.Nodes[0].Nodes[i].ForeColor = SystemColors.ControlText;
                else
                    tvRegExpressions.Nodes[0].Nodes[i].ForeColor = Color.Red;
            }

            // When capped, `updateAllItems` becomes false and `pastUIUpdate` becomes 1; it is
            // reset to 0 below if the matches fit within the cap.
            if ( cbLimitDataUpdate.Checked == true )
            {
                if ( pastUIUpdate >= 0 )
                {
                    pastUIUpdate = 1;
                    updateAllItems = false;
                }
                else
                    pastUIUpdate++;
            }

            tvTargetData.BeginUpdate();

            _dbHandler.GetParameterName( true );
            while ( (parameterName = _dbHandler.GetParameterName( false )) != "" )
            {
                // Only names that match are counted, so `nofItems` is the total number of matches,
                // not the source size.
                if ( regExpProc.CheckMatch( parameterName ) )
                {
                    nofItems++;
                    if ( updateAllItems == true || nofItems <= DataViewUpdateLimit )
                    {
                        nofShown++;
                        tvTargetData.Nodes[0].Nodes.Add( parameterName );
                    }
                }
            }

            // All matches were shown, so `nofShown` equals the total and the counter is cleared.
            // Otherwise the label shows shown / total, for example "Selected data (1000 / 1800
            // items)".
            if ( updateAllItems == true || nofItems <= DataViewUpdateLimit )
            {
                tvTargetData.Nodes[0].Text = "Selected data (" + nofShown + " items)";
                pastUIUpdate = 0;
            }
            else
                tvTargetData.Nodes[0].Text = "Selected data (" + nofShown + " / " + nofItems + " items)";

            tvTargetData.Nodes[0].Expand();
            tvTargetData.EndUpdate();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Checking the box re-arms the cap. Unchecking asks for confirmation first, since listing
        /// every item may be slow.
        /// </summary>
        private void cbLimitDataUpdate_CheckedChanged(object sender, System.EventArgs e)
        {
            if ( cbLimitDataUpdate.Checked == true )
                pastUIUpdate = 0;
            else
            {
                DialogResult answer = MessageBox.Show("Not limiting the data view update to " + DataViewUpdateLimit + " items may slow things down to a great degree.\r\n" + "Are you sure you want the data views to show all data?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                // Declining re-checks the box, which fires this handler again on the checked
                // branch and resets `pastUIUpdate` to 0.
                if ( answer == DialogResult.Yes )
                {
                    // A rebuild is needed only when the last refresh cut the list; otherwise it
                    // already shows everything.
                    if ( pastUIUpdate > 0 )
                        RefreshSelectedData();
                }
                else
                    cbLimitDataUpdate.Checked = true;
            }
        }

        /// <summary>
        /// Reloads data through the handler, then rebuilds both previews in source-then-selected
        /// order, so the match preview reflects the reloaded names.
        /// </summary>
        private void btRefreshData_Click(object sender, System.EventArgs e)
        {
            _dbHandler.LoadSecData();
            RefreshSourceData();
            RefreshSelectedData();
        }

        /// <summary>
        /// Disposes the components container, if one was created, before the base form's own
        /// disposal.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Windows Form Designer generated code
        /// <summary>
        /// Creates and lays out all controls and wires their events. It adds the general rules root
        /// before the Contexts root, the 0/1 order every handler relies on. Modify, Delete and the
        /// operator group start disabled, and the cap checkbox starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNodePlainRules = new System.Windows.Forms.TreeNode("General selection rules");
            System.Windows.Forms.TreeNode treeNodeContexts = new System.Windows.Forms.TreeNode("Contexts");
            System.Windows.Forms.TreeNode treeNodeSelectedData = new System.Windows.Forms.TreeNode("Selected data");
            System.Windows.Forms.TreeNode treeNodeSourceData = new System.Windows.Forms.TreeNode("Source data");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataSelectionForm));
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btDeleteItem = new System.Windows.Forms.Button();
            this.gbDataSelection = new System.Windows.Forms.GroupBox();
            this.btAddRule = new System.Windows.Forms.Button();
            this.btModify = new System.Windows.Forms.Button();
            this.cbLimitDataUpdate = new System.Windows.Forms.CheckBox();
            this.cbNot = new System.Windows.Forms.CheckBox();
            this.gbLogicalOp = new System.Windows.Forms.GroupBox();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.tbRegExp = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gbContexts = new System.Windows.Forms.GroupBox();
            this.btAddContext = new System.Windows.Forms.Button();
            this.cbAddJoinOpToContextName = new System.Windows.Forms.CheckBox();
            this.tbContextName = new System.Windows.Forms.TextBox();
            this.lbContextName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tvRegExpressions = new System.Windows.Forms.TreeView();
            this.gbDataBeforeAndAfter = new System.Windows.Forms.GroupBox();
            this.lbArrow = new System.Windows.Forms.Label();
            this.tvTargetData = new System.Windows.Forms.TreeView();
            this.tvSourceData = new System.Windows.Forms.TreeView();
            this.btRefreshData = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.gbDataSelection.SuspendLayout();
            this.gbLogicalOp.SuspendLayout();
            this.gbContexts.SuspendLayout();
            this.gbDataBeforeAndAfter.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOk
            // 
            this.btOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btOk.Location = new System.Drawing.Point(639, 554);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 0;
            this.btOk.Text = "Ok";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btCancel.Location = new System.Drawing.Point(720, 554);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.btDeleteItem);
            this.groupBox1.Controls.Add(this.gbDataSelection);
            this.groupBox1.Controls.Add(this.tvRegExpressions);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(783, 262);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Define How the Data Are Collected from the Data Dependency Target";
            // 
            // btDeleteItem
            // 
            this.btDeleteItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDeleteItem.Enabled = false;
            this.btDeleteItem.Location = new System.Drawing.Point(290, 232);
            this.btDeleteItem.Name = "btDeleteItem";
            this.btDeleteItem.Size = new System.Drawing.Size(75, 23);
            this.btDeleteItem.TabIndex = 25;
            this.btDeleteItem.Text = "Delete Item";
            this.btDeleteItem.UseVisualStyleBackColor = true;
            this.btDeleteItem.Click += new System.EventHandler(this.btDeleteItem_Click);
            // 
            // gbDataSelection
            // 
            this.gbDataSelection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDataSelection.Controls.Add(this.btAddRule);
            this.gbDataSelection.Controls.Add(this.btModify);
            this.gbDataSelection.Controls.Add(this.cbLimitDataUpdate);
            this.gbDataSelection.Controls.Add(this.cbNot);
            this.gbDataSelection.Controls.Add(this.gbLogicalOp);
            this.gbDataSelection.Controls.Add(this.tbRegExp);
            this.gbDataSelection.Controls.Add(this.label2);
            this.gbDataSelection.Controls.Add(this.gbContexts);
            this.gbDataSelection.Location = new System.Drawing.Point(377, 19);
            this.gbDataSelection.Name = "gbDataSelection";
            this.gbDataSelection.Size = new System.Drawing.Size(400, 236);
            this.gbDataSelection.TabIndex = 6;
            this.gbDataSelection.TabStop = false;
            this.gbDataSelection.Text = "Data Selection Rules";
            // 
            // btAddRule
            // 
            this.btAddRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddRule.Location = new System.Drawing.Point(319, 207);
            this.btAddRule.Name = "btAddRule";
            this.btAddRule.Size = new System.Drawing.Size(75, 23);
            this.btAddRule.TabIndex = 0;
            this.btAddRule.Text = "Add Rule";
            this.btAddRule.UseVisualStyleBackColor = true;
            this.btAddRule.Click += new System.EventHandler(this.btAddRule_Click);
            // 
            // btModify
            // 
            this.btModify.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btModify.Enabled = false;
            this.btModify.Location = new System.Drawing.Point(238, 207);
            this.btModify.Name = "btModify";
            this.btModify.Size = new System.Drawing.Size(75, 23);
            this.btModify.TabIndex = 6;
            this.btModify.Text = "Modify";
            this.btModify.UseVisualStyleBackColor = true;
            this.btModify.Click += new System.EventHandler(this.btModify_Click);
            // 
            // cbLimitDataUpdate
            // 
            this.cbLimitDataUpdate.AutoSize = true;
            this.cbLimitDataUpdate.Checked = true;
            this.cbLimitDataUpdate.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbLimitDataUpdate.Location = new System.Drawing.Point(8, 211);
            this.cbLimitDataUpdate.Name = "cbLimitDataUpdate";
            this.cbLimitDataUpdate.Size = new System.Drawing.Size(198, 17);
            this.cbLimitDataUpdate.TabIndex = 29;
            this.cbLimitDataUpdate.Text = "Limit data view update to 1000 items";
            this.cbLimitDataUpdate.UseVisualStyleBackColor = true;
            this.cbLimitDataUpdate.CheckedChanged += new System.EventHandler(this.cbLimitDataUpdate_CheckedChanged);
            // 
            // cbNot
            // 
            this.cbNot.AutoSize = true;
            this.cbNot.Location = new System.Drawing.Point(10, 46);
            this.cbNot.Name = "cbNot";
            this.cbNot.Size = new System.Drawing.Size(49, 17);
            this.cbNot.TabIndex = 9;
            this.cbNot.Text = "NOT";
            this.cbNot.UseVisualStyleBackColor = true;
            // 
            // gbLogicalOp
            // 
            this.gbLogicalOp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbLogicalOp.Controls.Add(this.rbOr);
            this.gbLogicalOp.Controls.Add(this.rbAnd);
            this.gbLogicalOp.Enabled = false;
            this.gbLogicalOp.Location = new System.Drawing.Point(8, 71);
            this.gbLogicalOp.Name = "gbLogicalOp";
            this.gbLogicalOp.Size = new System.Drawing.Size(386, 44);
            this.gbLogicalOp.TabIndex = 8;
            this.gbLogicalOp.TabStop = false;
            this.gbLogicalOp.Text = "Logical Operation";
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.Location = new System.Drawing.Point(87, 19);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(41, 17);
            this.rbOr.TabIndex = 1;
            this.rbOr.TabStop = true;
            this.rbOr.Text = "OR";
            this.rbOr.UseVisualStyleBackColor = true;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.Location = new System.Drawing.Point(7, 19);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(48, 17);
            this.rbAnd.TabIndex = 0;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "AND";
            this.rbAnd.UseVisualStyleBackColor = true;
            // 
            // tbRegExp
            // 
            this.tbRegExp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbRegExp.Location = new System.Drawing.Point(89, 21);
            this.tbRegExp.Name = "tbRegExp";
            this.tbRegExp.Size = new System.Drawing.Size(305, 20);
            this.tbRegExp.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 13);
            this.label2.TabIndex = 6;
            this.label2.Text = "Match pattern:";
            // 
            // gbContexts
            // 
            this.gbContexts.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.gbContexts.Controls.Add(this.btAddContext);
            this.gbContexts.Controls.Add(this.cbAddJoinOpToContextName);
            this.gbContexts.Controls.Add(this.tbContextName);
            this.gbContexts.Controls.Add(this.lbContextName);
            this.gbContexts.Controls.Add(this.label1);
            this.gbContexts.Location = new System.Drawing.Point(8, 121);
            this.gbContexts.Name = "gbContexts";
            this.gbContexts.Size = new System.Drawing.Size(386, 80);
            this.gbContexts.TabIndex = 5;
            this.gbContexts.TabStop = false;
            this.gbContexts.Text = "Contexts";
            // 
            // btAddContext
            // 
            this.btAddContext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btAddContext.Location = new System.Drawing.Point(275, 51);
            this.btAddContext.Name = "btAddContext";
            this.btAddContext.Size = new System.Drawing.Size(105, 23);
            this.btAddContext.TabIndex = 1;
            this.btAddContext.Text = "Add New Context";
            this.btAddContext.UseVisualStyleBackColor = true;
            this.btAddContext.Click += new System.EventHandler(this.btAddContext_Click);
            // 
            // cbAddJoinOpToContextName
            // 
            this.cbAddJoinOpToContextName.AutoSize = true;
            this.cbAddJoinOpToContextName.Checked = true;
            this.cbAddJoinOpToContextName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbAddJoinOpToContextName.Location = new System.Drawing.Point(7, 41);
            this.cbAddJoinOpToContextName.Name = "cbAddJoinOpToContextName";
            this.cbAddJoinOpToContextName.Size = new System.Drawing.Size(243, 17);
            this.cbAddJoinOpToContextName.TabIndex = 5;
            this.cbAddJoinOpToContextName.Text = "Add join arithmetics operation to context name";
            this.cbAddJoinOpToContextName.UseVisualStyleBackColor = true;
            // 
            // tbContextName
            // 
            this.tbContextName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tbContextName.Location = new System.Drawing.Point(81, 19);
            this.tbContextName.Name = "tbContextName";
            this.tbContextName.Size = new System.Drawing.Size(299, 20);
            this.tbContextName.TabIndex = 4;
            // 
            // lbContextName
            // 
            this.lbContextName.AutoSize = true;
            this.lbContextName.Location = new System.Drawing.Point(6, 22);
            this.lbContextName.Name = "lbContextName";
            this.lbContextName.Size = new System.Drawing.Size(75, 13);
            this.lbContextName.TabIndex = 3;
            this.lbContextName.Text = "Context name:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(5, 58);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(244, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "Note! Contexts need to have their  join arithmetics defined.";
            // 
            // tvRegExpressions
            // 
            this.tvRegExpressions.HideSelection = false;
            this.tvRegExpressions.Location = new System.Drawing.Point(6, 19);
            this.tvRegExpressions.Name = "tvRegExpressions";
            treeNodePlainRules.Name = "NodePlainRules";
            treeNodePlainRules.Text = "General selection rules";
            treeNodeContexts.Name = "NodeContexts";
            treeNodeContexts.Text = "Contexts";
            this.tvRegExpressions.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNodePlainRules,
            treeNodeContexts});
            this.tvRegExpressions.Size = new System.Drawing.Size(359, 209);
            this.tvRegExpressions.TabIndex = 0;
            this.tvRegExpressions.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvRegExpressions_AfterSelect);
            // 
            // gbDataBeforeAndAfter
            // 
            this.gbDataBeforeAndAfter.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gbDataBeforeAndAfter.Controls.Add(this.lbArrow);
            this.gbDataBeforeAndAfter.Controls.Add(this.tvTargetData);
            this.gbDataBeforeAndAfter.Controls.Add(this.tvSourceData);
            this.gbDataBeforeAndAfter.Location = new System.Drawing.Point(12, 280);
            this.gbDataBeforeAndAfter.Name = "gbDataBeforeAndAfter";
            this.gbDataBeforeAndAfter.Size = new System.Drawing.Size(783, 268);
            this.gbDataBeforeAndAfter.TabIndex = 3;
            this.gbDataBeforeAndAfter.TabStop = false;
            this.gbDataBeforeAndAfter.Text = "Data Before And After Selection";
            // 
            // lbArrow
            // 
            this.lbArrow.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.lbArrow.AutoSize = true;
            this.lbArrow.Font = new System.Drawing.Font("Wingdings", 24.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.lbArrow.Location = new System.Drawing.Point(371, 126);
            this.lbArrow.Name = "lbArrow";
            this.lbArrow.Size = new System.Drawing.Size(44, 36);
            this.lbArrow.TabIndex = 7;
            this.lbArrow.Text = "ð";
            // 
            // tvTargetData
            // 
            this.tvTargetData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.tvTargetData.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(255)))), ((int)(((byte)(242)))));
            this.tvTargetData.Location = new System.Drawing.Point(418, 19);
            this.tvTargetData.Name = "tvTargetData";
            treeNodeSelectedData.Name = "NodeMain";
            treeNodeSelectedData.Text = "Selected data";
            this.tvTargetData.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNodeSelectedData});
            this.tvTargetData.Size = new System.Drawing.Size(359, 243);
            this.tvTargetData.TabIndex = 6;
            // 
            // tvSourceData
            // 
            this.tvSourceData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tvSourceData.BackColor = System.Drawing.Color.OldLace;
            this.tvSourceData.Location = new System.Drawing.Point(6, 19);
            this.tvSourceData.Name = "tvSourceData";
            treeNodeSourceData.Name = "NodeMain";
            treeNodeSourceData.Text = "Source data";
            this.tvSourceData.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNodeSourceData});
            this.tvSourceData.Size = new System.Drawing.Size(359, 243);
            this.tvSourceData.TabIndex = 5;
            // 
            // btRefreshData
            // 
            this.btRefreshData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btRefreshData.Location = new System.Drawing.Point(12, 554);
            this.btRefreshData.Name = "btRefreshData";
            this.btRefreshData.Size = new System.Drawing.Size(77, 23);
            this.btRefreshData.TabIndex = 4;
            this.btRefreshData.Text = "Refresh All";
            this.btRefreshData.UseVisualStyleBackColor = true;
            this.btRefreshData.Click += new System.EventHandler(this.btRefreshData_Click);
            // 
            // DataSelectionForm
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(807, 589);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.btRefreshData);
            this.Controls.Add(this.gbDataBeforeAndAfter);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "DataSelectionForm";
            this.Text = "Data Selection Criteria";
            this.Resize += new System.EventHandler(this.DataSelectionForm_Resize);
            this.groupBox1.ResumeLayout(false);
            this.gbDataSelection.ResumeLayout(false);
            this.gbDataSelection.PerformLayout();
            this.gbLogicalOp.ResumeLayout(false);
            this.gbLogicalOp.PerformLayout();
            this.gbContexts.ResumeLayout(false);
            this.gbContexts.PerformLayout();
            this.gbDataBeforeAndAfter.ResumeLayout(false);
            this.gbDataBeforeAndAfter.PerformLayout();
            this.ResumeLayout(false);

        }
		#endregion
    }
}
