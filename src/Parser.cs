/*
 * Extracts series name, season and episode numbers, resolution and broadcast type from a media
 * file name. Dots and spaces split the name into tokens, which are scanned from the one before the
 * extension back to the first. Type and resolution come from fixed prefix lists. Season and
 * episode come from the first token where a caller-supplied regex yields at least two numeric
 * matches, and the tokens before that one form the series name.
 */
using System;
using System.Text.RegularExpressions;

namespace MyTV
{
    static class Parser
    {
        public static bool ParseMediaFileName(string sFileName,string sRegEx, out string sSeriesName, out int iSeasonNo,  out int iEpisodeNo, out string sResolution, out string sType, out bool bMultipleEpisodes, out int iNumEpisodes, out bool bIsSpecial)
        {
            // Longer prefixes come before their shorter forms, so "720p" is reported rather than
            // "720".
            string[] sResList = { "720p", "720", "1080i", "1080p", "1080" };
            string[] sTypeList = { "hdtv", "pdtv" };
            string[] bits;
            string[] sRegexList;
            int i, j;
            int dummy;
            string sLower;
            bool parseSuccess = false;
            bool bBreakOut;
            MatchCollection eps;

            sSeriesName = "Unknown";
            sResolution = "Unknown";
            sType = "Unknown";

            iSeasonNo = -1;
            iEpisodeNo = -1;
            iNumEpisodes = -1;
            bMultipleEpisodes = false;
            bIsSpecial = false;

            bits = sFileName.Replace(' ', '.').Split('.'); // Break apart into its component parts

            // Starts at the second-to-last token, skipping the extension. For
            // "show.name.s01e02.720p.hdtv.mkv" the scan visits hdtv (type), then 720p
            // (resolution), then s01e02.
            for (i = bits.GetUpperBound(0) - 1; i >= 0; i--)
            {
                bBreakOut = false;

                sLower = bits[i].ToLower();

                if (sLower == "is_special")
                    bIsSpecial = true;
                else
                {
                    // Need to find resolution, type and episode stuff, stop looking after this is found
                    foreach (string sType1 in sTypeList)
                    {
                        if (sLower.StartsWith(sType1))
                        {
                            sType = sType1;
                            bBreakOut = true;
                            break;
                        }
                    }

                    if (!bBreakOut)
                    {
                        foreach (string sRes1 in sResList)
                        {
                            if (sLower.StartsWith(sRes1))
                            {
                                sResolution = sRes1;
                                bBreakOut = true;
                                break;
                            }
                        }

                        // Once a season is set, no further token is tried as an episode token, but
                        // earlier tokens can still set type or resolution.
                        if (!bBreakOut && iSeasonNo == -1)
                        {
                            // Have not had success yet, maybe this is the episode stuff
                            sRegexList = sRegEx.Split(',');

                            foreach (string sRegEx1 in sRegexList)
                            {
                                // Every match of the pattern counts, not its capture groups. With
                                // a pattern such as \d+, "s01e02" gives "01" and "02", read as
                                // season 1 and episode 2.
                                eps = Regex.Matches(sLower, sRegEx1);

                                // Fewer than two matches means this pattern does not describe the
                                // token, so the next pattern is tried.
                                if (eps.Count < 2)
                                    continue;

                                // Should have at least two matches - season and episode number
                                parseSuccess = Int32.TryParse(eps[0].ToString(), out iSeasonNo);

                                if (parseSuccess)
                                    parseSuccess &= Int32.TryParse(eps[1].ToString(), out iEpisodeNo);

                                // Extra matches are further episode numbers, and all of them must
                                // be numeric for the token to count.
                                if (parseSuccess && (eps.Count > 2))
                                {
                                    // Multiple Episodes - keep going
                                    for (j = 2; j < eps.Count; j++)
                                    {
                                        parseSuccess &= Int32.TryParse(eps[j].ToString(), out dummy);
                                    }

                                    if (parseSuccess)
                                    {
                                        bMultipleEpisodes = true;
                                        // The episode count excludes the season match: "s01e02e03"
                                        // gives three matches, so two episodes.
                                        iNumEpisodes = eps.Count - 1;
                                    }
                                }
                                else
                                {
                                    // Single episode
                                    bMultipleEpisodes = false;
                                    iNumEpisodes = 1;
                                }

                                if (parseSuccess)
                                {
                                    // we have finished
                                    sSeriesName = string.Empty;

                                    // The series name is built from the tokens before the matched
                                    // one, each passed through StringExtension.ToUpperFirstLetter
                                    // and joined with spaces; in the example above these are
                                    // "show" and "name".
                                    for (j = 0; j < i; j++)
                                        sSeriesName += StringExtension.ToUpperFirstLetter(bits[j]) + " ";

                                    sSeriesName = sSeriesName.Trim();
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            // True only when some token parsed as season and episode; type and resolution may be
            // set either way.
            return parseSuccess;
        }
    }
}
