using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using SOM_Interface_Managed;
using Xunit;

namespace SOM_Analyzer.Tests
{
    // The SOM engine driven through SOMInterface as ProgressForm, MainForm and Visualizer drive it
    public class EngineTests : IDisposable
    {
        private static readonly double[][] Centers = { new double[] { 0, 0, 0 }, new double[] { 10, 0, 0 }, new double[] { 0, 10, 5 } };
        private const int PerGroup = 20;
        private readonly string dir = Path.Combine(Path.GetTempPath(), "som-engine-tests-" + Guid.NewGuid().ToString("N"));
        private readonly string dataFile;

        public EngineTests()
        {
            Directory.CreateDirectory(dir);
            Random r = new Random(7);
            List<string> lines = new List<string> { "# three groups", "3" };
            foreach (double[] c in Centers)
                for (int i = 0; i < PerGroup; i++)
                    lines.Add(string.Join(" ", c.Select(v => (v + (r.NextDouble() - 0.5) * 0.6).ToString(CultureInfo.InvariantCulture))) + " label");
            dataFile = Write("train.dat", lines.ToArray());
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private string Write(string name, params string[] lines)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        // Initialization and two training sets, step by step as ProgressForm runs them
        private SOMInterface Create(int topology, int neigh, uint seed, int init, int prep)
        {
            SOMInterface somIf = new SOMInterface();
            somIf.SetInitParams(6, 4, topology, neigh, dataFile, seed, init, prep);
            int steps = somIf.InitSOM(-1);
            Assert.True(steps > 1);
            for (int i = 0; i < steps; i++)
            {
                Assert.Equal(0, somIf.InitSOM(i));
                if (i == 1)
                    Assert.Equal(Centers.Length * PerGroup, somIf.GetNofDataVectors());
            }
            Train(somIf, 0.5, 0, 4, 1, 10, true, 10 * Centers.Length * PerGroup);
            Train(somIf, 0.05, 1, 1, 0, 1000, false, 1000);
            return somIf;
        }

        private void Train(SOMInterface somIf, double rate, int func, int rStart, int rStop, double length, bool epochs, int iterations)
        {
            somIf.SetTrainParams(rate, func, rStart, rStop, dataFile, length, epochs);
            Assert.Equal(iterations, somIf.TrainSOM(-1));
            int k = 0, ret;
            while ((ret = somIf.TrainSOM(k++)) != 0)
                Assert.True(ret > 0);
            Assert.Equal((iterations + 49) / 50, k);
        }

        private static int[] TestBMUs(SOMInterface somIf, string file)
        {
            somIf.SetTestParams(file);
            Assert.Equal(0, somIf.TestSOM(-1));
            int[] bmus = new int[somIf.GetNofDataVectors()];
            for (int i = 0; i < bmus.Length; i++)
            {
                Assert.Equal(0, somIf.TestSOM(i));
                bmus[i] = somIf.GetBMU();
            }
            return bmus;
        }

        private static unsafe float[] Neuron(SOMInterface somIf, int neuron)
        {
            float[] v = new float[somIf.GetDataDim()];
            fixed (float* p = v)
                somIf.GetNeuronData(neuron, p);
            return v;
        }

        private static double Dist(IList<float> a, IList<double> b)
        {
            return Math.Sqrt(a.Select((v, i) => (v - b[i]) * (v - b[i])).Sum());
        }

        [Theory]
        [InlineData(0, 1, 11U, 0, 0)]
        [InlineData(1, 0, 12U, 1, 1)]
        [InlineData(0, 0, 0U, 0, 2)]
        [InlineData(1, 1, 13U, 1, 2)]
        public void GroupsGetTheirOwnNeurons(int topology, int neigh, uint seed, int init, int prep)
        {
            SOMInterface somIf = Create(topology, neigh, seed, init, prep);
            Assert.Equal(24, somIf.GetNeuronCount());
            Assert.Equal(6, somIf.GetXDim());
            Assert.Equal(3, somIf.GetDataDim());
            Assert.True(seed == 0 ? somIf.GetRandomSeed() != 0 : somIf.GetRandomSeed() == seed);
            double qe = somIf.CalcQE(), te = somIf.CalcTE();
            Assert.InRange(qe, 0.0, 0.6);
            Assert.InRange(te, 0.0, 1.0);

            int[] bmus = TestBMUs(somIf, dataFile);
            HashSet<int>[] groups = Enumerable.Range(0, Centers.Length)
                .Select(g => new HashSet<int>(bmus.Skip(g * PerGroup).Take(PerGroup))).ToArray();
            for (int g = 0; g < Centers.Length; g++)
            {
                for (int h = g + 1; h < Centers.Length; h++)
                    Assert.Empty(groups[g].Intersect(groups[h]));
                foreach (int n in groups[g])
                    Assert.True(Dist(Neuron(somIf, n), Centers[g]) < 1.5, "neuron data are in the data's own units");
            }
            int a = bmus[0], b = bmus[PerGroup];
            Assert.InRange(somIf.GetNeuronDist(a % 6, a / 6, b % 6, b / 6), 8.5, 11.5);
            Assert.Equal(somIf.GetNeuronComp(b % 6, b / 6, 0), Neuron(somIf, b)[0], 3);

            // Another data set for the quality measures
            Assert.Equal(0, somIf.LoadDataFile(Write("accept.dat", "3", "0.1 0.1 0.1", "9.9 0 0.1", "0 10.2 5")));
            Assert.Equal(3, somIf.GetNofDataVectors());
            Assert.InRange(somIf.CalcQE(), 0.0, 0.6);
            Assert.InRange(somIf.CalcTE(), 0.0, 1.0);
        }

        [Fact]
        public unsafe void VectorWithMissingComponentsFindsItsBMU()
        {
            SOMInterface somIf = Create(0, 1, 5U, 0, 1);
            int[] bmus = TestBMUs(somIf, Write("test.dat", "# partly missing", "3", "10.1 x x a", "x 9.8 x", "0 0 0"));
            Assert.Equal(3, somIf.GetNofDataVectors());
            Assert.InRange(somIf.GetNeuronComp(bmus[0] % 6, bmus[0] / 6, 0), 8.5, 11.5);
            Assert.InRange(somIf.GetNeuronComp(bmus[1] % 6, bmus[1] / 6, 1), 8.5, 11.5);
            Assert.True(Dist(Neuron(somIf, bmus[2]), Centers[0]) < 1.5);

            float[] data = new float[3];
            bool[] present = new bool[3];
            fixed (float* p = data)
            fixed (bool* m = present)
                somIf.GetTestData(0, p, m);
            Assert.Equal(new[] { true, false, false }, present);
            Assert.Equal(10.1f, data[0], 4);
        }

        [Fact]
        public unsafe void FindBMUWithIgnoredDimensions()
        {
            SOMInterface somIf = Create(0, 1, 3U, 0, 2);
            float[] data = { 0, 10, 999 };
            bool[] ignore = { false, false, true };
            int found, full, none;
            fixed (float* p = data)
            {
                fixed (bool* q = ignore)
                    found = somIf.FindBMU(p, q, 3);
                full = somIf.FindBMU(p, null, 3);
                ignore = new[] { true, true, true };
                fixed (bool* q = ignore)
                    none = somIf.FindBMU(p, q, 3);
            }
            Assert.True(Dist(Neuron(somIf, found), Centers[2]) < 1.5);
            Assert.InRange(full, 0, 23);
            Assert.Equal(-1, none);
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void SaveAndLoadGiveTheSameBMUs(int prep)
        {
            SOMInterface trained = Create(1, 0, 21U, 1, prep);
            string somFile = Path.Combine(dir, "map.som");
            Assert.Equal(0, trained.SaveSOM(somFile));
            Assert.StartsWith("3 rect 6 4 bubble", File.ReadAllLines(somFile)[0]);

            SOMInterface loaded = new SOMInterface();
            Assert.Equal(0, loaded.LoadSOM(somFile));
            Assert.Equal(24, loaded.GetNeuronCount());
            Assert.Equal(6, loaded.GetXDim());
            for (int n = 0; n < 24; n++)
                Assert.Equal(Neuron(trained, n), Neuron(loaded, n));
            Assert.Equal(TestBMUs(trained, dataFile), TestBMUs(loaded, dataFile));
            Assert.Equal(trained.CalcQE(), loaded.CalcQE(), 6);
        }
    }
}
