// Stand-in for TvdbLib's XML cache (the TvdbLib client is served by no registry).
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace TvdbLib.Cache
{
    /// <summary>
    /// Keeps each record as an XML file in one folder.
    /// </summary>
    public class XmlCacheProvider : ICacheProvider
    {
        private string m_sFolder;

        public XmlCacheProvider(string sFolder)
        {
            m_sFolder = sFolder;
        }

        public void InitCache()
        {
            Directory.CreateDirectory(m_sFolder);
        }

        public XElement Load(string sName)
        {
            string sFile = Path.Combine(m_sFolder, sName + ".xml");
            return File.Exists(sFile) ? XElement.Load(sFile) : null;
        }

        public void Save(string sName, XElement record)
        {
            InitCache();
            record.Save(Path.Combine(m_sFolder, sName + ".xml"));
        }

        public List<string> GetNames(string sPrefix)
        {
            List<string> names = new List<string>();
            if (Directory.Exists(m_sFolder))
            {
                foreach (string sFile in Directory.GetFiles(m_sFolder, sPrefix + "*.xml"))
                    names.Add(Path.GetFileNameWithoutExtension(sFile));
            }
            return names;
        }

        public void ClearCache()
        {
            if (Directory.Exists(m_sFolder))
            {
                foreach (string sFile in Directory.GetFiles(m_sFolder))
                    File.Delete(sFile);
            }
        }
    }
}
