// Stand-in for TvdbLib's cache provider interface (the TvdbLib client is served by no registry).
using System.Collections.Generic;
using System.Xml.Linq;

namespace TvdbLib.Cache
{
    /// <summary>
    /// Keeps the records the handler loaded, by name, between runs.
    /// </summary>
    public interface ICacheProvider
    {
        /// <summary>
        /// Makes the cache ready for use.
        /// </summary>
        void InitCache();

        /// <summary>
        /// The record stored under sName, or null when none is.
        /// </summary>
        XElement Load(string sName);

        void Save(string sName, XElement record);

        /// <summary>
        /// The names of the stored records that start with sPrefix.
        /// </summary>
        List<string> GetNames(string sPrefix);

        void ClearCache();
    }
}
