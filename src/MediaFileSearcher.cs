/*
 * Collects media file paths once, at construction, and hands them out one at a time in the order
 * they were found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace MyTV
{
	//*****************************************************************************************
	//	Media file searcher
	//*****************************************************************************************
	class MediaFileSearcher
    {
		ArrayList m_mediaFiles = new ArrayList();
		int m_mediaFilesIndex = 0;
	
        public MediaFileSearcher(string sPath, string sExtensions, bool bRecurse)
        {
            if (sExtensions == string.Empty)
				throw new Exception("No Media File Extensions Have Been Supplied");

			// Each comma-separated entry is used as a GetFiles search pattern. For example,
			// "*.avi,*.mkv" gives two searches, and a file matching both entries is listed twice.
			string [] exts = sExtensions.Split(',');

			if (!Directory.Exists(sPath))
				throw new ArgumentException();

			// Get all media files
			foreach (string ext in exts)
				m_mediaFiles.AddRange(Directory.GetFiles(sPath, ext, (bRecurse == true) ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly));
		}

		//*****************************************************************************************
		// Used for 'non' seasonNN styled folders - hence recursion of media file directory
        public bool GetNextFile(out string sFile)
        {
			// After the last file, every call returns false with an empty path, because the index
			// is never reset.
			if (m_mediaFilesIndex == m_mediaFiles.Count)
			{
				sFile = "";
				return (false);
			}

			sFile = (string)m_mediaFiles[m_mediaFilesIndex++];

			return (true);
        }
    }
}
