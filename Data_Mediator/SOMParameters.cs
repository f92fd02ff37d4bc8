/*
 * Gathers every parameter group of a SOM session into one object, plus two ArrayLists: saved
 * training parameter sets and iteration results. The training-set methods pass values between
 * trainParams and trainSetAl only through ShallowCopy results, never by storing the same reference
 * in both. AddToIterResults appends one IteratorResults record per call.
 */
using System;
using System.Xml.Serialization;

namespace Data_Mediator
{
    // The types that the ArrayLists hold, so that XmlHandler saves and loads them whole
    [XmlInclude(typeof(VisItem)), XmlInclude(typeof(FilterColumnItem)), XmlInclude(typeof(UniqueColumnItem)),
     XmlInclude(typeof(ConstantColumnItem)), XmlInclude(typeof(EffectiveColumnItem)), XmlInclude(typeof(DataContextItem)),
     XmlInclude(typeof(DataSelectionItem)), XmlInclude(typeof(TrainParams)), XmlInclude(typeof(IteratorResults))]
    public class SOMParameters
    {
        public AppParameters appParams = new AppParameters();
        public UIParams uiParams = new UIParams();
        public UsageParams usageParams = new UsageParams();
        public InitParams initParams = new InitParams();
        public TrainParams trainParams = new TrainParams();
        public AcceptParams acceptParams = new AcceptParams();
        public IteratorParams iterParams = new IteratorParams();
        public WizardParams wizardParams = new WizardParams();
        public System.Collections.ArrayList trainSetAl = new System.Collections.ArrayList();
        public System.Collections.ArrayList iterResAl = new System.Collections.ArrayList();

        public SOMParameters()
        {
        }

        // Stores a copy of the current training parameters as training set 'index'
        public void InsertIntoTrainSet(int index)
        {
            // ArrayList.Insert shifts later sets up by one; an index equal to Count appends, and a
            // larger one throws.
            trainSetAl.Insert(index, trainParams.ShallowCopy());
        }

        // Makes training set 'index' the current training parameters
        public void PopulateTrainParams(int index)
        {
            // Replaces the trainParams reference, so anything still holding the old object keeps
            // the old values.
            trainParams = ((TrainParams)trainSetAl[index]).ShallowCopy();
        }

        public void RemoveFromTrainSet(int index)
        {
            trainSetAl.RemoveAt(index);
        }

        public void ModifyTrainSet(int index)
        {
            // Overwrites in place: unlike InsertIntoTrainSet, the number of sets stays the same.
            trainSetAl[index] = trainParams.ShallowCopy();
        }

        public void AddToIterResults(double traQE, double traTE, double accQE, double accTE, uint randSeed,
            NeighborhoodFunc neighFunc, PrepMethod prepMeth, int mapX, int mapY)
        {
            IteratorResults ir = new IteratorResults();

            ir.traQE = traQE;
            ir.traTE = traTE;
            ir.accQE = accQE;
            ir.accTE = accTE;
            ir.randSeed = randSeed;
            ir.neighFunc = neighFunc;
            ir.prepMeth = prepMeth;
            ir.mapX = mapX;
            ir.mapY = mapY;
            // Results accumulate in call order; nothing here clears or caps iterResAl.
            iterResAl.Add(ir);
        }
    }
}
