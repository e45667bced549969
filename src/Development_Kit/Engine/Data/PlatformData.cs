/*
 * Reads a platform table and a matching localization table from Unity resources, then sorts
 * platform IDs into announced, released and dismissed lists by comparing row dates with the
 * Timeline's current date. Rows are fetched by a 1-based index passed as a string key. Column 0
 * holds the ID, which also keys the localization table; columns 1 and 2 hold a release year and
 * month, and column 7 an end year. The three new* methods fill the lists and send messages through
 * the GameManager, and use the lists so that each message shows once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public class PlatformData {
    protected Parser m_kDataParser;
    protected Parser m_kLocalizationParser;

    /// <summary>
    /// Each list holds column-0 IDs; a new* method shows its message only for an ID not yet in its
    /// own list.
    /// </summary>
    public List<string> m_asAnnouncedPlatforms = new List<string>();
    public List<string> m_asReleasedPlatforms = new List<string>();
    public List<string> m_asDismissedPlatforms = new List<string>();

    public PlatformData(string sDataPath, string sLocalizationPath) {
        initialize(sDataPath, sLocalizationPath);
    }

    /// <summary>
    /// Empties the announced and released lists; m_asDismissedPlatforms is kept.
    /// </summary>
    public void clearLists() {
        if (m_asAnnouncedPlatforms != null && m_asAnnouncedPlatforms.Count > 0) m_asAnnouncedPlatforms.Clear();
        if (m_asReleasedPlatforms != null && m_asReleasedPlatforms.Count > 0) m_asReleasedPlatforms.Clear();
    }

    public List<string[]> availableData() {
        List<string[]> index = new List<string[]>();

        for (int i = 1; i <= m_kDataParser.rows(); i++) {
            string[] currData = m_kDataParser.row(i.ToString());

            // A row is available from its release month on, for as long as its column-7 year is
            // still ahead or is 0. Example: in May 1990, a March 1990 row with 1995 in column 7 is
            // included, one with 1990 there is not, and a June 1990 row is not yet.
            if (Convert.ToInt32(currData[1]) < Timeline.Instance.Year) {
                if (Convert.ToInt32(currData[7]) > Timeline.Instance.Year || Convert.ToInt32(currData[7]) == 0) index.Add(currData);
            } else if (Convert.ToInt32(currData[1]) == Timeline.Instance.Year) {
                if (Convert.ToInt32(currData[2]) <= Timeline.Instance.Month) {
                    if (Convert.ToInt32(currData[7]) > Timeline.Instance.Year || Convert.ToInt32(currData[7]) == 0) index.Add(currData);
                }
            }
        }

        return index;
    }

    public string[] data(string sName) {
        for (int i = 1; i <= m_kLocalizationParser.rows(); i++) {
            // Returns the data row at the index where sName matches the localized name, so both
            // tables must list platforms in the same order; no match gives an empty array.
            if (sName == m_kLocalizationParser.text(i.ToString(), GameData.Instance.Language + 6)) return m_kDataParser.row(i.ToString());
        }

        return new string[0];
    }

    public string getName(int nID) {
        return m_kLocalizationParser.text(nID.ToString(), GameData.Instance.Language + 6); // use ID
    }

    public List<string> availableNames() {
        List<string[]> data = availableData(); 
        List<string> names = new List<string>();
		
        for (int i = 0; i <= data.Count - 1; i++) {
            names.Add(m_kLocalizationParser.text(data[i][0].ToString(), GameData.Instance.Language + 6));
        }

        return names;
    }

    public void initialize(string sDataPath, string sLocalizationPath) {
        TextAsset data = (TextAsset)Resources.Load(sDataPath, typeof(TextAsset));
        TextAsset localization = (TextAsset)Resources.Load(sLocalizationPath, typeof(TextAsset));

        //	Parser für Datenbank erstellen
        m_kDataParser = new Parser(data, 9);
        m_kLocalizationParser = new Parser(localization, 11);
    }

    public void newReleases() {
        for (int i = 1; i <= m_kDataParser.rows(); i++) {
            string[] kData = m_kDataParser.row(i.ToString());

            // normal releases
            if (new DateTime(Convert.ToInt32(kData[1]), Convert.ToInt32(kData[2]), 1).AddDays(1.0) < Timeline.Instance.Time) {
                if (!m_asReleasedPlatforms.Contains(kData[0])) {
                    m_asReleasedPlatforms.Add(kData[0]);
                }
            }

            // release in this month
            if (kData[1] == Timeline.Instance.Year.ToString()) {
                if (kData[2] == Timeline.Instance.Month.ToString()) {
                    // release messages; check if this is one of the released platform already or not; if so, skip. If not - show the release message
                    if (!m_asReleasedPlatforms.Contains(kData[0])) {
                        // shortname as ID
                        string tmpShortname = m_kLocalizationParser.text(kData[0].ToString(), GameData.Instance.Language + 1);
                        
                        // use here ID for identification and shortname for display
                        string tmpName = m_kLocalizationParser.text(kData[0].ToString(), GameData.Instance.Language + 6);
                        Tools.findGameObject<GameManager>("GameManager").releasePlatform(tmpShortname, tmpName, Texts.SystemRelease(kData[8]));

                        m_asReleasedPlatforms.Add(kData[0]);

                        if (!m_asAnnouncedPlatforms.Contains(kData[0])) {
                            m_asAnnouncedPlatforms.Add(kData[0]);
                        }
                    }
                }
            }
        }
    }

    public void newAnnouncements() {
        for (int i = 1; i <= m_kDataParser.rows(); i++) {
            string[] kData = m_kDataParser.row(i.ToString());

            DateTime dfuture = new DateTime(Convert.ToInt32(kData[1]), Convert.ToInt32(kData[2]), 1);

            // normal announcements
            if (dfuture < Timeline.Instance.Time) {
                m_asAnnouncedPlatforms.Add(kData[0]);
            }

            // newest announcements
            if ((dfuture - Timeline.Instance.Time).Days <= 88 && !m_asAnnouncedPlatforms.Contains(kData[0])) {
                // shortname as ID
                string tmpShortname = m_kLocalizationParser.text(kData[0].ToString(), GameData.Instance.Language + 1);
                        
                // use here ID for identification and shortname for display
                string tmpName = m_kLocalizationParser.text(kData[0].ToString(), GameData.Instance.Language + 6);
                Tools.findGameObject<GameManager>("GameManager").announcPlatform(tmpShortname, tmpName, Texts.SystemAnnouncement(kData[8]));
                m_asAnnouncedPlatforms.Add(kData[0]);
            }
        }
    }

    public void newDisappearance() {
        for (int i = 1; i <= m_kDataParser.rows(); i++) {
            string[] kData = m_kDataParser.row(i.ToString());

            DateTime dfuture = new DateTime();
            
            try {
                // The end year becomes 15 January of that year. A 0 in column 7, which
                // availableData reads as no end year, or a non-number throws here because DateTime
                // needs a year of at least 1, and the catch files the ID as dismissed.
                dfuture = new DateTime(Convert.ToInt32(kData[7]), 1, 15);
            } catch {
                // catch invalid data!
                m_asDismissedPlatforms.Add(kData[0]);
                continue;
            }

            // mark platforms that are released already if they will be disappeared in the next 5 months
            if (dfuture < Timeline.Instance.Time.AddMonths(5)) m_asDismissedPlatforms.Add(kData[0]);

            // The check above already adds an ID once the date five months ahead passes 15 January
            // of its end year, so the note only shows when that date lies in January on or before
            // the 15th. Example: with end year 1995, at 10 August 1994 the date ahead is 10
            // January 1995 and the note shows; at 20 August the ID is added silently.
            if (dfuture.Year == Timeline.Instance.Time.AddMonths(5).Year) {
                if (dfuture.Month == Timeline.Instance.Time.AddMonths(5).Month) {
                    if (!m_asDismissedPlatforms.Contains(kData[0])) {
                        // use here ID for identification and shortname for display
                        string tmpName = m_kLocalizationParser.text(kData[0].ToString(), GameData.Instance.Language + 6);
                        Tools.findGameObject<GameManager>("GameManager").Hud.startCoRoutineShowMiddleNote(MiddleNodeType.SystemRelease,
                                                                                                          System.Text.RegularExpressions.Regex.Replace(Texts.Misc("184"), "%X", tmpName),
                                                                                                          System.Text.RegularExpressions.Regex.Replace(Texts.Misc("183"), "%X", tmpName),
                                                                                                          "Textures/Systems/Release/" + tmpName,
                                                                                                          "Textures/Systems/Dismissed/" + tmpName,
                                                                                                          0,
                                                                                                          0,
                                                                                                          false);

                        m_asDismissedPlatforms.Add(kData[0]);
                    }
                }
            }
        }
    }
}
