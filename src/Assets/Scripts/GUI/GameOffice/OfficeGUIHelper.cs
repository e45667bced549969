using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

/// <summary>
/// Office Gui Helper
/// 
/// Fills the office's panels (the PC: new product wizard, job portal and statistics; research, employees,
/// statistics, balance sheet, message log and the office settings) for the buttons of the Office scene.
/// </summary>
public class OfficeGUIHelper : MonoBehaviour {

    public GameObject kGoMonitor1;                      // The 1980 monitor (active before 2000)
    public GameObject kGoMonitor2;                      // The 2000 monitor (active from 2000)

    [Header("Job portal")]
    public EmployeeNode[] kEmployeePCNodes;             // (Array of) the applicants of the job portal

    [Header("Employee PopUp")]
    public bool bPatchPopUp;                            // The popup asks for a patch of a game

    [Header("Balance sheet")]
    public int nBalanceActiveYear;                      // The year the balance sheet shows

    #region Office

    public void changeLanguage()
    {
    }

    public void initializePC_Jobportal(int nID)
    {
    }

    public void deinitializePC_Jobportal()
    {
    }

    public void initializeEmployeePanel()
    {
    }

    public void deinitializeEmployeePanel()
    {
    }

    public void resetEmployeeData()
    {
    }

    public void addEmployeeProperties(Employee kEmployee)
    {
    }

    public void showPopUp(EmployeePopUpState eState, Employee kEmployee)
    {
    }

    public void onChangeTech(int nID)
    {
    }

    public void onStartResearching()
    {
    }

    public void onCancelResearch()
    {
    }

    public void onBuyResearch()
    {
    }

    public void deinitializeResearchPanel()
    {
    }

    public void initializeStatistics()
    {
    }

    public void deinitializieStatistics()
    {
    }

    public void initializeBalanceSheet(int nYear)
    {
    }

    public void initializeMessageLog()
    {
    }

    public void initializeFile()
    {
    }

    public void refreshFile()
    {
    }

    #endregion

    #region PC

    public void initializePC_Start()
    {
    }

    public void deinitializePC_Start()
    {
    }

    public bool checkPC_Start()
    {
        return true;
    }

    public bool checkPC_Start_GameSuccessor()
    {
        return false;
    }

    public void initializePC_Genre(bool bSuccessor)
    {
    }

    public void deinitializePC_Genre()
    {
    }

    public void initializePC_Genre_GenreDetails(int nGenreID, bool bLicense)
    {
    }

    public bool checkPC_Genre()
    {
        return false;
    }

    public void checkPC_Genre_LicenseDetails()
    {
    }

    public void initializePC_Skills(bool bAddOn)
    {
    }

    public void deinitializePC_Skills()
    {
    }

    public void checkPC_Skills(Skills eSkill, int nValue)
    {
    }

    public void initializePC_Technology(bool bEngine)
    {
    }

    public void deinitializePC_Technology()
    {
    }

    public void initializePC_Technologies(FeatureTechnology eTechnology)
    {
    }

    public bool checkPC_Technology()
    {
        return false;
    }

    public void initializePC_Settings()
    {
    }

    public void deinitializePC_Settings()
    {
    }

    public void initializePC_Settings_Platforms(ProductPlatform ePlatform)
    {
    }

    public void selectPC_System(int nID)
    {
    }

    public void selectPC_Languages(int nID)
    {
    }

    public void selectPC_Resolution(int nID)
    {
    }

    public void selectPC_Budget(int nID)
    {
    }

    public void selectPC_USK(int nID)
    {
    }

    public void selectPC_Betaphase(int nID)
    {
    }

    public void initializePC_ProjectOverview()
    {
    }

    public void checkPC_ProjectOverview(int nEmployeeType, int nValue)
    {
    }

    public bool finishPC_Game()
    {
        return false;
    }

    public bool finishPC_Engine()
    {
        return false;
    }

    public bool finishPC_AddOn()
    {
        return false;
    }

    public void initializePC_Stats(int nID)
    {
    }

    public void deinitializePC_Stats()
    {
    }

    public void patchGame()
    {
    }

    #endregion
}
