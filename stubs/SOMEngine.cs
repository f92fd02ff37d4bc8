// Stand-in for the native SOM engine (SOM_PAK behind the SOMIf functions): one self-organizing map with its
// parameters, the data loaded last, initialization, training, testing, quality measures and map files.
// Weights and data are kept preprocessed (offset/scale per component); what leaves the engine is in the
// data's own units. A missing component is NaN and is left out of distances.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace SOM_Interface_Managed
{
    internal class SOMEngine
    {
        public int xDim, yDim, dim;
        public uint seed;
        public string testFile;
        public List<double[]> raw = new List<double[]>();   // data loaded last, own units
        private List<double[]> data = new List<double[]>(); // the same, preprocessed
        private int topology, neigh, initType, prep, learnFunc, radiusStart, radiusStop;
        private int trainTotal, trainDone;
        private string initFile, trainFile;
        private double learnRate, trainLength;
        private bool inEpochs;
        private Random rng = new Random();
        private double[] offset, scale;
        private double[][] w;                                // reference vectors, preprocessed

        public int NeuronCount
        {
            get { return w == null ? 0 : w.Length; }
        }

        public void SetInitParams(int xDim, int yDim, int topology, int neigh, string initFile, uint randSeed, int initType, int prepMethod)
        {
            this.xDim = xDim;
            this.yDim = yDim;
            this.topology = topology;
            this.neigh = neigh;
            this.initFile = initFile;
            this.initType = initType;
            prep = prepMethod;
            seed = randSeed != 0 ? randSeed : (uint)new Random().Next(1, int.MaxValue);
            rng = new Random((int)seed);
        }

        public void SetTrainParams(double learnRate, int learnFunc, int neighStart, int neighStop, string trainFile, double trainLength, bool trainInEpochs)
        {
            this.learnRate = learnRate;
            this.learnFunc = learnFunc;
            radiusStart = neighStart;
            radiusStop = neighStop;
            this.trainFile = trainFile;
            this.trainLength = trainLength;
            inEpochs = trainInEpochs;
        }

        // file != null: load a saved SOM. Otherwise step -1 tells the number of steps: 0 reads the data,
        // 1 works out the preprocessing, 2 sets the reference vectors (linear or random)
        public int Init(string file, int step)
        {
            if (file != null)
                return LoadMap(file);
            if (step < 0)
                return 3;
            if (step == 0)
            {
                string[] header;
                List<double[]> vectors = Read(initFile, out header, null);
                if (vectors.Count == 0)
                    throw new InvalidDataException(initFile + ": no data vectors");
                w = null;
                offset = null;
                data = new List<double[]>();
                raw = vectors;
                dim = raw[0].Length;
            }
            else if (step == 1)
            {
                offset = new double[dim];
                scale = new double[dim];
                for (int i = 0; i < dim; i++)
                {
                    double[] v = Present(raw, i);
                    double mean = v.Average();
                    offset[i] = prep == 1 ? mean : prep == 2 ? v.Min() : 0;
                    scale[i] = prep == 1 ? Math.Sqrt(v.Sum(d => (d - mean) * (d - mean)) / v.Length) : prep == 2 ? v.Max() - v.Min() : 1;
                    if (!(scale[i] > 1e-12))
                        scale[i] = 1;
                }
                data = raw.ConvertAll(Norm);
            }
            else
            {
                w = initType == 1 ? RandomInit() : LinearInit();
            }
            return 0;
        }

        // Step -1 loads the training data and tells the number of iterations; then each step runs the next
        // 50 of them and tells how many are left (0: training is done)
        public int Train(int step)
        {
            if (step < 0)
            {
                LoadData(string.IsNullOrEmpty(trainFile) ? initFile : trainFile);
                trainTotal = (int)Math.Round(inEpochs ? trainLength * data.Count : trainLength);
                trainDone = 0;
                return trainTotal;
            }
            for (int end = Math.Min(trainDone + 50, trainTotal); trainDone < end; trainDone++)
            {
                double[] x = data[rng.Next(data.Count)];
                int second, c = Bmu(x, out second);
                if (c < 0)
                    continue;
                double left = 1 - (double)trainDone / trainTotal, inv = trainTotal / 100.0;
                double alpha = learnFunc == 1 ? learnRate * inv / (inv + trainDone) : learnRate * left;
                double radius = radiusStop + (radiusStart - radiusStop) * left;
                for (int k = 0; k < w.Length; k++)
                {
                    double g = GridDist(c, k);
                    double h = neigh == 0 || radius <= 0 ? (g <= radius + 1e-9 ? 1 : 0) : Math.Exp(-g * g / (2 * radius * radius));
                    for (int i = 0; h > 1e-6 && i < dim; i++)
                        if (!double.IsNaN(x[i]))
                            w[k][i] += alpha * h * (x[i] - w[k][i]);
                }
            }
            return trainTotal - trainDone;
        }

        // Step -1 loads the test data; step i finds the BMU of test vector i
        public int Test(int step, out int bmu)
        {
            bmu = -1;
            if (step < 0)
                return LoadData(testFile);
            int second;
            bmu = Bmu(data[step], out second);
            if (bmu < 0)
                throw new InvalidDataException("Test vector " + (step + 1) + " has no components");
            return 0;
        }

        public int LoadData(string file)
        {
            string[] header;
            List<double[]> vectors = Read(file, out header, null);
            if (vectors.Count == 0 || vectors[0].Length != dim)
                throw new InvalidDataException(file + ": expected data vectors of dimension " + dim);
            raw = vectors;
            data = raw.ConvertAll(Norm);
            return 0;
        }

        // Mean distance (own units) between each data vector and its BMU
        public double CalcQE()
        {
            double sum = 0;
            int n = 0;
            for (int j = 0; j < data.Count; j++)
            {
                int second, c = w == null ? -1 : Bmu(data[j], out second);
                if (c < 0)
                    continue;
                double d = 0;
                for (int i = 0; i < dim; i++)
                    if (!double.IsNaN(raw[j][i]))
                        d += (raw[j][i] - Comp(c, i)) * (raw[j][i] - Comp(c, i));
                sum += Math.Sqrt(d);
                n++;
            }
            return n > 0 ? sum / n : 0;
        }

        // Share of data vectors whose best and second best neurons are not neighbours on the grid
        public double CalcTE()
        {
            int n = 0, errors = 0;
            for (int j = 0; w != null && j < data.Count; j++)
            {
                int second, c = Bmu(data[j], out second);
                if (c < 0)
                    continue;
                n++;
                if (second >= 0 && GridDist(c, second) > 1.01)
                    errors++;
            }
            return n > 0 ? (double)errors / n : 0;
        }

        public int FindBMU(double[] x)
        {
            int second;
            return w == null || x.Length != dim ? -1 : Bmu(Norm(x), out second);
        }

        // Component of a reference vector in the data's own units (NaN if there is no such one)
        public double Comp(int neuron, int i)
        {
            if (w == null || neuron < 0 || neuron >= w.Length || i < 0 || i >= dim)
                return double.NaN;
            return w[neuron][i] * scale[i] + offset[i];
        }

        // SOM_PAK map file; the preprocessing goes in comment lines so that a reload finds the same BMUs
        public int Save(string file)
        {
            using (StreamWriter sw = new StreamWriter(file))
            {
                sw.WriteLine(dim + " " + (topology == 1 ? "rect" : "hexa") + " " + xDim + " " + yDim + " " + (neigh == 0 ? "bubble" : "gaussian"));
                sw.WriteLine("#prep " + prep);
                sw.WriteLine("#offset " + Join(offset));
                sw.WriteLine("#scale " + Join(scale));
                for (int k = 0; k < w.Length; k++)
                    sw.WriteLine(Join(Enumerable.Range(0, dim).Select(i => Comp(k, i))));
            }
            return 0;
        }

        private int LoadMap(string file)
        {
            string[] h;
            Dictionary<string, string[]> tags = new Dictionary<string, string[]>();
            List<double[]> neurons = Read(file, out h, tags);
            int x, y, d = int.Parse(h[0]);
            if (h.Length < 4 || !int.TryParse(h[2], out x) || !int.TryParse(h[3], out y) || x < 1 || y < 1 || neurons.Count != x * y)
                throw new InvalidDataException(file + ": not a SOM file (header \"dim topology xdim ydim neighbourhood\" and xdim * ydim neurons)");
            offset = Tag(tags, "offset", d, 0);
            scale = Tag(tags, "scale", d, 1);
            prep = tags.ContainsKey("prep") ? int.Parse(tags["prep"][1]) : 0;
            topology = h[1] == "rect" ? 1 : 0;
            neigh = h.Length > 4 && h[4] == "bubble" ? 0 : 1;
            dim = d;
            xDim = x;
            yDim = y;
            w = neurons.ConvertAll(Norm).ToArray();
            raw = new List<double[]>();
            data = new List<double[]>();
            return 0;
        }

        private double[][] RandomInit()
        {
            double[] min = new double[dim], max = new double[dim];
            for (int i = 0; i < dim; i++)
            {
                double[] c = Present(data, i);
                min[i] = c.Min();
                max[i] = c.Max();
            }
            double[][] v = new double[xDim * yDim][];
            for (int k = 0; k < v.Length; k++)
                v[k] = min.Select((m, i) => m + rng.NextDouble() * (max[i] - m)).ToArray();
            return v;
        }

        // Reference vectors spread over the plane of the data's two principal directions
        private double[][] LinearInit()
        {
            double[] mean = new double[dim];
            for (int i = 0; i < dim; i++)
                mean[i] = Present(data, i).Average();
            double[,] cov = new double[dim, dim];
            foreach (double[] r in data)
                for (int i = 0; i < dim; i++)
                    for (int j = 0; j < dim; j++)
                        cov[i, j] += (double.IsNaN(r[i]) || double.IsNaN(r[j]) ? 0 : (r[i] - mean[i]) * (r[j] - mean[j])) / data.Count;
            double l1, l2;
            double[] v1 = Principal(cov, out l1);
            for (int i = 0; i < dim; i++)
                for (int j = 0; j < dim; j++)
                    cov[i, j] -= l1 * v1[i] * v1[j];
            double[] v2 = Principal(cov, out l2);
            double[][] v = new double[xDim * yDim][];
            for (int k = 0; k < v.Length; k++)
            {
                double a = xDim > 1 ? 2.0 * (k % xDim) / (xDim - 1) - 1 : 0, b = yDim > 1 ? 2.0 * (k / xDim) / (yDim - 1) - 1 : 0;
                if (yDim > xDim)
                {
                    double t = a;
                    a = b;
                    b = t;
                }
                v[k] = new double[dim];
                for (int i = 0; i < dim; i++)
                    v[k][i] = mean[i] + a * Math.Sqrt(l1) * v1[i] + b * Math.Sqrt(l2) * v2[i];
            }
            return v;
        }

        // Largest eigenvalue and its unit eigenvector of a symmetric matrix (power iteration)
        private double[] Principal(double[,] m, out double lambda)
        {
            double[] v = Enumerable.Range(0, dim).Select(i => rng.NextDouble() + 0.1).ToArray();
            lambda = 0;
            for (int it = 0; it < 300; it++)
            {
                double[] u = new double[dim];
                for (int i = 0; i < dim; i++)
                    for (int j = 0; j < dim; j++)
                        u[i] += m[i, j] * v[j];
                double norm = Math.Sqrt(u.Sum(d => d * d));
                lambda = norm;
                if (norm < 1e-12)
                    return new double[dim];
                v = u.Select(d => d / norm).ToArray();
            }
            return v;
        }

        // Best and second best neuron of a preprocessed vector over its present components (-1: none)
        private int Bmu(double[] x, out int second)
        {
            int best = -1;
            double d1 = double.MaxValue, d2 = double.MaxValue;
            second = -1;
            if (x.All(double.IsNaN))
                return -1;
            for (int k = 0; k < w.Length; k++)
            {
                double d = 0;
                for (int i = 0; i < dim; i++)
                    if (!double.IsNaN(x[i]))
                        d += (x[i] - w[k][i]) * (x[i] - w[k][i]);
                if (d < d1)
                {
                    second = best;
                    d2 = d1;
                    best = k;
                    d1 = d;
                }
                else if (d < d2)
                {
                    second = k;
                    d2 = d;
                }
            }
            return best;
        }

        // Distance of two neurons on the grid; on the hexagonal one odd rows sit half a step right
        private double GridDist(int a, int b)
        {
            double ax = a % xDim, bx = b % xDim, ay = a / xDim, by = b / xDim;
            if (topology == 0)
            {
                ax += (a / xDim) % 2 * 0.5;
                bx += (b / xDim) % 2 * 0.5;
                ay *= Math.Sqrt(0.75);
                by *= Math.Sqrt(0.75);
            }
            return Math.Sqrt((ax - bx) * (ax - bx) + (ay - by) * (ay - by));
        }

        // The present values of component i in a data set (a single 0 when there are none)
        private static double[] Present(List<double[]> set, int i)
        {
            return set.Select(r => r[i]).Where(d => !double.IsNaN(d)).DefaultIfEmpty(0).ToArray();
        }

        private double[] Norm(double[] x)
        {
            return x.Select((d, i) => (d - offset[i]) / scale[i]).ToArray();
        }

        // SOM_PAK style file: '#' comment lines ("#word values" kept in tags), the dimension first on the
        // first other line, then one vector a line, 'x' for a missing component, trailing words ignored
        private static List<double[]> Read(string file, out string[] header, Dictionary<string, string[]> tags)
        {
            List<double[]> vectors = new List<double[]>();
            int lineNo = 0, d = 0;
            header = null;
            foreach (string line in File.ReadLines(file))
            {
                string[] t = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                lineNo++;
                if (t.Length == 0 || t[0].StartsWith("#"))
                {
                    if (tags != null && t.Length > 0 && t[0].Length > 1)
                        tags[t[0].Substring(1)] = t;
                }
                else if (header == null)
                {
                    header = t;
                    if (!int.TryParse(t[0], out d) || d < 1)
                        throw new InvalidDataException(file + ": line " + lineNo + " does not give the dimension");
                }
                else if (t.Length < d)
                    throw new InvalidDataException(file + ": line " + lineNo + " has fewer than " + d + " components");
                else
                    vectors.Add(t.Take(d).Select(s => s == "x" ? double.NaN : Number(s, file, lineNo)).ToArray());
            }
            if (header == null)
                throw new InvalidDataException(file + ": no dimension line");
            return vectors;
        }

        private static double Number(string s, string file, int lineNo)
        {
            double v;
            if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                return v;
            throw new InvalidDataException(file + ": line " + lineNo + ": \"" + s + "\" is not a number");
        }

        private static double[] Tag(Dictionary<string, string[]> tags, string key, int d, double value)
        {
            string[] t;
            if (!tags.TryGetValue(key, out t) || t.Length < d + 1)
                return Enumerable.Repeat(value, d).ToArray();
            return t.Skip(1).Take(d).Select(s => double.Parse(s, CultureInfo.InvariantCulture)).ToArray();
        }

        private static string Join(IEnumerable<double> v)
        {
            return string.Join(" ", v.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));
        }
    }
}
