/*
 * Marks the tutorial and campaign mission buttons as locked, available or completed from a saved
 * progress file, shows the chosen mission's texts and starts it or goes back to the main menu.
 * Start creates the MissionData and runs the progress check. onMissionSelect stores the mission id
 * that onStartMission later passes on, so a mission should be selected before it is started, since
 * the id is otherwise 0.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System.Collections.Generic;

public class MissionSettingFunctions : MonoBehaviour
{
	public GameObject m_kTutorialSettingsPanel;	
	public GameObject m_kMissionsSettingsPanel;
	public Image kImgBackground;
	public GameObject m_kMainMenuPanel;
	
	public Sprite m_kUnavailableMission;
	public Sprite m_kAvailableMission;
	public Sprite m_kCompletedMission;
	
	public Text[] akMissionHeader;
	public Text[] akMissionTitle;
	public Text[] akMissionDesc;
	
	public Button[] m_kMissionButtons;
	private int m_nSelectedMission;
	
	private MissionData m_kMissions;
	
	public void Start()
	{
		m_kMissions = new MissionData();
		checkMissionProgress();
	}
	
	/// <summary>
	/// Buttons 0 to 4 are tutorials and 5 to 24 are missions, so at least 25 buttons are needed.
	/// For a stored "2;7", buttons 0 and 1 are completed, 2 is available, 5 and 6 are completed, 7
	/// is available and the rest stay locked. The clamped pair is returned.
	/// </summary>
	public int[] checkMissionProgress()
	{
		int nTutorialProgress = 0;
		int nMissionProgress = 0;
		
		//---------- get mission progress from file
		if (File.Exists("missionOverview.gt2s"))
		{
			FileStream kFileStream = File.Open("missionOverview.gt2s", FileMode.Open);
			
			object missionProgress = readMissionProgress(kFileStream);
			
			// An int record gives both counters the same value, so a stored 3 gives tutorial 3 and
			// mission 3, which is raised to 5. A string record fails the cast and is split on ';'
			// in the catch block.
			try
			{
				nTutorialProgress = (int)missionProgress;
				nMissionProgress = (int)missionProgress;
			}
			catch
			{
				nTutorialProgress = int.Parse(((string)missionProgress).Split(';')[0]);
				nMissionProgress = int.Parse(((string)missionProgress).Split(';')[1]);
			}
			
			kFileStream.Close();
		}
		
		//-------- set mission props -------- 
		foreach (Button kButton in m_kMissionButtons)
		{
			kButton.interactable = false;
			kButton.image.sprite = m_kUnavailableMission;
		}
		
		if (nTutorialProgress > 4)
		{
			nTutorialProgress = 4;
		}
		
		if (nMissionProgress < 5)
		{
			nMissionProgress = 5;
		}
		
		if (nMissionProgress > 24)
		{
			nMissionProgress = 24;
		}
		
		m_kMissionButtons[nTutorialProgress].interactable = true;
		m_kMissionButtons[nTutorialProgress].image.sprite = m_kAvailableMission;
		
		m_kMissionButtons[nMissionProgress].interactable = true;
		m_kMissionButtons[nMissionProgress].image.sprite = m_kAvailableMission;
		
		for (int i = 0; i < nTutorialProgress; ++i)
		{
			m_kMissionButtons[i].interactable = true;
			m_kMissionButtons[i].image.sprite = m_kCompletedMission;
		}
		
		for (int i = 5; i < nMissionProgress; ++i)
		{
			m_kMissionButtons[i].interactable = true;
			m_kMissionButtons[i].image.sprite = m_kCompletedMission;
		}
		
		int[] anTmp = new int[2]{nTutorialProgress, nMissionProgress};
		return anTmp;
	}
	
	// reads the single int or string record of a binary formatted progress file
	private static object readMissionProgress(Stream kStream)
	{
		BinaryReader kReader = new BinaryReader(kStream);
		
		// The first byte must be 0, otherwise InvalidDataException is thrown.
		if (kReader.ReadByte() != 0)
		{
			throw new InvalidDataException();
		}
		kReader.ReadBytes(16); // root id, header id, version
		
		byte nRecord = kReader.ReadByte();
		kReader.ReadInt32(); // object id
		
		// A record byte of 6 is followed directly by a length-prefixed string, which is returned
		// as is.
		if (nRecord == 6)
		{
			return kReader.ReadString();
		}
		
		// Otherwise only a record byte of 4, the type name "System.Int32" and a following int of 1
		// lead on to the value. Any other layout reaches the final throw.
		if (nRecord == 4 && kReader.ReadString() == "System.Int32" && kReader.ReadInt32() == 1)
		{
			kReader.ReadString(); // member name
			// Two bytes, 0 then 8, must come before the int value is read.
			if (kReader.ReadByte() == 0 && kReader.ReadByte() == 8)
			{
				return kReader.ReadInt32();
			}
		}
		
		throw new InvalidDataException();
	}
	
	public void onStartMission()
	{
		m_kTutorialSettingsPanel.SetActive(false);
		m_kMissionsSettingsPanel.SetActive(false);
		// The id is passed as a string, for example mission 7 as "7".
		m_kMissions.StartMission(m_nSelectedMission.ToString());
	}
	
	public void onBack()
	{
		m_kTutorialSettingsPanel.SetActive(false);
		m_kMissionsSettingsPanel.SetActive(false);
		kImgBackground.gameObject.SetActive(false);
		
		// Both text slots are cleared, so the panel opens blank on its next use.
		akMissionHeader[0].text = string.Empty;
		akMissionTitle[0].text = string.Empty;
		akMissionDesc[0].text = string.Empty;
		akMissionHeader[1].text = string.Empty;
		akMissionTitle[1].text = string.Empty;
		akMissionDesc[1].text = string.Empty;
		
		m_kMainMenuPanel.SetActive(true);
	}
	
	public void onMissionSelect(int nMissionID)
	{
		m_nSelectedMission = nMissionID;
		// Entry 0 is split on ':' into header and title, and entry 1 is the description. An entry
		// 0 without ':' makes Split(':')[1] throw.
		List<string> missionData = m_kMissions.GetMissionData(m_nSelectedMission.ToString());
		
		akMissionHeader[0].text = missionData[0].Split(':')[0];
		akMissionTitle[0].text = missionData[0].Split(':')[1];
		akMissionDesc[0].text = missionData[1];
		
		// The same texts go into both slots, so both panels show them.
		akMissionHeader[1].text = missionData[0].Split(':')[0];
		akMissionTitle[1].text = missionData[0].Split(':')[1];
		akMissionDesc[1].text = missionData[1];
	}
}
