/*
 * Loads the technology and feature tables of six categories from text resources, plus one shared
 * localization table, and answers queries about which entries the current in-game year has
 * unlocked. The constructor reads each category's rows once through its parser. It splits them by
 * the marker in the ID column ('.' for technologies, '-' for features) and builds NewTechnology
 * lists that stay fixed afterwards. Availability queries compare each entry's Year with
 * Timeline.Instance.Year, and feature queries add the base technology's Year first. Displayed
 * names and descriptions are looked up at call time in the localization table, using
 * GameData.Instance.Language as a column offset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Keeps no per-game state of its own: all year and language reads go through the Timeline and
/// GameData singletons at call time, so results change as the game clock advances.
/// </summary>
[System.Serializable]
public class NewTechnologyData {
//######################parser################################   
    private Parser m_kLocalizationParser;
	
    /// <summary>
    /// One parser per category; technology rows and feature rows sit mixed in the same file and are
    /// told apart only by the marker in column 0, and newReleases reads column 1 of technology rows
    /// as a year string.
    /// </summary>
    private Parser m_kDataParser_Browser;
    private Parser m_kDataParser_Controls;
    private Parser m_kDataParser_Graphic;
    private Parser m_kDataParser_Misc;
    private Parser m_kDataParser_Multiplayer;
    private Parser m_kDataParser_Sound;
    
//######################lists################################
    private List<NewTechnology> m_kTechnologies_Browser;
    /// <summary>
    /// Technology entries per category, built once in the constructor from rows whose ID contains
    /// '.'; the availability filters read them without rebuilding.
    /// </summary>
    private List<NewTechnology> m_kTechnologies_Controls;
    private List<NewTechnology> m_kTechnologies_Graphic;
    private List<NewTechnology> m_kTechnologies_Misc;
    private List<NewTechnology> m_kTechnologies_Multiplayer;
    private List<NewTechnology> m_kTechnologies_Sound;
    
    /// <summary>
    /// Feature entries per category, built from rows whose ID contains '-'; their Year is used as
    /// an offset added to the base technology's Year in getAllAvailableFeatures.
    /// </summary>
    private List<NewTechnology> m_kFeatures_Browser;
    private List<NewTechnology> m_kFeatures_Controls;
    private List<NewTechnology> m_kFeatures_Graphic;
    private List<NewTechnology> m_kFeatures_Misc;
    private List<NewTechnology> m_kFeatures_Multiplayer;
    private List<NewTechnology> m_kFeatures_Sound;

    /// <summary>
    /// Parsers must be assigned before the initialize calls, because initialize reads them through
    /// allData and allNames; allNames also reads GameData.Instance.Language, so that singleton has
    /// to exist when this object is built.
    /// </summary>
    public NewTechnologyData() {
        // Textdatei aus Resources laden
    	m_kLocalizationParser = new Parser((TextAsset) Resources.Load("Localization/NewTechnologies/Technologies", typeof(TextAsset)), 11);
		
        m_kDataParser_Browser = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Browser", typeof(TextAsset)), 12);
        m_kDataParser_Controls = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Controls", typeof(TextAsset)), 12);
        m_kDataParser_Graphic = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Graphics", typeof(TextAsset)), 12);
        m_kDataParser_Misc = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Misc", typeof(TextAsset)), 12);
        m_kDataParser_Multiplayer = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Multiplayer", typeof(TextAsset)), 12);
        m_kDataParser_Sound = new Parser((TextAsset) Resources.Load("Data/NewTechnologies/Sound", typeof(TextAsset)), 12);
		
        // Technology lists come first, then feature lists; the two calls per category differ only
        // in the ID marker used to filter rows.
        m_kTechnologies_Browser = initialize(FeatureTechnology.Browser);
        m_kTechnologies_Controls = initialize(FeatureTechnology.Controls);
        m_kTechnologies_Graphic = initialize(FeatureTechnology.Graphic);
        m_kTechnologies_Misc = initialize(FeatureTechnology.Misc);
        m_kTechnologies_Multiplayer = initialize(FeatureTechnology.Multiplayer);
        m_kTechnologies_Sound = initialize(FeatureTechnology.Sound);

        m_kFeatures_Browser = initialize(FeatureTechnology.Browser, false);
        m_kFeatures_Controls = initialize(FeatureTechnology.Controls, false);
        m_kFeatures_Graphic = initialize(FeatureTechnology.Graphic, false);
        m_kFeatures_Misc = initialize(FeatureTechnology.Misc, false);
        m_kFeatures_Multiplayer = initialize(FeatureTechnology.Multiplayer, false);
        m_kFeatures_Sound = initialize(FeatureTechnology.Sound, false);
    }
    
    /// <summary>
    /// Scans every row of the category's parser and keeps, in file order, those whose first column
    /// contains the marker: '.' selects technologies, '-' features. A row whose ID contains both
    /// markers lands in both sets, and an enum value without a case returns an empty list.
    /// </summary>
    private List<string[]> allData(FeatureTechnology eTechnology, bool bIsTechnology = true) {
        List<string[]> kTechData = new List<string[]>();
    	string sCompareString = "-";
    	if (bIsTechnology == true) sCompareString = ".";
		    	
        switch (eTechnology) {
            case FeatureTechnology.Graphic:
                for (int index = 0; index <= m_kDataParser_Graphic.rows() - 1; index++) {
            		if (m_kDataParser_Graphic.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Graphic.getRowFromListID(index));
                }
                break;
			
            case FeatureTechnology.Controls:
                for (int index = 0; index <= m_kDataParser_Controls.rows() - 1; index++) {
            		if (m_kDataParser_Controls.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Controls.getRowFromListID(index));
                }
                break;

            case FeatureTechnology.Sound:
                for (int index = 0; index <= m_kDataParser_Sound.rows() - 1; index++) {
            		if (m_kDataParser_Sound.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Sound.getRowFromListID(index));
                }
                break;

            case FeatureTechnology.Multiplayer:
                for (int index = 0; index <= m_kDataParser_Multiplayer.rows() - 1; index++) {
            		if (m_kDataParser_Multiplayer.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Multiplayer.getRowFromListID(index));
                }		
                break;

            case FeatureTechnology.Browser:
                for (int index = 0; index <= m_kDataParser_Browser.rows() - 1; index++) {
            		if (m_kDataParser_Browser.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Browser.getRowFromListID(index));
                }
                break;

            case FeatureTechnology.Misc:
                for (int index = 0; index <= m_kDataParser_Misc.rows() - 1; index++) {
            		if (m_kDataParser_Misc.getRowFromListID(index)[0].Contains(sCompareString)) kTechData.Add(m_kDataParser_Misc.getRowFromListID(index));
                }
                break;
        }
		
        return kTechData;
    }

    /// <summary>
    /// Returns one localized name per row from allData, in the same order, so its Count equals the
    /// number of matching rows; the column is Language + 1, e.g. column 1 for language index 0.
    /// </summary>
    private List<string> allNames(FeatureTechnology eTechnology, bool bIsTechnology = true) {
        List<string[]> kTechData = allData(eTechnology, bIsTechnology);
        List<string> kTechNames = new List<string>();
		
        for (int i = 0; i <= kTechData.Count - 1; i++) {
            kTechNames.Add(m_kLocalizationParser.text(kTechData[i][0].ToString(), GameData.Instance.Language + 1));
        }
		
        return kTechNames;
    }

    /// <summary>
    /// Index i picks the i-th filtered row, so row order and list order match. allNames and allData
    /// are re-run in the loop condition and on each pass; both read the same parser, so they yield
    /// the same rows each time. The third argument is true when building features.
    /// </summary>
    private List<NewTechnology> initialize(FeatureTechnology eTechnology, bool bInitializeTechnology = true) {
    	// initialize all available technologies; call when returning technologies	
    	List<NewTechnology> kNewTech = new List<NewTechnology>();
    	
    	for (int i = 0; i <= allNames(eTechnology, bInitializeTechnology).Count - 1; i++) {
            kNewTech.Add(new NewTechnology(allData(eTechnology, bInitializeTechnology)[i], eTechnology, !bInitializeTechnology));
        }

        return kNewTech;
    }
    
    // Notifications
    public void newReleases(FeatureTechnology eTechnology) {
    	// Acts only in month 1 of the year that matches a technology's column 1 text exactly: a
    	// row holding "1995" triggers releaseTechnology when the timeline reads year 1995, month
    	// 1, and not in any other month. Feature rows are not checked, since allData runs with its
    	// default technology marker.
    	List<string[]> kTechData = allData(eTechnology);
    	    
       	for (int i = 0; i <= kTechData.Count - 1; i++) {
            if ((kTechData[i][1] == Timeline.Instance.Year.ToString()) && (Timeline.Instance.Month == 1)) {
                // GameManager receives the localized name in the current language, not the ID.
                Tools.findGameObject<GameManager>("GameManager").releaseTechnology(m_kLocalizationParser.text(kTechData[i][0], GameData.Instance.Language + 1));
            }
        }
    }

    /// <summary>
    /// Keeps entries whose Year is at or before the current year, so a technology dated 1995 shows
    /// from 1995 onward; the returned list is new, but it holds the same objects as the stored
    /// lists.
    /// </summary>
    public List<NewTechnology> getAvailableTechnology(FeatureTechnology eTechnology) {
        // returns a list with all the technologies that are available thoughout time
	    List<NewTechnology> kData = new List<NewTechnology>();

        switch (eTechnology) {
            case FeatureTechnology.Graphic:
                foreach (NewTechnology kTech in m_kTechnologies_Graphic) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
            case FeatureTechnology.Controls:
                foreach (NewTechnology kTech in m_kTechnologies_Controls) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
            case FeatureTechnology.Sound:
                foreach (NewTechnology kTech in m_kTechnologies_Sound) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
            case FeatureTechnology.Multiplayer:
                foreach (NewTechnology kTech in m_kTechnologies_Multiplayer) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
            case FeatureTechnology.Browser:
                foreach (NewTechnology kTech in m_kTechnologies_Browser) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
            case FeatureTechnology.Misc:
                foreach (NewTechnology kTech in m_kTechnologies_Misc) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
                break;
        }
    	
	    return kData;
    }

    /// <summary>
    /// Names come from the localization table at call time, so they follow the language chosen when
    /// this is called.
    /// </summary>
    public List<string> getAvailableTechnologyNames(FeatureTechnology eTechnology) {
        List<NewTechnology> eData = getAvailableTechnology(eTechnology);
    	List<string> eListOfNames = new List<string>();
    	
    	foreach (NewTechnology d in eData) {
    	    eListOfNames.Add(getTechnologyNameByID(d.ID));
    	}
    	
    	return eListOfNames;	
    }
    
    /// <summary>
    /// For each ID in the base technology's Features list, in that order, scans the feature list of
    /// the base's category and adds every match whose Year, added to the base Year, is at or before
    /// the current year. Example: base Year 1990 and feature Year 3 unlock in 1993. A repeated ID
    /// in Features adds the feature twice; an ID absent from the category list adds nothing.
    /// </summary>
    public List<NewTechnology> getAllAvailableFeatures(NewTechnology kBaseTechnology) {
        // returns a list with all the features of the specific technology
        List<NewTechnology> kData = new List<NewTechnology>();
    	
    	// The base's TechnologyType chooses the list, so features are matched only within the same
    	// category.
    	switch (kBaseTechnology.TechnologyType) {
            case FeatureTechnology.Graphic:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Graphic)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
            case FeatureTechnology.Controls:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Controls)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
            case FeatureTechnology.Sound:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Sound)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
            case FeatureTechnology.Multiplayer:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Multiplayer)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
            case FeatureTechnology.Browser:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Browser)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
            case FeatureTechnology.Misc:
                    foreach (string sFeatureID in kBaseTechnology.Features)
                        foreach (NewTechnology kFeature in m_kFeatures_Misc)
                            if (kFeature.ID == sFeatureID && (kBaseTechnology.Year + kFeature.Year) <= Timeline.Instance.Year)
                                kData.Add(kFeature);
                break;
        }
    	
	    return kData;
    }

    /// <summary>
    /// Narrows the unlocked features to those the player owns. A researched entry counts when it is
    /// a feature, its Own flag is set and its ID has the form base+feature, with halves whose
    /// localized names equal those of the base technology and the candidate feature. Every
    /// researched entry flagged IsFeature must contain '+', otherwise indexing [1] after Split
    /// throws. A feature matched by several researched entries is listed once per match.
    /// </summary>
    public List<string> getAvailableFeatureNames(NewTechnology kBaseTechnology) {
        List<NewTechnology> eData = getAllAvailableFeatures(kBaseTechnology);
    	List<string> eListOfNames = new List<string>();

    	foreach (NewTechnology d in eData) {
            foreach (NewTechnology gd in GameData.Instance.Researched) {
                if (gd.IsFeature) {
                    // Comparing localized names rather than raw IDs means two IDs with the same
                    // name in the current language count as equal.
                    if ((getTechnologyNameByID(kBaseTechnology.ID) == getTechnologyNameByID(gd.ID.Split('+')[0]))
                        && (getTechnologyNameByID(d.ID) == getTechnologyNameByID(gd.ID.Split('+')[1]))
                        && (gd.Own == true)) {
                            eListOfNames.Add(getTechnologyNameByID(d.ID));
                        }
                }
            }
    	}
    	
    	return eListOfNames;
    }

    /// <summary>
    /// Same unlock rules as getAvailableFeatureNames, but without checking research or ownership.
    /// </summary>
    public List<string> getAllAvailableFeatureNames(NewTechnology kBaseTechnology) {
        List<NewTechnology> eData = getAllAvailableFeatures(kBaseTechnology);
    	List<string> eListOfNames = new List<string>();
    	
    	foreach (NewTechnology d in eData) {
    	    eListOfNames.Add(getTechnologyNameByID(d.ID));
    	}
    	
    	return eListOfNames;	
    }

    /// <summary>
    /// Concatenates the year-filtered technologies of all six categories in the fixed order
    /// Graphic, Controls, Sound, Multiplayer, Browser, Misc.
    /// </summary>
    public List<NewTechnology> getAllAvailableTechnology() {
        // returns a list with all the technologies that are available thoughout time
    	List<NewTechnology> kData = new List<NewTechnology>();

    	foreach (NewTechnology kTech in m_kTechnologies_Graphic) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
    	foreach (NewTechnology kTech in m_kTechnologies_Controls) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
        foreach (NewTechnology kTech in m_kTechnologies_Sound) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
        foreach (NewTechnology kTech in m_kTechnologies_Multiplayer) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
        foreach (NewTechnology kTech in m_kTechnologies_Browser) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }
        foreach (NewTechnology kTech in m_kTechnologies_Misc) { if (kTech.Year <= Timeline.Instance.Year) kData.Add(kTech); }

        return kData;	
    }

    /// <summary>
    /// An ID containing '-' is treated as a feature, anything else as a technology. For a combined
    /// base+feature ID only the part after '+' is kept, so the lookup uses the feature's own ID.
    /// The text before the first '-' or '.' picks the category list, and the controls case matches
    /// the prefix "Control", not "Controls". Unknown prefixes and IDs found in no list fall through
    /// to null.
    /// </summary>
    public NewTechnology getTechnologyDataByID(string sID) {
		// retrieve data of specific technology given by ID
		
		if (sID.Contains("-")) {
            // retrieve features
            if (sID.Contains("+")) sID = sID.Split('+')[1];
	        // Example: an ID of the form "Sound-x" yields the prefix "Sound" and is searched only
	        // among the sound features.
	        string sType = sID.Split('-')[0];
	    	
	        switch (sType) {
	            case "Browser": foreach (NewTechnology kTech in m_kFeatures_Browser) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Control": foreach (NewTechnology kTech in m_kFeatures_Controls) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Graphic": foreach (NewTechnology kTech in m_kFeatures_Graphic) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Misc": foreach (NewTechnology kTech in m_kFeatures_Misc) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Multiplayer": foreach (NewTechnology kTech in m_kFeatures_Multiplayer) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Sound": foreach (NewTechnology kTech in m_kFeatures_Sound) { if (kTech.ID == sID) return kTech; }
	                break;
	        }
		} else {
		    // retrieve actual technologies
	        string sType = sID.Split('.')[0];
	    	
	        switch (sType) {
	            case "Browser": foreach (NewTechnology kTech in m_kTechnologies_Browser) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Control": foreach (NewTechnology kTech in m_kTechnologies_Controls) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Graphic": foreach (NewTechnology kTech in m_kTechnologies_Graphic) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Misc": foreach (NewTechnology kTech in m_kTechnologies_Misc) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Multiplayer": foreach (NewTechnology kTech in m_kTechnologies_Multiplayer) { if (kTech.ID == sID) return kTech; }
	                break;
	            case "Sound": foreach (NewTechnology kTech in m_kTechnologies_Sound) { if (kTech.ID == sID) return kTech; }
	                break;
	        }
		}
    	
	    return null;
    }

    /// <summary>
    /// Walks the localization rows and compares the current-language column with the given name.
    /// The first matching row decides the result: its column-0 ID is resolved through
    /// getTechnologyDataByID, which may still return null. No match returns null.
    /// </summary>
    public NewTechnology getTechnologyDataByName(string sName) {
        // retrieve data of specific technology given by name

        for (int i = 0; i <= m_kLocalizationParser.rows() - 1; i++) {
            if (m_kLocalizationParser.getRowFromListID(i)[GameData.Instance.Language + 1] == sName) {
                return getTechnologyDataByID(m_kLocalizationParser.getRowFromListID(i)[0]);
            }
        }
    	return null;
    }

    public string getTechnologyNameByID(string sID) {
        // during runtime (!) retrieve name of the technology
        return m_kLocalizationParser.text(sID, GameData.Instance.Language + 1);
    }
	
    /// <summary>
    /// Descriptions sit five columns after names: for language index 0 the name is column 1 and the
    /// description column 6; for index 2 they are columns 3 and 8.
    /// </summary>
    public string getTechnologyDescriptionByID(string sID) {
        // during runtime (!) retrieve description of the technology
        return m_kLocalizationParser.text(sID, GameData.Instance.Language + 6);
    }
}
