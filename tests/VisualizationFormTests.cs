/*
 * Tests of MainForm's visualization features, driven through its own event handlers, menus and
 * dialogs, with results read back from private state via Get and checked against
 * SOMInterface.FindBMU. The class fixture shows one MainForm and makes one temp directory that all
 * tests share. xUnit builds a new test class instance per test, so the constructor creates a fresh
 * 10x8 SOM in that same window before each test. Helpers turn neuron indices into pixel centres,
 * send raw mouse messages through WndProc and answer modal dialogs with a polling timer. That
 * timer must be armed before the call that shows the dialog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Data_Mediator;
using SOM_Interface_Managed;
using SOM_Visualizer;
using Xunit;
using static SOM_Analyzer.Tests.FormDriver;

namespace SOM_Analyzer.Tests
{
    // One main window for all the tests of this class (its start shows the splash)
    public class VisualizationMainFormFixture : IDisposable
    {
        public readonly MainForm Form;
        public readonly string Dir = TempDir();

        /// <summary>
        /// Show and DoEvents give the window a handle and drain pending messages before any test
        /// clicks on it.
        /// </summary>
        public VisualizationMainFormFixture()
        {
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // CloseSOMConfig is called only when a SOM is loaded, that is when somParams is
            // non-null.
            if (Get<SOMParameters>(Form, "somParams") != null)
                Form.CloseSOMConfig();
            Form.Close();
            // The recursive delete also removes the data files that the tests wrote.
            Directory.Delete(Dir, true);
        }
    }

    // Visualizations, labels, cluster detection, neuron selection and Find BMU through MainForm and its dialogs
    public class VisualizationFormTests : IClassFixture<VisualizationMainFormFixture>
    {
        private readonly MainForm form;
        private readonly SOMParameters p;
        private readonly SOMInterface somIf;

        // A 10x8 map of two groups made through the program's creation forms
        public VisualizationFormTests(VisualizationMainFormFixture fx)
        {
            form = fx.Form;
            // This runs once per test, so every test gets a newly created map on the shared
            // window.
            CreateSOM(form, VisualizerTests.WriteTwoGroups(Path.Combine(fx.Dir, "two.dat")), 10, 8, 5);
            // Read only after CreateSOM, since these objects come from the creation.
            p = Get<SOMParameters>(form, "somParams");
            somIf = Get<SOMInterface>(form, "somIf");
        }

        // Where the centre of a neuron is drawn in the picture box (the Visualizer's slice scaling)
        private Point NeuronCentre(int neuron, int slice = 0)
        {
            // Example: neuron 13 on a 10-wide map gives X=3, Y=1; Y is odd, so there is no
            // half-step shift and the point is initOffX + 3*stepX across and offY + 1.75*stepY
            // down.
            SliceItem s = Get<SliceItem[]>(Get<Visualizer>(form, "vis"), "sliceData")[slice];
            int X = neuron % p.initParams.xDim, Y = neuron / p.initParams.xDim;
            // Even rows start half a step further left than odd rows, following the staggered
            // hexagonal layout.
            double offX = s.initOffX - (1 - Y % 2) * s.stepX * 0.5;
            return new Point((int)(offX + X * s.stepX), (int)(s.offY + Y * s.stepY + 0.75 * s.stepY));
        }

        // A mouse click as the window system hands it to the control: button down and up at pt
        private static void MouseMessage(Control c, int down, int up, Point pt)
        {
            // Mouse messages carry Y in the high word and X in the low 16 bits; for example, (30,
            // 40) packs to 0x0028001E.
            IntPtr lParam = (IntPtr)((pt.Y << 16) | (pt.X & 0xFFFF));
            foreach (int msg in new[] { down, up })
            {
                // On button down, wParam is 1 for the left button (0x0201) and 2 otherwise; on
                // button up it is 0. The boxed Message is passed to the protected WndProc by
                // reflection.
                object m = Message.Create(c.Handle, msg, (IntPtr)(msg == down ? (down == 0x0201 ? 1 : 2) : 0), lParam);
                Call(c, "WndProc", m);
                Application.DoEvents();
            }
        }

        // Right click on the picture box at pt: the context menu opens for the slice under the mouse
        private ContextMenuStrip OpenMenu(Point pt)
        {
            PictureBox pb = Get<PictureBox>(form, "picBoxVis");
            ContextMenuStrip menu = Get<ContextMenuStrip>(form, "visContextMenuStrip");
            // The real cursor goes to the same screen spot as the message coordinates, so both
            // agree on where the click happened.
            Cursor.Position = pb.PointToScreen(pt);
            Application.DoEvents();
            MouseMessage(pb, 0x0204, 0x0205, pt); // right button down and up
            // The wait's result is not checked here; MenuClick asserts that the menu is open.
            WaitFor(() => menu.Visible, 3000);
            return menu;
        }

        // A user's right click at pt, then a click on the menu item
        private ToolStripMenuItem MenuClick(Point pt, string item)
        {
            ContextMenuStrip menu = OpenMenu(pt);
            Assert.True(menu.Visible);
            ToolStripMenuItem mi = Get<ToolStripMenuItem>(form, item);
            // The menu is opened first so its items apply to the slice under pt; the wait
            // afterwards lets the menu close before the next click.
            mi.PerformClick();
            WaitFor(() => !menu.Visible, 3000);
            return mi;
        }

        [Fact]
        public void ContextMenu_TogglesDrawingOptionsOfTheSliceUnderTheMouse()
        {
            Point pt = NeuronCentre(5);
            VisItem um = (VisItem)p.uiParams.visualizations[0];
            // The grid is not drawn over the U-matrix's neuron joints: grid is offered once joints are off
            Assert.False(MenuClick(pt, "showGridToolStripMenuItem").Checked);
            Assert.False(um.showGrid);
            MenuClick(pt, "showNeuronJointsToolStripMenuItem");
            Assert.False(um.showNeuronJoints);
            // The second grid click now takes effect because neuron joints were switched off just
            // before.
            MenuClick(pt, "showGridToolStripMenuItem");
            Assert.True(um.showGrid);
            MenuClick(pt, "showPaletteToolStripMenuItem");
            Assert.False(um.showPalette);
            MenuClick(pt, "showDataToolStripMenuItem");
            Assert.True(um.showData);
            MenuClick(pt, "showNeuronLabelsToolStripMenuItem");
            Assert.False(um.showNeuronLabels);
            MenuClick(pt, "showTrajectoryToolStripMenuItem");
            Assert.False(um.showTrajectory);
        }

        // Answers the next modal dialog that 'match' finds (a MessageBox or a ShowDialog form) as a user would
        private static void OnModal(Func<Form, bool> match, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread, so it still fires inside the modal
            // dialog's own message loop while the call that opened the dialog is blocked.
            Timer t = new Timer { Interval = 50 };
            t.Tick += (o, e) =>
            {
                // Only a modal form that is shown and passes match is taken; the timer stops at
                // the first one, so each call answers a single dialog.
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && match(x));
                if (f == null)
                    return;
                t.Stop();
                answer(f);
            };
            t.Start();
        }

        private static void AnswerMessageBox(DialogResult result)
        {
            // Setting DialogResult on a modal form closes it with that result.
            OnModal(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = result);
        }

        // Types the labels into a ClusterLabelsForm and clicks OK
        private static void EnterClusterLabels(Form f, params string[] labels)
        {
            DataGridView dgv = Get<DataGridView>(f, "dgvLabels");
            // The grid must list exactly one row per label, not counting the new row; labels go
            // into column 1.
            Assert.Equal(labels.Length, dgv.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow));
            for (int i = 0; i < labels.Length; i++)
                dgv.Rows[i].Cells[1].Value = labels[i];
            Click(f, "btOk_Click");
        }

        private static T OpenForm<T>() where T : Form
        {
            // Last picks the most recently opened form of that type.
            return Application.OpenForms.OfType<T>().Last();
        }

        private CheckedListBox List { get { return Get<CheckedListBox>(form, "clbVisualizations"); } }

        private Visualizer Vis { get { return Get<Visualizer>(form, "vis"); } }

        // A user's click on an item of the visualization list (the list checks on click)
        private void ListClick(int index)
        {
            Rectangle r = List.GetItemRectangle(index);
            // The same point, 40 pixels into the item and at its vertical middle, is used for the
            // cursor and for the message.
            Cursor.Position = List.PointToScreen(new Point(r.X + 40, r.Y + r.Height / 2));
            Application.DoEvents();
            MouseMessage(List, 0x0201, 0x0202, new Point(r.X + 40, r.Y + r.Height / 2)); // left button down and up
            WaitFor(() => List.SelectedIndex == index, 3000);
            Application.DoEvents();
        }

        [Fact]
        public void VisualizationList_ChecksHidesAndMaximizesSlices()
        {
            // A new map lists the U-matrix, the histogram and three parameter levels, with one
            // slice shown.
            Assert.Equal(new[] { "Umatrix", "BMU Histogram", "P1", "P2", "P3" }, List.Items.Cast<string>().ToArray());
            Assert.Equal(1, p.uiParams.sliceCount);
            Assert.NotNull(Get<PictureBox>(form, "picBoxVis").Image);

            ListClick(0); // the selected U-matrix gets checked: it stays when another is selected
            Assert.True(((VisItem)p.uiParams.visualizations[0]).isChecked);
            ListClick(1);
            Assert.True(List.GetItemChecked(1));
            Assert.Equal(2, p.uiParams.sliceCount);
            Assert.True(((VisItem)p.uiParams.visualizations[1]).isSelected);
            Assert.Equal(2, Get<SliceItem[]>(Vis, "sliceData").Length);

            // Toggle Maximize on the U-matrix slice shows it alone, again brings the other back
            MenuClick(NeuronCentre(0, 0), "toggleMaximizeToolStripMenuItem");
            Assert.Equal(1, p.uiParams.sliceCount);
            Assert.True(((VisItem)p.uiParams.visualizations[0]).isSelected);
            MenuClick(NeuronCentre(0, 0), "toggleMaximizeToolStripMenuItem");
            Assert.Equal(2, p.uiParams.sliceCount);
            Assert.Equal(2, Get<SliceItem[]>(Vis, "sliceData").Length);   // and the map is drawn with both

            // Hide is offered for a slice that is not the selected one
            ListClick(2);
            int sel = List.SelectedIndex;
            Assert.Equal(3, p.uiParams.sliceCount);
            // Slice 0 is the U-matrix, which is not the selected item after the click on item 2,
            // so Hide is offered for it.
            MenuClick(NeuronCentre(0, 0), "hideVisualizationToolStripMenuItem");
            Assert.False(List.GetItemChecked(0));
            Assert.Equal(2, p.uiParams.sliceCount);

            Click(form, "showAllParameterLevelsToolStripMenuItem_Click");
            // Show all parameter levels checks the four other items and leaves the hidden U-matrix
            // unchecked.
            Assert.Equal(new[] { false, true, true, true, true }, Enumerable.Range(0, 5).Select(i => List.GetItemChecked(i)).ToArray());
            Assert.Equal(4, p.uiParams.sliceCount);
        }

        [Fact]
        public void ClusterDetection_WithLabelsFromTheDialogs_AddsTheVisualization()
        {
            Click(form, "clusterDetectionToolStripMenuItem_Click");
            ClusterDetectionForm cd = OpenForm<ClusterDetectionForm>();
            Get<NumericUpDown>(cd, "nudClusterCount").Value = 0; // automatic
            Click(cd, "btPreview_Click");
            Assert.NotNull(Get<PictureBox>(cd, "picPreview").Image);
            // Armed before btLabels_Click because that click blocks until the labels dialog
            // closes.
            OnModal(f => f is ClusterLabelsForm, f => EnterClusterLabels(f, "Low", "High"));
            Click(cd, "btLabels_Click");
            Click(cd, "btAccept_Click");
            Assert.False(cd.Visible);

            // The cluster visualization is put at the head of the list, which makes it slice 0
            // below.
            Assert.Equal("Cluster Detection", List.Items[0]);
            Assert.True(List.GetItemChecked(0));
            Assert.True(p.uiParams.clusterDetectionCalculated);
            Assert.Equal(3, Vis.ClusterCount);
            Assert.Equal(new[] { "Low", "High" }, p.uiParams.clusterLabels.Cast<string>().ToArray());

            // Label Clusters... from the cluster slice's menu
            int clusterSlice = 0;
            MenuClick(NeuronCentre(0, clusterSlice), "labelClustersToolStripMenuItem");
            // The labels form is reached with OpenForm after MenuClick returns, so opening it from
            // the menu item does not block the test.
            EnterClusterLabels(OpenForm<ClusterLabelsForm>(), "A", "B");
            Assert.Equal(new[] { "A", "B" }, p.uiParams.clusterLabels.Cast<string>().ToArray());
            Assert.Equal(new[] { "A", "B" }, Vis.tempClusterLabels.Cast<string>().ToArray());

            // Armed before the delete so its confirmation box is answered Yes.
            AnswerMessageBox(DialogResult.Yes);
            MenuClick(NeuronCentre(0, clusterSlice), "deleteVisualizationToolStripMenuItem");
            Assert.Equal("Umatrix", List.Items[0]);
            Assert.False(p.uiParams.clusterDetectionCalculated);
            Assert.Equal(1, p.uiParams.sliceCount);
        }

        [Fact]
        public void Labels_ForParameterLevelAndNeuron_GoThroughEnterLabelForm()
        {
            // Selecting P2 makes it the item that Edit Selected relabels.
            ListClick(3); // P2
            MenuClick(NeuronCentre(0), "editSelectedToolStripMenuItem");
            EnterLabelForm el = OpenForm<EnterLabelForm>();
            Assert.Equal("P2", Get<TextBox>(el, "tbLabel").Text);
            Get<TextBox>(el, "tbLabel").Text = "Pressure";
            Click(el, "btOk_Click");
            Assert.Equal("Pressure", List.Items[3]);
            Assert.Equal("Pressure", Get<ListView>(form, "lvNeuronData").Items[1].Text);
            Assert.True(p.uiParams.isPrmLevLabelEdited);

            // Neuron 13 is column 3, row 1 counted from zero, which the tooltip shows one-based as
            // (4, 2).
            Point pt = NeuronCentre(13);
            MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
            // The handlers are called directly with MouseEventArgs: a click selects the neuron and
            // a double-click opens the label form.
            Call(form, "picBoxVis_MouseClick", form, me);
            Call(form, "picBoxVis_MouseDoubleClick", form, me);
            el = OpenForm<EnterLabelForm>();
            Get<TextBox>(el, "tbLabel").Text = "hot";
            Click(el, "btOk_Click");
            Assert.Equal("hot", p.uiParams.neuronLabels[13]);

            // A move over the same point sets the picture box tooltip, which carries the neuron's
            // new label.
            Call(form, "picBoxVis_MouseMove", form, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
            string tip = Get<ToolTip>(form, "toolTip").GetToolTip(Get<PictureBox>(form, "picBoxVis"));
            Assert.Contains("Neuron (4, 2) [hot]", tip);
        }

        [Fact]
        public void NeuronSelection_ShowsTheNeuronsDataAndASecondClickClearsIt()
        {
            // Neuron 23 is X=3, Y=2, so the group box shows (4, 3) and GetNeuronComp takes the
            // zero-based (3, 2).
            Point pt = NeuronCentre(23);
            MouseEventArgs me = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
            Call(form, "picBoxVis_MouseClick", form, me);
            Assert.Equal(23, p.uiParams.neuronSelector);
            Assert.Equal("Neuron (4, 3) Data", Get<GroupBox>(form, "gbNeuronData").Text);
            ListView lv = Get<ListView>(form, "lvNeuronData");
            for (int i = 0; i < 3; i++)
                Assert.Equal(somIf.GetNeuronComp(3, 2, i), double.Parse(lv.Items[i].SubItems[1].Text), 4);

            // A second click on the already selected neuron clears the selection to -1.
            Call(form, "picBoxVis_MouseClick", form, me);
            Assert.Equal(-1, p.uiParams.neuronSelector);
            Assert.Equal("", lv.Items[0].SubItems[1].Text);
        }

        [Theory]
        [InlineData("10.2", "10.1", "10.3")]
        [InlineData("0.1", "", "0.2")] // an empty component is left out of the search
        public unsafe void FindBMU_SelectsTheNeuronNearestTheTypedVector(string a, string b, string c)
        {
            Click(form, "findBMUToolStripMenuItem_Click");
            FindBMUForm fb = OpenForm<FindBMUForm>();
            ListView lv = Get<ListView>(fb, "lvDataVector");
            TextBox tb = Get<TextBox>(fb, "tbEditComp");
            string[] typed = { a, b, c };
            for (int i = 0; i < 3; i++)
            {
                // Each row is selected, and events are processed, before the text is typed, so the
                // text applies to that row's component.
                lv.Items[i].Selected = true;
                Application.DoEvents();
                tb.Text = typed[i];
            }
            Click(fb, "btExecute_Click");

            // An empty component becomes 0 with its ignore flag set; FindBMU takes the flags so
            // that component does not count in the search.
            float[] data = typed.Select(x => x == "" ? 0f : float.Parse(x)).ToArray();
            bool[] ignore = typed.Select(x => x == "").ToArray();
            int expected;
            fixed (float* pd = data)
            fixed (bool* pi = ignore)
                expected = somIf.FindBMU(pd, pi, 3);
            Assert.True(expected >= 0);
            Assert.Equal(expected, p.uiParams.neuronSelector);
            Assert.Equal(typed, p.uiParams.findBMUDataVector);
            // The find form's row for the third component shows the same value as the main
            // window's neuron data list.
            Assert.Equal(Get<ListView>(form, "lvNeuronData").Items[2].SubItems[1].Text, lv.Items[2].SubItems[2].Text);
            // The label is one-based column then row: expected 23 gives "BMU (4, 3)".
            Assert.StartsWith("BMU (" + (expected % 10 + 1) + ", " + (expected / 10 + 1) + ")", Get<Label>(fb, "lbInfo").Text);
            fb.Close();
        }

        // The colour dialog's answer: a colour picked and OK
        private static void PickColour(Color c)
        {
            // The dialog host is matched by its type's full name, since ColorDialog itself is not
            // a Form.
            OnModal(f => f.GetType().FullName.Contains("DialogForm"), f =>
            {
                // The whole type chain is walked because GetFields does not return private fields
                // that a base class declares; every ColorDialog field found gets the colour.
                for (Type t = f.GetType(); t != null; t = t.BaseType)
                    foreach (var fi in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public))
                        if (fi.GetValue(f) is ColorDialog cd)
                            cd.Color = c;
                f.DialogResult = DialogResult.OK;
            });
        }

        [Fact]
        public void ColoursTab_PicksTheColoursTheMapIsDrawnWith()
        {
            PickColour(Color.Navy);
            // PickColour is armed before the click because the click shows the colour dialog
            // modally.
            Click(form, "lbBackgroundCol_Click");
            Assert.Equal(Color.Navy.ToArgb(), p.uiParams.visColors.background.GetCol.ToArgb());
            Assert.Equal(Color.Navy.ToArgb(), Get<PictureBox>(form, "picBoxVis").BackColor.ToArgb());

            PickColour(Color.Red);
            Click(form, "lbNeuronSelectorCol_Click");
            Assert.Equal(Color.Red.ToArgb(), Get<Label>(form, "lbNeuronSelectorCol").BackColor.ToArgb());
            Point pt = NeuronCentre(12);
            Call(form, "picBoxVis_MouseClick", form, new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0));
            // Once neuron 12 is selected, the pixel at its centre is drawn in the new selector
            // colour.
            Assert.Equal(Color.Red.ToArgb(), ((Bitmap)Get<PictureBox>(form, "picBoxVis").Image).GetPixel(pt.X, pt.Y).ToArgb());
        }
    }
}
