// Stand-in for the native SOM engine (SOM_PAK behind the SOMIf functions): the C-style entry points that
// SOMInterface calls. A SOMIf_c holds a handle into a table of managed SOMEngine objects.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace SOM_Interface_Managed
{
    [StructLayout(LayoutKind.Sequential)]
    public struct SOMIf_c
    {
        public int handle;
    }

    public static unsafe class som
    {
        private static readonly Dictionary<int, SOMEngine> engines = new Dictionary<int, SOMEngine>();
        private static int nextHandle = 1;
        private const int ErrorTextSize = 1024;
        private static readonly IntPtr errorText = Marshal.AllocHGlobal(ErrorTextSize);

        static som()
        {
            Marshal.WriteByte(errorText, 0);
        }

        public static void* Allocate(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        public static void Free(void* p)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        public static SOMIf_c* SOMIfCreate()
        {
            SOMIf_c* s = (SOMIf_c*)Marshal.AllocHGlobal(sizeof(SOMIf_c));
            lock (engines)
            {
                s->handle = nextHandle++;
                engines[s->handle] = new SOMEngine();
            }
            return s;
        }

        public static void SOMIfDelete(SOMIf_c* s)
        {
            lock (engines)
            {
                engines.Remove(s->handle);
            }
        }

        public static sbyte* SOMIfGetErrorText()
        {
            return (sbyte*)errorText;
        }

        public static void SOMIfSetInitParams(SOMIf_c* s, int xDim, int yDim, int topology, int neigh, sbyte* initFile, int randSeed, int initType, int prepMethod)
        {
            E(s).SetInitParams(xDim, yDim, topology, neigh, Str(initFile), (uint)randSeed, initType, prepMethod);
        }

        public static void SOMIfSetTrainParams(SOMIf_c* s, double learnRate, int learnFunc, int neighStart, int neighStop, sbyte* trainFile, double trainLength, bool trainInEpochs)
        {
            E(s).SetTrainParams(learnRate, learnFunc, neighStart, neighStop, Str(trainFile), trainLength, trainInEpochs);
        }

        public static void SOMIfSetTestParams(SOMIf_c* s, sbyte* testFile)
        {
            E(s).testFile = Str(testFile);
        }

        public static int SOMIfInit(SOMIf_c* s, sbyte* somFile, int step)
        {
            string file = Str(somFile);
            return Run(s, e => e.Init(file, step));
        }

        public static int SOMIfTrain(SOMIf_c* s, int step)
        {
            return Run(s, e => e.Train(step));
        }

        public static int SOMIfTest(SOMIf_c* s, int step, int* bmu)
        {
            int found = -1;
            int ret = Run(s, e => e.Test(step, out found));
            if (bmu != null)
                *bmu = found;
            return ret;
        }

        public static int SOMIfLoadDataFile(SOMIf_c* s, sbyte* dataFile)
        {
            string file = Str(dataFile);
            return Run(s, e => e.LoadData(file));
        }

        public static int SOMIfSave(SOMIf_c* s, sbyte* somFile)
        {
            string file = Str(somFile);
            return Run(s, e => e.Save(file));
        }

        public static uint SOMIfGetRandomSeed(SOMIf_c* s)
        {
            return E(s).seed;
        }

        public static int SOMIfGetNofDimensions(SOMIf_c* s)
        {
            return E(s).dim;
        }

        public static int SOMIfGetNofDataVectors(SOMIf_c* s)
        {
            return E(s).raw.Count;
        }

        public static int SOMIfGetNeuronCount(SOMIf_c* s)
        {
            return E(s).NeuronCount;
        }

        public static int SOMIfGetXDim(SOMIf_c* s)
        {
            return E(s).xDim;
        }

        // Test is handed the index of the vector it tests, so the engine keeps no index of its own
        public static void SOMIfSetTestIndex(SOMIf_c* s, int index)
        {
        }

        public static void SOMIfGetNeuronData(SOMIf_c* s, int neuron, float* data)
        {
            SOMEngine e = E(s);
            for (int i = 0; i < e.dim; i++)
                data[i] = (float)e.Comp(neuron, i);
        }

        public static void SOMIfGetTestData(SOMIf_c* s, int index, float* data, bool* mask)
        {
            SOMEngine e = E(s);
            for (int i = 0; i < e.dim; i++)
            {
                double v = index >= 0 && index < e.raw.Count ? e.raw[index][i] : double.NaN;
                mask[i] = !double.IsNaN(v);
                data[i] = mask[i] ? (float)v : 0f;
            }
        }

        public static double SOMIfGetNeuronComp(SOMIf_c* s, int x, int y, int z)
        {
            return Comp(E(s), x, y, z);
        }

        public static double SOMIfGetNeuronDist(SOMIf_c* s, int x1, int y1, int x2, int y2)
        {
            SOMEngine e = E(s);
            double sum = 0;
            for (int i = 0; i < e.dim; i++)
            {
                double d = Comp(e, x1, y1, i) - Comp(e, x2, y2, i);
                sum += d * d;
            }
            return Math.Sqrt(sum);
        }

        public static double SOMIfCalcQE(SOMIf_c* s)
        {
            return E(s).CalcQE();
        }

        public static double SOMIfCalcTE(SOMIf_c* s)
        {
            return E(s).CalcTE();
        }

        // Best matching neuron of a vector in the data's own units; ignored dimensions (ignoreDims may be null)
        // and NaN components are left out; -1 when no BMU is found
        public static int SOMIfFindBMU(SOMIf_c* s, float* data, bool* ignoreDims, int dim)
        {
            double[] x = new double[dim];
            for (int i = 0; i < dim; i++)
                x[i] = ignoreDims != null && ignoreDims[i] ? double.NaN : data[i];
            return E(s).FindBMU(x);
        }

        private static SOMEngine E(SOMIf_c* s)
        {
            SOMEngine e = null;
            lock (engines)
            {
                if (s == null || !engines.TryGetValue(s->handle, out e))
                    throw new ObjectDisposedException("SOMIf_c");
            }
            return e;
        }

        // Component z of the neuron at (x, y), NaN if there is no such neuron
        private static double Comp(SOMEngine e, int x, int y, int z)
        {
            return x >= 0 && x < e.xDim ? e.Comp(y * e.xDim + x, z) : double.NaN;
        }

        private static string Str(sbyte* s)
        {
            return s == null ? null : Marshal.PtrToStringAnsi((IntPtr)s);
        }

        // Runs an engine call that reports failure by an exception: its message becomes the error text, -1 the result
        private static int Run(SOMIf_c* s, Func<SOMEngine, int> call)
        {
            try
            {
                return call(E(s));
            }
            catch (Exception ex)
            {
                byte[] text = Encoding.Default.GetBytes(ex.Message);
                int n = Math.Min(text.Length, ErrorTextSize - 1);
                Marshal.Copy(text, 0, errorText, n);
                Marshal.WriteByte(errorText, n, 0);
                return -1;
            }
        }
    }
}
