using SOM_Visualizer;
using Data_Mediator;
using SOM_Interface_Managed;

namespace SOM_Analyzer
{
    /// <summary>
    /// Used to pass various objects such as the percentage, doing what, parameter class and databases between
    /// SOM_Analyzer and SOM_Visualizer
    /// </summary>
    public class ProgObj
    {
        public int percentage;
        /// <summary>
        /// Text fields start empty rather than null; the index starts at -1 until one is assigned.
        /// </summary>
        public string doingWhat = "";
        public string doingWhatTitle = "";
        public int _somIndex = -1;
        public SOMParameters _somParams;
        public SOMInterface _somIf;
        public DbHandler _trainData;
        public DbHandler _acceptData;
        public DbHandler _usageData;

        public ProgObj()
        {
        }
    }
}
