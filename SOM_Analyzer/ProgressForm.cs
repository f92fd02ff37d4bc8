/*
 * Runs a long SOM task on a BackgroundWorker behind a small progress dialog. The task is either
 * creating SOMs (a sweep of iterations, or one SOM rebuilt from a chosen iteration) or preparing
 * offline testing. CreateSOM or InitTestingProc fills the shared progObj and starts the worker
 * through SetTask, and DoWork picks the routine from taskId. The routine writes status text and a
 * percentage into progObj and reports it to the UI thread, where the label and bar are refreshed.
 * Outcomes go back to the Owner form through Invoke, so Owner must be a SOMCreationForm or
 * MainForm, matching the task, before either public method is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using SOM_Interface_Managed;
using Data_Mediator;
using System.IO;
using System.ComponentModel;

namespace SOM_Analyzer
{
    /// <summary>
    /// Chosen in SetTask before the worker starts, and read by DoWork and RunWorkerCompleted to
    /// decide which routine runs and which owner callback is used on error.
    /// </summary>
    public enum TaskId {CreateSOM, InitTestingProc};

    public partial class ProgressForm : Form
    {
        /// <summary>
        /// Shared by the UI thread and the worker. It carries the task inputs, and also the status
        /// strings and percentage that the worker changes and passes as UserState on every report.
        /// </summary>
        public ProgObj progObj = new ProgObj();
        /// <summary>
        /// Number of the current iterator pass. It is put into the termination messages, and after
        /// the loop it equals the number of iterations run.
        /// </summary>
        private int iterNo = 0;
        public TaskId taskId;

        /// <summary>
        /// Hiding the button also hides the two images beside it. The height is then reduced so
        /// that the empty lower rows are dropped.
        /// </summary>
        public ProgressForm(bool showProgressBar, bool showButton)
        {
            InitializeComponent();
            if(!showProgressBar)
            {
                progressBar.Visible = false;
            }
            if (!showButton)
            {
                pictureBox1.Visible = false;
                btTerminate.Visible = false;
                pictureBox2.Visible = false;
                if (!showProgressBar)
                    this.Height = 77;
                else this.Height = 105;
            }
        }

        /// <summary>
        /// In Marquee style the bar animates continuously, so the reported percentages no longer
        /// change what it shows.
        /// </summary>
        public void SetToMarquee()
        {
            progressBar.Style = ProgressBarStyle.Marquee;
            progressBar.MarqueeAnimationSpeed = 50;
        }

        /// <summary>
        /// taskId must be assigned before RunWorkerAsync, because DoWork reads it on the worker
        /// thread. RunWorkerAsync throws if the worker is still busy, so one form instance runs one
        /// task at a time.
        /// </summary>
        private void SetTask(TaskId id)
        {
            taskId = id;
            backgroundWorker.RunWorkerAsync(progObj);
        }

        /// <summary>
        /// A negative somIndex selects the iterator sweep, and zero or more selects rebuilding one
        /// SOM from that entry of iterResAl. acceptData is only read when database acceptance rows
        /// are not taken from the training table.
        /// </summary>
        public void CreateSOM(int somIndex, SOMParameters somParams, SOMInterface somIf, DbHandler trainData, DbHandler acceptData)
        {
            progObj._somIndex = somIndex;
            progObj._somParams = somParams;
            progObj._somIf = somIf;
            progObj._trainData = trainData;
            progObj._acceptData = acceptData;
            SetTask(TaskId.CreateSOM);
        }

        /// <summary>
        /// usageData is only read when the usage source is a database.
        /// </summary>
        public void InitTestingProc(SOMParameters somParams, SOMInterface somIf, DbHandler usageData)
        {
            progObj._somParams = somParams;
            progObj._somIf = somIf;
            progObj._usageData = usageData;
            SetTask(TaskId.InitTestingProc);
        }


        /// <summary>
        /// Runs on a thread-pool thread, so it must not touch controls directly. Both routines take
        /// e by ref so they can set e.Cancel and e.Result, and the bool returned by _CreateSOM is
        /// not used here.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Get the BackgroundWorker object that raised this event.
            BackgroundWorker worker = sender as BackgroundWorker;

            // Check for cancellation
            if (worker.CancellationPending)
            {
                // With e.Cancel set, RunWorkerCompleted sees Cancelled and only closes the form.
                e.Cancel = true;
                return;
            }

            if (taskId == TaskId.CreateSOM)
            {
                _CreateSOM((ProgObj)e.Argument, worker, ref e);
            }
            else if (taskId == TaskId.InitTestingProc) 
            {
                _InitTestingProc((ProgObj)e.Argument, worker, ref e);
            }

            if (!worker.CancellationPending)
            {
                backgroundWorker.CancelAsync();
            }
        }

        // This event handler updates the progress.
        void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises this on the UI thread. The bar keeps its default 0 to 100
            // range, and a value outside it makes the Value setter throw. UserState is the live
            // progObj, so the labels show whatever text the worker holds now, which may be newer
            // than this percentage.
            progressBar.Value = e.ProgressPercentage;
            lbProgress.Text = ((ProgObj)e.UserState).doingWhat;
            lbProgressTitle.Text = ((ProgObj)e.UserState).doingWhatTitle;
        }

        // This event handler deals with the results of the background operation.
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // An exception thrown inside DoWork arrives here as e.Error. For SOM creation, the
            // first argument to the owner is true only in single-SOM mode, which matches the flag
            // that mode passes on its own failures.
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                // Tell the owner that the task ended, as the task does when it fails
                if (taskId == TaskId.CreateSOM)
                    ((SOMCreationForm)Owner).ReturnFromCreateSOM(progObj._somIndex >= 0, "An error was encountered and SOM creation was terminated", Color.Maroon);
                else ((MainForm)Owner).SOMTestProcInitFinished(false);
                // The form is closed only while visible, because the Terminate button hides it.
                if (Visible)
                    Close();
                return;
            }
            // Each cancellation path in the routines has already told the owner before returning,
            // so nothing else is reported here.
            if (e.Cancelled)
            {
                if (Visible)
                    Close();
                return;
            }
            
            if (Visible)
                Close();
        }

        /// <summary>
        /// CancelAsync only sets CancellationPending. The worker stops at its next check, so the
        /// form is hidden at once while the current step finishes.
        /// </summary>
        private void btTerminate_Click(object sender, EventArgs e)
        {
            backgroundWorker.CancelAsync();
            this.Hide();
            if(progObj._somParams.appParams.somCreationAbstractionLevel == AbstractionLevel.Manual)
                MessageBox.Show("Operation terminated by user.", "Attention!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Runs on the worker thread. Every owner update goes through Invoke with delegates bound
        /// to the owner's methods, and each call waits until the UI thread has run it. It returns
        /// false after any error or termination, once the owner has been told, and true otherwise.
        /// Casting Owner throws if it is not a SOMCreationForm.
        /// </summary>
        private bool _CreateSOM(ProgObj p, BackgroundWorker worker, ref DoWorkEventArgs e)
        {
            SOMCreationForm _somCreationFormOwner = (SOMCreationForm)Owner;
            SOMCreationForm.UpdItResDelegate UpdateIteratorResultsDelegate =
                new SOMCreationForm.UpdItResDelegate(_somCreationFormOwner.UpdateIteratorResults);
            SOMCreationForm.UpdEpochInfo UpdateEpochInfoDelegate =
                new SOMCreationForm.UpdEpochInfo(_somCreationFormOwner.UpdateEpochInfo);
            SOMCreationForm.RetFromCreateSOMDelegate ReturnFromCreateSOMDelegate =
                new SOMCreationForm.RetFromCreateSOMDelegate(_somCreationFormOwner.ReturnFromCreateSOM);
            // Iterator results
            iterNo = 0;
            
            if (p._somIndex < 0)    // Realize an iterator
            {
                #region Localized SOM data from a database
                // On-the-fly localize SOM data from a database if requested
                if (p._somParams.uiParams.dataSourceDb)
                {
                    // counter runs through both the training pass and the acceptance pass, so the
                    // percentage covers all rows written. With a split, the first nofSomeDbTraData
                    // training rows go to the training file and the rest of the training table to
                    // acceptance, so somDataSize is the training row count. For example, 1000 rows
                    // with 800 for training give 800 plus 200 rows. Without a split, 1000 training
                    // rows and 250 acceptance rows give 1250, and the bar stands at 80 after the
                    // training pass.
                    int counter = 0;
                    int somDataSize = p._trainData.RowCount;
                    int trainDataSize = p._trainData.RowCount;
                    if (p._somParams.uiParams.useSomeDbTraDataForAcc)
                        trainDataSize = p._somParams.uiParams.nofSomeDbTraData;
                    else somDataSize += p._acceptData.RowCount;

                    p.doingWhatTitle = "Initial preparations:";
                    // Each localized file holds a header comment line and a line with the data
                    // dimension, then one row per line with the values separated by spaces.
                    using (StreamWriter swTrainData = new StreamWriter(p._somParams.uiParams.dbTrainFile))
                    {
                        p.doingWhat = "Localizing training data from database...";
                        e.Result = p.percentage = 0; worker.ReportProgress(p.percentage, progObj); System.Threading.Thread.Sleep(100);
                        swTrainData.WriteLine("# Localized Db data for SOM training written by SOM Analyzer on " + DateTime.Now);
                        swTrainData.WriteLine(p._trainData._dbSetting.dataDimension);
                        for (int i = 0; i < trainDataSize; i++)
                        {
                            for (int j = 0; j < p._trainData.ColumnCount; j++)
                            {
                                swTrainData.Write(p._trainData.Get(i, j, "x") + " ");
                            }
                            swTrainData.WriteLine();

                            counter++;

                            // Check for cancellation
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                    false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                                return false;
                            }

                            e.Result = p.percentage = counter * 100 / somDataSize; worker.ReportProgress(p.percentage, progObj);
                        }
                    }
                    using (StreamWriter swAccData = new StreamWriter(p._somParams.uiParams.dbAcceptFile))
                    {
                        p.doingWhat = "Localizing acceptance data from database...";
                        // The 0 reported here is replaced at the next row by the combined
                        // percentage, which goes on from where the training pass ended.
                        e.Result = p.percentage = 0; worker.ReportProgress(p.percentage, progObj); System.Threading.Thread.Sleep(100);
                        swAccData.WriteLine("# Localized Db data for SOM acceptance written by SOM Analyzer on " + DateTime.Now);
                        swAccData.WriteLine(p._trainData._dbSetting.dataDimension);
                        if (p._somParams.uiParams.useSomeDbTraDataForAcc)
                        {
                            // Rows from trainDataSize up to somDataSize minus one of the training
                            // table make up the acceptance file.
                            for (int i = trainDataSize; i < somDataSize; i++)
                            {
                                for (int j = 0; j < p._trainData.ColumnCount; j++)
                                {
                                    swAccData.Write(p._trainData.Get(i, j, "x") + " ");
                                }
                                swAccData.WriteLine();

                                counter++;

                                // Check for cancellation
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                        false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                                    return false;
                                }

                                e.Result = p.percentage = counter * 100 / somDataSize; worker.ReportProgress(p.percentage, progObj);
                            }
                        }
                        else
                        {
                            for (int i = 0; i < p._acceptData.RowCount; i++)
                            {
                                for (int j = 0; j < p._acceptData.ColumnCount; j++)
                                {
                                    swAccData.Write(p._acceptData.Get(i, j, "x") + " ");
                                }
                                swAccData.WriteLine();

                                counter++;

                                // Check for cancellation
                                if (worker.CancellationPending)
                                {
                                    e.Cancel = true;
                                    _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                        false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                                    return false;
                                }

                                e.Result = p.percentage = counter * 100 / somDataSize; worker.ReportProgress(p.percentage, progObj);
                            }

                        }
                    }
                }
                #endregion

                // These values start from the init parameters and are changed between iterations
                // by the mutation section at the end of the loop.
                uint userRandSeed = p._somParams.initParams.randomSeed;
                NeighborhoodFunc neighFunc = p._somParams.initParams.neighFunc;
                PrepMethod prepMethod = p._somParams.initParams.prepMethod;
                int mapX = p._somParams.initParams.xDimStart, mapY = p._somParams.initParams.yDimStart;
                // Countdowns for the mutation cycles, with zero meaning a cycle has finished. They
                // start at 1 and 2 so the first cycle is one step shorter than later cycles, which
                // reset to 2 and 3.
                uint mutateNeighFunc = 0, mutatePrepMethodBinary = 0;
                if (p._somParams.iterParams.mutateNeighFunc)
                    mutateNeighFunc = 1;
                if (p._somParams.iterParams.mutatePrepMethod)
                    mutatePrepMethodBinary = 2;
                // Step count for one iteration: one for initialization, one per training set, two
                // for training QE/TE and two for acceptance QE/TE. When the acceptance file is the
                // init file, the acceptance measures reuse the training ones, so two steps are
                // dropped. For example, 3 sets and a separate acceptance file give 8 steps, and 5
                // iterations give 40 tasks.
                int stepsInSingleIterator = 1 +
                     p._somParams.trainSetAl.Count + 2 + 2;
                if (p._somParams.initParams.fileName == p._somParams.acceptParams.fileName)
                    stepsInSingleIterator -= 2;
                int nofIterations = p._somParams.iterParams.nofIterations;
                // With no mutation flag set, only one iteration runs, whatever nofIterations says.
                if(!p._somParams.iterParams.mutateRandSeed &&
                    !p._somParams.iterParams.mutateNeighFunc &&
                    !p._somParams.iterParams.mutatePrepMethod &&
                    !p._somParams.iterParams.mutateMapSize)
                    nofIterations = 1;
                int nofAllTasks = nofIterations * stepsInSingleIterator;
                iterNo = 0;
                for (; iterNo < nofIterations; iterNo++)
                {
                    // Initialization
                    p.doingWhatTitle = "Executing iteration " + (iterNo + 1) + "/" + nofIterations + ":";
                    p.doingWhat = "Initializing SOM...";
                    // This works out to iterNo*100/nofIterations. With 5 iterations, the third one
                    // starts at 40.
                    e.Result = p.percentage = iterNo * stepsInSingleIterator * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                    p._somIf.SetInitParams(mapX, mapY, (int)p._somParams.initParams.topology,
                         (int)neighFunc, p._somParams.initParams.fileName,
                        userRandSeed, (int)p._somParams.initParams.initMethod, (int)prepMethod);

                    // The value of InitSOM(-1) is used as the number of initialization steps, each
                    // run by InitSOM(i), and a result of -2 ends the sweep.
                    int initSize = p._somIf.InitSOM(-1);
                    for (int i = 0; i < initSize; i++)
                    {
                        int result = p._somIf.InitSOM(i);
                        if (result == -2)
                        {
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                false, "Iterator encountered an error and was terminated after " + iterNo + " iterations", Color.Maroon);
                            return false;
                        }
                        if (i == 1) // Retrieve total data size
                        {
                            // The rebuild branch refuses to run while this stored value is
                            // negative, so a SOM can only be rebuilt after a sweep has reached
                            // this point.
                            p._somParams.initParams.dataVectorsInEpoch = p._somIf.GetNofDataVectors();
                            _somCreationFormOwner.Invoke(UpdateEpochInfoDelegate, p._somParams.initParams.dataVectorsInEpoch.ToString());

                        }

                        // Check for cancellation
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                            return false;
                        }
                    }

                    // Training
                    int maxI = 0, j;
                    // j is declared outside the loop because the measurement percentages below go
                    // on from its final value, which is trainSetAl.Count.
                    for (j = 0; j < p._somParams.trainSetAl.Count; j++)
                    {
                        p.doingWhat = "Training SOM with set " + (j + 1) + "/" + p._somParams.trainSetAl.Count + "...";
                        // For example, with 8 steps and 40 tasks, the first set of iteration 0
                        // gives 1*100/40 = 2.
                        e.Result = p.percentage = (iterNo * stepsInSingleIterator + j + 1) * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                        TrainParams tp = (TrainParams)p._somParams.trainSetAl[j];
                        p._somIf.SetTrainParams(tp.learnRate,
                            (int)tp.learnFunc, tp.neighStart,
                            tp.neighStop, p._somParams.trainParams.fileName,
                            tp.trainLength, tp.trainLengthIsInEpochs);
                        maxI = p._somIf.TrainSOM(-1) / 50;
                        int step = 0;
                        // TrainSOM(step) is called with a rising step number until it returns 0,
                        // and -2 means failure. initSize is reused here to hold the result.
                        while ((initSize = p._somIf.TrainSOM(step++)) != 0)
                        {
                            if (initSize == -2)
                            {
                                _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                    false, "Iterator encountered an error and was terminated after " + iterNo + " iterations", Color.Maroon);
                                return false;
                            }
                            // Check for cancellation
                            if (worker.CancellationPending)
                            {
                                e.Cancel = true;
                                _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                    false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                                return false;
                            }
                        }
                    }

                    // Measurements
                    if (p._somParams.initParams.fileName == p._somParams.acceptParams.fileName)
                        p.doingWhat = "Calculating map quality measures...";
                    else p.doingWhat = "Calculating map quality measures for training data...";
                    e.Result = p.percentage = (iterNo * stepsInSingleIterator + j + 1) * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                    double trainQe, trainTe, accQe, accTe;
                    trainQe = p._somIf.CalcQE();
                    e.Result = p.percentage = (iterNo * stepsInSingleIterator + j + 2) * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                    trainTe = p._somIf.CalcTE();

                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                            false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                        return false;
                    }

                    if (p._somParams.initParams.fileName == p._somParams.acceptParams.fileName)
                    {
                        accQe = trainQe;
                        accTe = trainTe;
                    }
                    else
                    {
                        p.doingWhat = "Calculating map quality measures for acceptance data...";
                        // Shows the new text at the old percentage before moving on.
                        worker.ReportProgress(p.percentage, progObj);
                        e.Result = p.percentage = (iterNo * stepsInSingleIterator + j + 3) * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                        // After the acceptance file is loaded, QE and TE are calculated again, and
                        // those values are recorded as the acceptance measures. The next
                        // iteration's SetInitParams passes the init file name again.
                        initSize = p._somIf.LoadDataFile(p._somParams.acceptParams.fileName);
                        if (initSize == -2)
                        {
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                false, "Iterator encountered an error and was terminated after " + iterNo + " iterations", Color.Maroon);
                            return false;
                        }

                        // Check for cancellation
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                false, "Iterator terminated after " + iterNo + " iterations", Color.Maroon);
                            return false;
                        }

                        accQe = p._somIf.CalcQE();
                        e.Result = p.percentage = (iterNo * stepsInSingleIterator + j + 4) * 100 / nofAllTasks; worker.ReportProgress(p.percentage, progObj);
                        accTe = p._somIf.CalcTE();
                    }
                    // The seed reported back by the interface is recorded, not the one passed in,
                    // and it is reused in the next iteration unless the seed mutation below resets
                    // it to 0.
                    userRandSeed = p._somIf.GetRandomSeed();
                    _somCreationFormOwner.Invoke(UpdateIteratorResultsDelegate,
                        iterNo + 1, trainQe, trainTe, accQe, accTe, userRandSeed, neighFunc, prepMethod, mapX, mapY);

                    // Mutation
                    if (mutateNeighFunc <= 0 && mutatePrepMethodBinary <= 0)
                    {
                        // Seed and map size change only when neither the function cycle nor the
                        // preprocessing cycle is still in progress. So each seed and size is tried
                        // with every combination those cycles produce before it changes.
                        if (p._somParams.iterParams.mutateRandSeed)
                            userRandSeed = 0;
                        if (p._somParams.iterParams.mutateMapSize && iterNo + 1 < nofIterations)
                        {
                            // This interpolates linearly from the start size to the mutate size
                            // over the iterations. For example, start 10, target 20 and 6
                            // iterations give 12, 14, 16, 18 and 20. The iterNo + 1 <
                            // nofIterations guard also prevents dividing by zero when only one
                            // iteration runs.
                            mapX = (int)Math.Round(p._somParams.initParams.xDimStart +
                                ((double)p._somParams.iterParams.mutateMapX - p._somParams.initParams.xDimStart)
                                * (iterNo + 1) / (nofIterations - 1));
                            mapY = (int)Math.Round(p._somParams.initParams.yDimStart +
                                ((double)p._somParams.iterParams.mutateMapY - p._somParams.initParams.yDimStart)
                                * (iterNo + 1) / (nofIterations - 1));
                        }
                    }
                    // The function flips between Bubble and Gaussian, but only when the
                    // preprocessing countdown is at zero. With both flags on and a start of None,
                    // iterations 0 to 2 run None, Variance and Range with one function, and
                    // iterations 3 to 5 run them with the other. Only after that do the seed and
                    // size change.
                    if (p._somParams.iterParams.mutateNeighFunc && mutatePrepMethodBinary <= 0)
                    {
                        if(mutateNeighFunc < 1)
                            mutateNeighFunc = 2;
                        switch (neighFunc)
                        {
                            case NeighborhoodFunc.Bubble:
                                neighFunc = NeighborhoodFunc.Gaussian;
                                mutateNeighFunc--;
                                break;
                            case NeighborhoodFunc.Gaussian:
                                neighFunc = NeighborhoodFunc.Bubble;
                                mutateNeighFunc--;
                                break;
                            default: break;
                        }
                    }
                    if (p._somParams.iterParams.mutatePrepMethod)
                    {
                        if(mutatePrepMethodBinary <1)
                            mutatePrepMethodBinary = 3;
                        // The cycle is None, Variance, Range and back to None. With
                        // mutatePrepMethodOnly, Range goes back to Variance and the Variance step
                        // takes two off the countdown.
                        switch (prepMethod)
                        {
                            case PrepMethod.None:
                                prepMethod = PrepMethod.Variance;
                                mutatePrepMethodBinary--;
                                break;
                            case PrepMethod.Variance:
                                prepMethod = PrepMethod.Range;
                                if (p._somParams.iterParams.mutatePrepMethodOnly)
                                    mutatePrepMethodBinary--;
                                mutatePrepMethodBinary--;
                                break;
                            case PrepMethod.Range:
                                if (p._somParams.iterParams.mutatePrepMethodOnly)
                                    prepMethod = PrepMethod.Variance;
                                else prepMethod = PrepMethod.None;
                                mutatePrepMethodBinary--;
                                break;
                            default: break;
                        }
                    }
                }
                // After the loop iterNo equals nofIterations. When exactly one iteration ran, its
                // map size is stored as the final size and the owner is called a second time with
                // true, so that run is taken as the created SOM.
                _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                    false, "Iterator completed successfully!", Color.Green);
                if (iterNo == 1)
                {
                    p._somParams.iterParams.somSourceIndex = 0;
                    p._somParams.initParams.xDim = mapX;
                    p._somParams.initParams.yDim = mapY;
                    _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                        true, "SOM created from parameters at iteration 1!", Color.Green);
                }
            }
            else // Tweak an iterator
            {
                // Rebuilds the chosen iteration with its recorded seed, neighbourhood function,
                // preprocessing method and map size, so it should reproduce that map.
                IteratorResults ir = (IteratorResults)p._somParams.iterResAl[p._somIndex];
                uint userRandSeed = ir.randSeed;
                NeighborhoodFunc neighFunc = ir.neighFunc;
                PrepMethod prepMethod = ir.prepMeth;
                int dataSize = 1;
                // A negative value means no sweep has stored the epoch size, so the length in
                // epochs cannot be converted and the process stops here.
                if (p._somParams.initParams.dataVectorsInEpoch < 0)
                {
                    e.Cancel = true;
                    _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                        true, "An error was encountered and SOM creation was terminated", Color.Maroon);
                    MessageBox.Show(
                        "Number of data vectors in epoch is unknown?!\r\n" +
                        "Please, rerun the iterator and try creating the SOM again.",
                        "Internal error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }
                // dataSize estimates the total training steps in units of 50, plus 1 so it is
                // never zero. For example, 10 epochs of 500 vectors add 100, and a set of 2000
                // steps adds 40, giving 141.
                for(int i = 0; i < p._somParams.trainSetAl.Count; i++)
                {
                    TrainParams tp = (TrainParams)p._somParams.trainSetAl[i];
                    if (tp.trainLengthIsInEpochs)
                        dataSize += (int)(tp.trainLength * p._somParams.initParams.dataVectorsInEpoch / 50);
                    else dataSize += (int)(tp.trainLength / 50);
                }
                int counter = 0;

                // Initialization
                p.doingWhatTitle =
                    "Creating a single SOM from iteration " + (p._somIndex + 1) + " results:";
                p.doingWhat = "Initializing SOM...";
                e.Result = p.percentage = counter / dataSize; worker.ReportProgress(p.percentage, progObj);
                p._somParams.initParams.xDim = ir.mapX;
                p._somParams.initParams.yDim = ir.mapY;
                p._somIf.SetInitParams(ir.mapX, ir.mapY, (int)p._somParams.initParams.topology,
                     (int)neighFunc, p._somParams.initParams.fileName,
                     userRandSeed, (int)p._somParams.initParams.initMethod, (int)prepMethod);
                int initSize = p._somIf.InitSOM(-1);
                for (int i = 0; i < initSize; i++)
                {
                    int result = p._somIf.InitSOM(i);
                    if (result == -2)
                    {
                        _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                            true, "An error was encountered and SOM creation was terminated", Color.Maroon);
                        return false;
                    }
                    // Check for cancellation
                    if (worker.CancellationPending)
                    {
                        e.Cancel = true;
                        _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                            true, "SOM creation process was terminated", Color.Maroon);
                        return false;
                    }
                }

                // Training

                for (int j = 0; j < p._somParams.trainSetAl.Count; j++)
                {
                    p.doingWhat = "Training SOM with set " + (j + 1) + "/" + p._somParams.trainSetAl.Count + "...";
                    // Shows the new set's text at the percentage already reached.
                    worker.ReportProgress(p.percentage, progObj);
                    TrainParams tp = (TrainParams)p._somParams.trainSetAl[j];
                    p._somIf.SetTrainParams(tp.learnRate,
                        (int)tp.learnFunc, tp.neighStart,
                        tp.neighStop, p._somParams.trainParams.fileName,
                        tp.trainLength, tp.trainLengthIsInEpochs);
                    // maxI is added to counter after each set, so progress in later sets starts
                    // from the earlier sets' TrainSOM(-1)/50 values. This is the same sum that
                    // dataSize estimates.
                    int maxI = p._somIf.TrainSOM(-1) / 50;

                    int step = 0;
                    while ((initSize = p._somIf.TrainSOM(step++)) != 0)
                    {
                        if (initSize == -2)
                        {
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                true, "An error was encountered and SOM creation was terminated", Color.Maroon);
                            return false;
                        }
                        e.Result = p.percentage = (counter + step) * 100 / dataSize; worker.ReportProgress(p.percentage, progObj);
                        // Check for cancellation
                        if (worker.CancellationPending)
                        {
                            e.Cancel = true;
                            _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                                true, "SOM creation process was terminated", Color.Maroon);
                            return false;
                        }
                    }
                    counter += maxI;
                }
                // Records which iteration the created SOM came from, and the owner is then told of
                // success.
                p._somParams.iterParams.somSourceIndex = p._somIndex;
                _somCreationFormOwner.Invoke(ReturnFromCreateSOMDelegate,
                    true, "SOM created from parameters at iteration " + (p._somIndex + 1) + "!", Color.Green);
            }

            return true;
        }

        /// <summary>
        /// Writes the database usage data to usageParams.fileName when needed, then loads that file
        /// for testing. The owner is told true or false through Invoke. This routine never reads
        /// CancellationPending, so a Terminate click only stops it if it comes before DoWork
        /// starts.
        /// </summary>
        private void _InitTestingProc(ProgObj p, BackgroundWorker worker, ref DoWorkEventArgs e)
        {
            MainForm _mainFormOwner = (MainForm)Owner;
            MainForm.SOMTestProcInitFinishedDelegate SOMTestProcInitFinishedDelegate =
                new MainForm.SOMTestProcInitFinishedDelegate(_mainFormOwner.SOMTestProcInitFinished);

            if (p._somParams.uiParams.somUsageDataSourceDb)
            {
                using (StreamWriter swAccData = new StreamWriter(p._somParams.usageParams.fileName))
                {
                    p.doingWhat = "Localizing offline analysis data from database...";
                    e.Result = p.percentage = 0; worker.ReportProgress(p.percentage, progObj); System.Threading.Thread.Sleep(100);
                    swAccData.WriteLine("# Localized Db data for SOM offline analysis written by SOM Analyzer on " + DateTime.Now);
                    swAccData.WriteLine(p._somParams.usageParams.dbSettingOffline.dataDimension);
                    for (int i = 0; i < p._usageData.RowCount; i++)
                    {
                        for (int j = 0; j < p._usageData.ColumnCount; j++)
                        {
                            swAccData.Write(p._usageData.Get(i, j, "x") + " ");
                        }
                        swAccData.WriteLine();
                        // The value is i*100/RowCount, so the last row shows slightly below 100.
                        // An empty table skips the loop, so there is no division by zero.
                        e.Result = p.percentage = i * 100 / p._usageData.RowCount; worker.ReportProgress(p.percentage, progObj);
                    }
                }
            }

            p.doingWhat = "Loading data... Please wait..."; worker.ReportProgress(p.percentage, progObj);
            p._somIf.SetTestParams(p._somParams.usageParams.fileName);
            // A negative result from TestSOM(-1) is taken as failure to load. e.Cancel makes the
            // completion handler only close the form, since the owner is told false here.
            if (p._somIf.TestSOM(-1) < 0)
            {
                e.Cancel = true;
                _mainFormOwner.Invoke(SOMTestProcInitFinishedDelegate, false);
                return;
            }
            // Stores the number of loaded vectors before the owner is told to go on, so the
            // owner's callback can rely on it being set.
            p._somParams.usageParams.totalDataVectors = p._somIf.GetNofDataVectors();

            _mainFormOwner.Invoke(SOMTestProcInitFinishedDelegate, true);
        }
    }
}
