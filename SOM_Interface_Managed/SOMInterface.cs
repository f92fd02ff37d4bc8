/*
 * Wraps one native self-organizing map object so managed code can configure, initialize, train,
 * test, query, load and save it through the som calls. The constructor creates the native object
 * and a four-byte native buffer into which stepwise testing writes the best-matching unit. Release
 * frees both and nulls the pointers, so a later Dispose, Destroy or finalization does nothing
 * more. The usual order is the Set...Params calls, then InitSOM or LoadSOM, then TrainSOM and
 * TestSOM. Most failures show the native error text in a message box and return -2.
 */
using System;
using System.Runtime.InteropServices;

namespace SOM_Interface_Managed
{
    public class SOMInterface : IDisposable
    {
        /// <summary>
        /// Native SOM object owned by this instance and passed to every native call; Release sets
        /// it to null.
        /// </summary>
        private unsafe SOMIf_c* somIf;
        private unsafe int* bmu;

        public unsafe SOMInterface()
        {
            somIf = som.SOMIfCreate();
            // Four bytes hold one int: TestSOM writes the best-matching unit here and GetBMU reads
            // it back.
            bmu = (int*) som.Allocate(4U);
        }

        /// <summary>
        /// The garbage collector does not track native memory, so it is freed here when Dispose was
        /// never called.
        /// </summary>
        ~SOMInterface()
        {
            Dispose(false);
        }

        /// <summary>
        /// Deletes the native object before freeing its memory; nulling both pointers afterwards
        /// makes a second call skip every step.
        /// </summary>
        private unsafe void Release()
        {
            if (somIf != null)
            {
                som.SOMIfDelete(somIf);
                som.Free((void*)somIf);
            }
            if (bmu != null)
                som.Free((void*)bmu);

            somIf = null;
            bmu = null;
        }

        protected virtual void Dispose(bool disposing)
        {
            // Native memory is released whether disposed or finalized
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            // The native memory is already freed, so the finalizer would have nothing left to do.
            GC.SuppressFinalize(this);
        }
       
        /// <summary>
        /// Runs the same release steps as Release and can be called directly; the nulled pointers
        /// make repeated calls do nothing.
        /// </summary>
        public unsafe void Destroy()
        {
            if (somIf != null)
            {
                som.SOMIfDelete(somIf);
                som.Free((void*)somIf);
            }
            if (bmu != null)
                som.Free((void*)bmu);

            somIf = null;
            bmu = null;
        }
        
        /// <summary>
        /// Copies initFile to null-terminated ANSI text in unmanaged memory and passes it with the
        /// map geometry; randSeed is cast to int, so 4294967295, for example, arrives as -1.
        /// </summary>
        public unsafe void SetInitParams(int xDim, int yDim, int topology, int neigh, string initFile, uint randSeed, int initType, int prepMethod)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(initFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();
            som.SOMIfSetInitParams(somIf, xDim, yDim, topology, neigh, fileChars, (int)randSeed, initType, prepMethod);
        }

        public unsafe void SetTrainParams(double learnRate, int learnFunc, int neighStart, int neighStop, string trainFile, double trainLength, bool trainInEpochs)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(trainFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();
            som.SOMIfSetTrainParams(somIf, learnRate, learnFunc, neighStart, neighStop, fileChars, trainLength, trainInEpochs);
        }

        public unsafe void SetTestParams(string testFile)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(testFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();
            som.SOMIfSetTestParams(somIf, fileChars);
        }

        /// <summary>
        /// A negative step passes -1 to the native init and returns its raw code with no message;
        /// otherwise a negative native result is shown and mapped to -2, and success returns 0.
        /// </summary>
        public unsafe int InitSOM(int step)
        {
            if (step < 0)
            {
                return som.SOMIfInit(somIf, null, -1);
            }
            else if (som.SOMIfInit(somIf, null, step) < 0)
            {
                MsgBox.Error(new string(som.SOMIfGetErrorText()));
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// A negative step returns the raw native result; a non-negative step returns the native
        /// result, or -2 after showing the error text when that result is negative.
        /// </summary>
        public unsafe int TrainSOM(int step)
        {
            if (step < 0)
            {
                return som.SOMIfTrain(somIf, -1);
            }
            else
            {
                int ret = som.SOMIfTrain(somIf, step);
                if (ret < 0)
                {
                    MsgBox.Error(new string(som.SOMIfGetErrorText()));
                    return -2;
                }
                return ret;
            }
        }

        /// <summary>
        /// Both branches report errors the same way, but only the stepwise branch hands over the
        /// bmu buffer, so GetBMU reflects the last stepwise test.
        /// </summary>
        public unsafe int TestSOM(int step)
        {
            int ret;
            if (step < 0)
            {
                ret = som.SOMIfTest(somIf, -1, null);
                if (ret < 0)
                {
                    MsgBox.Error(new string(som.SOMIfGetErrorText()));
                    return -2;
                }
                return ret;
            }
            else
            {
                ret = som.SOMIfTest(somIf, step, bmu);
                if (ret < 0)
                {
                    MsgBox.Error(new string(som.SOMIfGetErrorText()));
                    return -2;
                }
                return ret;
            }
        }

        /// <summary>
        /// Reads the value written by the last stepwise TestSOM; nothing in this class writes it
        /// before that.
        /// </summary>
        public unsafe int GetBMU()
        {
            return *bmu;
        }

        public unsafe uint GetRandomSeed()
        {
            return som.SOMIfGetRandomSeed(somIf);
        }

        public unsafe int GetDataDim()
        {
            return som.SOMIfGetNofDimensions(somIf);
        }

        public unsafe int GetNofDataVectors()
        {
            return som.SOMIfGetNofDataVectors(somIf);
        }

        public unsafe int GetNeuronCount()
        {
            return som.SOMIfGetNeuronCount(somIf);
        }

        public unsafe int GetXDim()
        {
            return som.SOMIfGetXDim(somIf);
        }

        /// <summary>
        /// data, ignoreDims and dim pass straight through to the native search, and the caller
        /// supplies both buffers.
        /// </summary>
        public unsafe int FindBMU(float* data, bool* ignoreDims, int dim)
        {
            return som.SOMIfFindBMU(somIf, data, ignoreDims, dim);
        }

        public unsafe void SetTestIndex(int newIndex)
        {
            som.SOMIfSetTestIndex(somIf,newIndex);
        }

        /// <summary>
        /// Returns 0 whatever the native call does; the neuron's vector is written into the
        /// caller's data buffer.
        /// </summary>
        public unsafe int GetNeuronData(int neuron, float* data)
        {
            som.SOMIfGetNeuronData(somIf, neuron, data);
            return 0;
        }

        public unsafe int GetTestData(int dataIndex, float* data, bool* mask)
        {
            som.SOMIfGetTestData(somIf, dataIndex, data, mask);
            return 0;
        }

        public unsafe double GetNeuronDist(int x1, int y1, int x2, int y2)
        {
            return som.SOMIfGetNeuronDist(somIf, x1, y1, x2, y2);
        }

        /// <summary>
        /// NaN survives narrowing to float, so this test catches any NaN from the native call and
        /// returns 0 in its place.
        /// </summary>
        public unsafe double GetNeuronComp(int x, int y, int z)
        {
            double retVal = som.SOMIfGetNeuronComp(somIf, x, y, z);
            if (System.Single.IsNaN((System.Single)retVal))
                return 0.0f;
            return retVal;
        }

        public unsafe double CalcQE()
        {
            return som.SOMIfCalcQE(somIf);
        }

        public unsafe double CalcTE()
        {
            return som.SOMIfCalcTE(somIf);
        }

        /// <summary>
        /// The ANSI copy is freed as soon as the native call returns; any nonzero result, not only
        /// a negative one, is shown and mapped to -2.
        /// </summary>
        public unsafe int LoadDataFile(string dataFile)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(dataFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();

            int ret = som.SOMIfLoadDataFile(somIf, fileChars);
            Marshal.FreeHGlobal(fileHGlobal);
            if (ret != 0)
            {
                MsgBox.Error(new string(som.SOMIfGetErrorText()));
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Loads a saved map through the native init, giving the file name and step -1; here only
        /// negative results count as failure.
        /// </summary>
        public unsafe int LoadSOM(string somFile)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(somFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();

            int ret = som.SOMIfInit(somIf, fileChars, -1);
            Marshal.FreeHGlobal(fileHGlobal);
            if (ret < 0)
            {
                MsgBox.Error(new string(som.SOMIfGetErrorText()));
                return -2;
            }
            return 0;
        }

        /// <summary>
        /// Success needs the native save to return exactly 0, and the file name copy is freed
        /// before the result is checked.
        /// </summary>
        public unsafe int SaveSOM(string somFile)
        {
            sbyte* fileChars;

            System.IntPtr fileHGlobal = Marshal.StringToHGlobalAnsi(somFile);
            fileChars = (sbyte*)fileHGlobal.ToPointer();

            int ret = som.SOMIfSave(somIf, fileChars);
            Marshal.FreeHGlobal(fileHGlobal);
            if (ret != 0)
            {
                MsgBox.Error(new string(som.SOMIfGetErrorText()));
                return -2;
            }
            return 0;
        }
    }
}
