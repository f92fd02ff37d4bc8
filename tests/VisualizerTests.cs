/*
 * Tests the Visualizer on maps built through the main window that the class fixture shares. Each
 * test writes a two-group data file into its own temporary directory and has FormDriver create a
 * map from it. It then reads the form's private parameters and interface and builds a Visualizer
 * over them. The tests check drawing and hit-testing, using neuron centres worked out from each
 * slice's geometry, then cluster detection and its separate accept step, then the bookkeeping of
 * the BMU histogram.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Data_Mediator;
using SOM_Interface_Managed;
using SOM_Visualizer;
using Xunit;

namespace SOM_Analyzer.Tests
{
    // The Visualizer on maps made through the program's creation forms
    public class VisualizerTests : IClassFixture<VisualizationMainFormFixture>, IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh directory, which
        /// Dispose deletes recursively; the form comes from the fixture and is shared.
        /// </summary>
        private readonly string dir = FormDriver.TempDir();
        private readonly MainForm form;

        public VisualizerTests(VisualizationMainFormFixture fx)
        {
            form = fx.Form;
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // Two clear groups of 'dim' components, far apart in every component
        internal static string WriteTwoGroups(string path, int dim = 3, int perGroup = 30, int seed = 3)
        {
            Random rnd = new Random(seed);
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(dim.ToString());
            // Rows alternate between the groups: even rows sit near 0 and odd rows near 10, with
            // up to 0.5 of noise per component. With the defaults this gives 60 rows after the
            // header line "3". The fixed seed makes every run write the same data, and the
            // invariant culture keeps the decimal point a dot under any locale.
            for (int i = 0; i < 2 * perGroup; i++)
            {
                for (int d = 0; d < dim; d++)
                    sb.Append(((i % 2) * 10 + rnd.NextDouble() * 0.5).ToString(CultureInfo.InvariantCulture) + " ");
                sb.AppendLine();
            }
            File.WriteAllText(path, sb.ToString());
            return path;
        }

        // A map of two groups made in the main window, and a Visualizer of it
        private Visualizer Create(out SOMParameters p, out SOMInterface somIf, int xDim = 10, int yDim = 8)
        {
            // The map size comes from the caller, so tests can ask for smaller grids whose neuron
            // count they then rely on.
            FormDriver.CreateSOM(form, WriteTwoGroups(Path.Combine(dir, "two.dat")), xDim, yDim, 5);
            p = FormDriver.Get<SOMParameters>(form, "somParams");
            somIf = FormDriver.Get<SOMInterface>(form, "somIf");
            return new Visualizer(p, somIf);
        }

        [Fact]
        public void DrawSOM_DrawsCheckedSlicesOfEveryKind()
        {
            SOMParameters p;
            SOMInterface somIf;
            Visualizer vis = Create(out p, out somIf);
            // Detection is accepted before the slices are set up, so the Cluster Detection slice
            // has an accepted result to draw.
            Assert.True(vis.DetectClusters(0, 3, 0.12, 0.6));
            vis.AcceptClusterDetection();
            p.uiParams.ClearVisualizations();
            p.uiParams.InsertVisualization(0, "Umatrix", VisType.Umatrix, -1, true, true);
            p.uiParams.InsertVisualization(1, "BMU Histogram", VisType.BmuHistogram, -1, true, false);
            p.uiParams.InsertVisualization(2, "P2", VisType.PrmLevel, 1, true, false);
            p.uiParams.InsertVisualization(3, "Cluster Detection", VisType.ClusterDetection, -1, true, false);
            Assert.Equal(4, p.uiParams.sliceCount);

            Bitmap bmp = new Bitmap(800, 600);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.Black);
                Assert.True(vis.DrawSOM(g, bmp.Width, bmp.Height, 1000));
            }
            // Every slice was drawn: each one's centre neuron is found where it is drawn
            SliceItem[] slices = FormDriver.Get<SliceItem[]>(vis, "sliceData");
            Assert.Equal(4, slices.Length);
            for (int i = 0; i < 4; i++)
                Assert.Equal(44, vis.DetermineNeuronAtMouseCoordinates(Centre(slices[i], 44, 10).X, Centre(slices[i], 44, 10).Y));
            // A point 5 pixels inside slice 0's offset must belong to that slice.
            Assert.Equal(0, vis.DetermineSliceAtMouseCoordinates(slices[0].xOff + 5, slices[0].yOff + 5));
        }

        /// <summary>
        /// Returns the centre of a neuron on the staggered grid. Even rows are shifted left by half
        /// a step, and the centre lies three quarters of a step below the row's top. For neuron 44
        /// with xDim 10: X=4 and Y=4, the row is even, so x = initOffX - 0.5*stepX + 4*stepX and y
        /// = offY + 4.75*stepY.
        /// </summary>
        private static Point Centre(SliceItem s, int neuron, int xDim)
        {
            int X = neuron % xDim, Y = neuron / xDim;
            double offX = s.initOffX - (1 - Y % 2) * s.stepX * 0.5;
            return new Point((int)(offX + X * s.stepX), (int)(s.offY + Y * s.stepY + 0.75 * s.stepY));
        }

        [Fact]
        public void DetermineNeuronAtMouseCoordinates_FindsTheNeuronUnderThePoint()
        {
            SOMParameters p;
            SOMInterface somIf;
            Visualizer vis = Create(out p, out somIf, 7, 5);
            p.uiParams.ClearVisualizations();
            p.uiParams.InsertVisualization(0, "Umatrix", VisType.Umatrix, -1, false, true);
            Bitmap bmp = new Bitmap(700, 500);
            using (Graphics g = Graphics.FromImage(bmp))
                Assert.True(vis.DrawSOM(g, bmp.Width, bmp.Height, 1000));
            SliceItem s = FormDriver.Get<SliceItem[]>(vis, "sliceData")[0];
            // A 7 by 5 grid has 35 neurons. Each one is hit at its centre and again at a point 0.3
            // steps right and 0.4 steps down, which must still fall inside it.
            for (int n = 0; n < 35; n++)
            {
                Point c = Centre(s, n, 7);
                Assert.Equal(n, vis.DetermineNeuronAtMouseCoordinates(c.X, c.Y));
                Assert.Equal(n, vis.DetermineNeuronAtMouseCoordinates(c.X + (int)(s.stepX * 0.3), c.Y + (int)(s.stepY * 0.4)));
            }
            Point first = Centre(s, 0, 7), last = Centre(s, 34, 7);
            Assert.Equal(-1, vis.DetermineNeuronAtMouseCoordinates(first.X - (int)s.stepX, first.Y)); // left of the map
            Assert.Equal(-1, vis.DetermineNeuronAtMouseCoordinates(first.X, (int)s.offY - 2));          // above it
            Assert.Equal(-1, vis.DetermineNeuronAtMouseCoordinates(last.X, last.Y + (int)s.stepY));     // below it
            Assert.Equal(-1, vis.DetermineNeuronAtMouseCoordinates(800, 100));                          // off the bitmap
            // Half a step right of neuron 0's centre lies on its border with neuron 1; that gives
            // -2, while points outside the map give -1.
            Assert.Equal(-2, vis.DetermineNeuronAtMouseCoordinates(first.X + (int)(s.stepX * 0.5), first.Y)); // between two
        }

        [Fact]
        public void DetectClusters_OnTwoGroups_GivesTwoClustersThatAcceptKeeps()
        {
            SOMParameters p;
            SOMInterface somIf;
            Visualizer vis = Create(out p, out somIf);
            Assert.True(vis.DetectClusters(0, 3, 0.12, 0.6));
            Assert.Equal(3, vis.TempClusterCount); // two clusters and the uncharted area
            Assert.Equal(0, vis.ClusterCount);     // not yet accepted

            vis.AcceptClusterDetection();
            Assert.Equal(3, vis.ClusterCount);
            // Labels are made only for the two clusters, not for the uncharted area.
            Assert.Equal(new[] { "C1", "C2" }, p.uiParams.clusterLabels.Cast<string>().ToArray());

            // The BMUs of the two groups lie in different clusters
            int[] clusters = FormDriver.Get<int[]>(vis, "clustDetectionData");
            // 0.25 and 10.25 are the middles of the two groups' ranges, 0 to 0.5 and 10 to 10.5,
            // in all three components.
            int low = Bmu(somIf, 0.25f), high = Bmu(somIf, 10.25f);
            Assert.NotEqual(0, clusters[low]);
            Assert.NotEqual(0, clusters[high]);
            Assert.NotEqual(clusters[low], clusters[high]);

            // A new detection changes nothing until it is accepted
            Assert.True(vis.DetectClusters(1, 3, 0.12, 0.6));
            // Asking for one cluster gives one plus the uncharted area.
            Assert.Equal(2, vis.TempClusterCount);
            Assert.Equal(3, vis.ClusterCount);
        }

        /// <summary>
        /// The cases give arguments to DetectClusters in order: how many clusters, prune count,
        /// threshold and amount, and then the expected TempClusterCount.
        /// </summary>
        [Theory]
        [InlineData(5, 3, 0.12, 0.6, 3)]   // never more than found
        [InlineData(2, 80, 0.12, 0.6, 1)]  // clusters of at most pruneCount neurons are pruned
        [InlineData(2, 3, 1.0, 1.0, 2)]    // every joint under the threshold: one cluster
        public void DetectClusters_CountFollowsTheParameters(int howMany, int prune, double threshold, double amount, int expected)
        {
            SOMParameters p;
            SOMInterface somIf;
            Visualizer vis = Create(out p, out somIf);
            Assert.True(vis.DetectClusters(howMany, prune, threshold, amount));
            Assert.Equal(expected, vis.TempClusterCount);
        }

        /// <summary>
        /// The array is pinned so that its address can be passed to FindBMU; the length 3 matches
        /// the dimension of the data written by WriteTwoGroups.
        /// </summary>
        private static unsafe int Bmu(SOMInterface somIf, float v)
        {
            float[] x = { v, v, v };
            fixed (float* px = x)
                return somIf.FindBMU(px, null, 3);
        }

        [Fact]
        public void BmuHistogram_KeepsItsMinimumAndMaximum()
        {
            SOMParameters p;
            SOMInterface somIf;
            Create(out p, out somIf, 3, 2);
            // The trajectory's BMUs are counted when the Visualizer is created; -1 (no BMU) is not
            p.usageParams.trajPoints.AddRange(new object[] { 4, 4, -1, 1 });
            Visualizer vis = new Visualizer(p, somIf);
            Assert.Equal(new[] { 0, 1, 0, 0, 2, 0 }, vis.bmuHistogram);
            Assert.Equal(2, vis.maxBmuHistVal);
            Assert.Equal(0, vis.minBmuHistVal);

            // After these hits every neuron has at least one, so the minimum rises to 1; a third
            // hit on neuron 4 raises the maximum to 3.
            foreach (int n in new[] { 0, 2, 3, 5 })
                vis.AddBmuHit(n);
            Assert.Equal(1, vis.minBmuHistVal);
            vis.AddBmuHit(4);
            Assert.Equal(3, vis.maxBmuHistVal);
            Assert.Equal(1, vis.minBmuHistVal);

            vis.ClearBMUHistogram();
            Assert.All(vis.bmuHistogram, h => Assert.Equal(0, h));
            Assert.Equal(0, vis.maxBmuHistVal);
            Assert.Equal(0, vis.minBmuHistVal);
            // After the clear, one hit on neuron 2 makes the maximum 1, while the other neurons at
            // 0 keep the minimum at 0.
            vis.AddBmuHit(2);
            Assert.Equal(1, vis.maxBmuHistVal);
            Assert.Equal(0, vis.minBmuHistVal);
        }
    }
}
