/*
 * Walks a TV library and yields one entry per call to GetTVSeries, in one of two modes chosen by
 * the constructor. The season-folder constructor lists the subfolders of the series folder, and
 * each call reads the next folder's name as show and season. The file-search constructor gives a
 * MediaFileSearcher the series folder, and each call parses the next file name with Parser.
 * Callers loop on GetTVSeries until it returns false; entries that fail to parse are logged as
 * errors and skipped.
 */
using System;
using System.IO;

namespace MyTV
{
	//*****************************************************************************************
	//	Interface to file structure
	//*****************************************************************************************
    class TVPath
    {
        string m_topLevelPath;			
        string m_tvSeriesPath;		
        string [] m_tvSeriesFolders;	
        string m_sRegEx;                
        int m_currentSeriesIndex;		
        bool m_bSeasonFolderProcessing;	
        bool m_bOverwriteDuneFolderFiles;
        MediaFileSearcher m_MediaFileSearcher;

        public int m_numSeries = 0;    // How many series to process

        //*****************************************************************************************
        public TVPath() { }

        //*****************************************************************************************
        public TVPath(string sPath, string sRegEx, out string sTopMediaPath, out int iNumSeries, string sTVSeriesFolder)
        {
	        // Use 'seasonNN' folder structure, these folders contain media files
           
	        if (!Directory.Exists(sPath))
		        throw new Exception("TV path is invalid.");

	        // The series folder is expected directly under the library root, for example root\TV
	        // when sTVSeriesFolder is "TV".
	        m_tvSeriesPath = sPath + "\\" + sTVSeriesFolder;
	        if (!Directory.Exists(m_tvSeriesPath))
		        throw new Exception("Missing '" + sTVSeriesFolder + "' folder.");

	        m_topLevelPath = sPath;
			m_sRegEx = sRegEx;
			m_tvSeriesFolders = Directory.GetDirectories(m_tvSeriesPath);	// How many series
			// The count equals the array length; with no subfolders it is 0, and the first
			// GetTVSeries call returns false.
			m_numSeries = iNumSeries = m_tvSeriesFolders.GetUpperBound(0) + 1;

			sTopMediaPath = m_tvSeriesPath;

			// With the overwrite flag false, the template is copied only when the file is absent,
			// and File.Copy will not replace an existing file.
			if (!File.Exists(sPath + "\\dune_folder.txt") || m_bOverwriteDuneFolderFiles)
				File.Copy(Constants.DuneFolderTemplate, sPath + "\\dune_folder.txt", m_bOverwriteDuneFolderFiles);

			m_bSeasonFolderProcessing = true;
        }

        //*****************************************************************************************
        public TVPath(string sPath, string sRegEx, out string sTopMediaPath, string sExts, bool bRecurse, string sTVSeriesFolder)
        {
	        // Use MediaFileSearcher to extract files from obfustacted folder structure

	        if (!Directory.Exists(sPath))
		        throw new Exception("TV path is invalid.");


		    m_tvSeriesPath = sPath + "\\" + sTVSeriesFolder;
		    if (!Directory.Exists(m_tvSeriesPath))
			    throw new Exception("Missing '" + sTVSeriesFolder + "' folder.");

	        m_topLevelPath = sPath;
			m_sRegEx = sRegEx;
			sTopMediaPath = m_tvSeriesPath;

			if (!File.Exists(sPath + "\\dune_folder.txt") || m_bOverwriteDuneFolderFiles)
				File.Copy(Constants.DuneFolderTemplate, sPath + "\\dune_folder.txt", m_bOverwriteDuneFolderFiles);

			// The search runs from the series subfolder, so files outside it are not found.
			m_MediaFileSearcher = new MediaFileSearcher(m_tvSeriesPath, sExts, bRecurse);
			m_bSeasonFolderProcessing = false;
        }

        //*****************************************************************************************
        public bool GetTVSeries(out string sTVFolder, out string sTVShowName, out int iSeasonNo, out int iEpisodeNo, out string sResolution, out string sType, out string sMediaFilePath)
        {
	        bool bMulti;
	        int iNumEp;
            bool bIsSpecial;
	        // Every out value gets a default. Season-folder mode leaves episode, resolution, type
	        // and media path empty or 0, and file mode leaves sTVFolder empty.
	        sTVFolder = sTVShowName = sResolution = sType = sMediaFilePath = string.Empty;
            iSeasonNo = iEpisodeNo = 0;

	        if (m_bSeasonFolderProcessing)
	        {
		        while (true)
		        {
			        if (m_currentSeriesIndex == m_numSeries)
				        return (false);

			        try
			        {
				        // The index advances before parsing, so a folder that throws is passed
				        // over and the loop moves to the next one.
				        sTVFolder = m_tvSeriesFolders[m_currentSeriesIndex++];
				        ParseSeasonFolder(sTVFolder, out sTVShowName, out iSeasonNo);
                        break;
			        }
			        catch (Exception)
			        {
				        Logger.Log("Failed to parse: " + sTVFolder + " - skipped.", true);
			        }
		        }
	        }
	        else
	        {// Non seasonNN folder structure processing

		        while (true)
		        {
		            // The search is exhausted, and the file list is not restarted.
		            if (m_MediaFileSearcher.GetNextFile(out sMediaFilePath) == false)
			            return (false);

		            // Determine if we can successfully parse the media file name, parse success will return
                    // the parsed information to this function
		            if (Parser.ParseMediaFileName(Path.GetFileName(sMediaFilePath), m_sRegEx, out sTVShowName, out iSeasonNo, out iEpisodeNo, out sResolution, out sType, out bMulti, out iNumEp , out bIsSpecial) == true)
			            break;	// Success

		            Logger.Log("Failed To Parse: " + Path.GetFileName(sMediaFilePath) + " Skipped", true);  // try again ...
		        }
	        }

	        return (true);
        }

        //*****************************************************************************************
        /// <summary>
        /// Reads a season folder's path as its show and season; throws when its name doesn't fit.
        /// </summary>
        public static void ParseSeasonFolder(string sTVFolder, out string sTVShowName, out int iSeasonNo)
        {
	        sTVShowName = Path.GetFileName(sTVFolder);
	        string sLC = sTVShowName.ToLower();
	        // The last occurrence is used. For "Show Name_Season 02" the offset is 10 and the name
	        // becomes "Show Name", with the separator before it dropped. The number is parsed from
	        // "02", after skipping "season" and one more character, giving 2.
	        int iSeasonOffset = sLC.LastIndexOf("season");
	        // Without "season", or with it at the start, the length is negative and Substring
	        // throws; GetTVSeries catches this and skips the folder.
	        sTVShowName = sTVShowName.Substring(0, iSeasonOffset - 1);	// Remove _season component

	        if (!Int32.TryParse(sLC.Substring(iSeasonOffset + 7), out iSeasonNo))
		        throw new Exception("Could not parse season number.");
        }
    }
}
