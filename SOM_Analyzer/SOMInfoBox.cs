/*
 * Shows a read-only text summary of a trained SOM in a dialog. The constructor builds the whole
 * text once through BuildInfo, which reads the map's initialization values, both data sources,
 * every training set and, when the SOM came from a stored iteration, that iteration's quality
 * measures. DataSource names each data source for BuildInfo. The OK button is both the accept and
 * the cancel button of the form, so Enter, Escape or a click all reach Close.
 */
using System;
using System.Text;
using System.Windows.Forms;
using Data_Mediator;

namespace SOM_Analyzer
{
    public partial class SOMInfoBox : Form
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="somParams">
        /// The parameters of the current SOM.
        /// </param>
        /// <param name="dataDimension">
        /// The dimension of the data the SOM was created from.
        /// </param>
        public SOMInfoBox(SOMParameters somParams, int dataDimension)
        {
            InitializeComponent();
            // The text is built only once, here, so changes made to somParams later do not appear
            // in a box that is already open.
            tbInfo.Text = BuildInfo(somParams, dataDimension);
            // An empty selection at position 0 puts the caret at the start of the text with
            // nothing selected.
            tbInfo.SelectionStart = 0;
            tbInfo.SelectionLength = 0;
        }

        /// <summary>
        /// Describes the SOM as lines of text.
        /// </summary>
        private static string BuildInfo(SOMParameters somParams, int dataDimension)
        {
            StringBuilder sb = new StringBuilder();
            InitParams init = somParams.initParams;
            // somSourceIndex is 0-based. A value outside iterResAl, such as -1 or Count, leaves ir
            // null, so the init values are shown along with "Created from iteration: none".
            int index = somParams.iterParams.somSourceIndex;
            IteratorResults ir = null;
            if (index >= 0 && index < somParams.iterResAl.Count)
                ir = (IteratorResults)somParams.iterResAl[index];

            // A SOM created from an iteration used that iteration's values (see ProgressForm)
            sb.AppendLine("Map size: " + init.xDim + " x " + init.yDim);
            sb.AppendLine("Topology: " + init.topology);
            sb.AppendLine("Neighborhood function: " + (ir == null ? init.neighFunc : ir.neighFunc));
            sb.AppendLine("Initialization method: " + init.initMethod);
            sb.AppendLine("Preprocessing method: " + (ir == null ? init.prepMethod : ir.prepMeth));
            sb.AppendLine("Random seed: " + (ir == null ? init.randomSeed : ir.randSeed));
            sb.AppendLine("Data dimension: " + dataDimension);
            sb.AppendLine();

            // Training and acceptance data both take their kind from the single flag
            // uiParams.dataSourceDb, so the two are always shown as the same kind: both database
            // or both file.
            sb.AppendLine("Training data: " + DataSource(somParams.uiParams.dataSourceDb,
                somParams.trainParams.fileName, somParams.trainParams.dbSetting));
            sb.AppendLine("Acceptance data: " + DataSource(somParams.uiParams.dataSourceDb,
                somParams.acceptParams.fileName, somParams.acceptParams.dbSetting));
            sb.AppendLine();

            sb.AppendLine("Training sets: " + somParams.trainSetAl.Count);
            // Sets are numbered from 1. For example, a set with trainLength 10 and
            // trainLengthIsInEpochs true ends in "length 10 epochs"; with the flag false it ends
            // in "length 10 iterations".
            for (int i = 0; i < somParams.trainSetAl.Count; i++)
            {
                TrainParams tp = (TrainParams)somParams.trainSetAl[i];
                sb.AppendLine("  " + (i + 1) + ": learning function " + tp.learnFunc +
                    ", learning rate " + tp.learnRate +
                    ", neighborhood " + tp.neighStart + " -> " + tp.neighStop +
                    ", length " + tp.trainLength + (tp.trainLengthIsInEpochs ? " epochs" : " iterations"));
            }
            sb.AppendLine();

            if (ir != null)
            {
                // The iteration is shown 1-based: index 2 with five stored results prints "3 of
                // 5".
                sb.AppendLine("Created from iteration: " + (index + 1) + " of " + somParams.iterResAl.Count);
                sb.AppendLine("Training QE: " + ir.traQE);
                sb.AppendLine("Training TE: " + ir.traTE);
                sb.AppendLine("Acceptance QE: " + ir.accQE);
                sb.AppendLine("Acceptance TE: " + ir.accTE);
            }
            else
            {
                sb.AppendLine("Created from iteration: none");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Names a data source: the database and table or the file.
        /// </summary>
        private static string DataSource(bool fromDb, string fileName, DbSetting dbSetting)
        {
            if (fromDb)
            {
                // An empty dbServer drops the " on ..." part, so only the database and table names
                // are shown.
                return "database " + dbSetting.dbName + ", table " + dbSetting.tableName +
                    (dbSetting.dbServer == "" ? "" : " on " + dbSetting.dbServer);
            }
            return "file " + fileName;
        }

        /// <summary>
        /// Closes the info box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
