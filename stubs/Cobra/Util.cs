// Stand-in for the maker's Cobra.Util helpers.
using System.Data;
using System.IO;

namespace Cobra.Util
{
    public static class PluginParam
    {
        /// <summary>Reads XML written with its inline schema into the data set.</summary>
        public static void ReadXml(DataSet dataSet, string xml)
        {
            dataSet.ReadXml(new StringReader(xml), XmlReadMode.ReadSchema);
        }
    }
}
