/*
 * Holds a company's name parts and, for rival companies, the AI level, the yearly release budget
 * and the reputation that drive their monthly behaviour. Rivals with a falling reputation are
 * removed from GameData.Instance.Companies with an on-screen announcement, either by monthlyUpdate
 * or when Reputation is set. releaseProduct can create one rival game per call and adds it to
 * GameData.Instance.EnemyGames, using up the release budget that resetProducts refills one step at
 * a time. Names, genres and qualities for the games come from the Texts tables.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

[System.Serializable]
public class Company {
	private string sCompanyNamePart1;
	private string sCompanyNamePart2;
	private string sCompanyType;
	private bool bIsAG;

	//AI Vars
	private bool bIsEnemy;
	private ArtificialIntelligence eAI;
	/// <summary>
	/// Releases this company may still make; each release lowers it by one and resetProducts raises
	/// it again, never above the AI level.
	/// </summary>
	private int nReleasesPerYear;
	private int nBaseYear;
	private float fReputation;
	
	/// <summary>
	/// For a rival, the AI level is the game difficulty plus 0 or 1 (the integer Random.Range
	/// excludes its maximum). Its yearly releases are that level minus 0 to 2, but never below 1.
	/// Starting reputation is 0.6 plus 0.1 per AI level.
	/// </summary>
	public Company(string _sPart1, string _sPart2, string _sType, bool _bAG, bool _bEnemy = false) {
		this.sCompanyNamePart1 = _sPart1;
		this.sCompanyNamePart2 = _sPart2;
		this.sCompanyType = _sType;
		this.bIsAG = _bAG;
		this.bIsEnemy = _bEnemy;
		
		if (this.bIsEnemy) {
			this.eAI = (ArtificialIntelligence)((int)GameData.Instance.Difficulty+UnityEngine.Random.Range(0,2));
			this.nReleasesPerYear = Mathf.Max(1, (int)this.eAI-UnityEngine.Random.Range(0,3));
			this.nBaseYear = Timeline.Instance.Year;
		} else {
			this.eAI = ArtificialIntelligence.None;
			this.nReleasesPerYear = (int)this.eAI;
			this.nBaseYear = Timeline.Instance.Year;
		}
		this.fReputation = 0.6f+(int)this.eAI*0.1f;
	}
	
	public string LongName {
		get {
			return sCompanyNamePart1+" "+sCompanyNamePart2+" "+sCompanyType;
		}
	}
	
	public string ShortName {
		get {
			return sCompanyNamePart1+" "+sCompanyNamePart2;
		}
	}
	
	public bool IsAG {
		get {
			return this.bIsAG;
		}
	}
	
	public bool IsEnemy {
		get {
			return this.bIsEnemy;
		}
	}
	
	public ArtificialIntelligence AI {
		get {
			return this.eAI;
		}
	}

	
	/**
	 * Monthly Update of AI
	 */
	public bool monthlyUpdate() {
		// The change is drawn from [-0.1×AI, 0.075×AI] and subtracted, so reputation rises by
		// 0.0125×AI per month on average. Example: at AI level 2 one month moves it anywhere from
		// -0.15 to +0.2.
		this.fReputation -= UnityEngine.Random.Range(-0.1f*(int)this.eAI, (int)this.eAI*0.075f);
        // Only the top is clamped; a reputation below -1 instead removes the company.
        if (this.fReputation > 1.0f) {
			this.fReputation = 1.0f;
		} else if (this.fReputation < -1.0f) {
			foreach (Company company in GameData.Instance.Companies) {
				if (company.LongName == this.LongName && company.IsEnemy) {
					// The method returns right after Remove, so the foreach never advances over
					// the changed list.
					GameData.Instance.Companies.Remove(company);
					/* Midnote <enemy disappear> */
					Hud hud = Tools.findGameObject<GameManager>("GameManager").Hud;
					int nNoteTyp = 1;
					string sTitle = Texts.Misc("101");
					string sContent = Regex.Replace(Texts.Misc("102"), "%X", this.LongName)+"\n\n";
					// The follow-up line reports how many rivals remain, or a different text when
					// none are left.
					if (GameData.Instance.Companies.FindAll(delegate(Company o) { return o.IsEnemy; }).Count > 0) {
						sContent += Regex.Replace(Texts.Misc("103"), "%X", GameData.Instance.Companies.FindAll(delegate(Company o) { return o.IsEnemy; }).Count.ToString());
					} else {
						sContent += Texts.Misc("104");
					}
					hud.startCoRoutineShowMiddleNote((MiddleNodeType)nNoteTyp, sTitle, sContent, "Textures/Awards/-4", string.Empty, 0, 0f, false);
					/* End Midnote */
					return false;
				}
			}
		}
		// False means the company was removed this month; true means it is still active.
		return true;
	}
		
	/**
	 * Monthly Update of AI Products
	 */		
	public bool releaseProduct() {
		// Rivals wait a grace period after their base year: 3 years minus the difficulty value.
		if (Timeline.Instance.Year < this.nBaseYear+(3-(int)GameData.Instance.Difficulty))
			return false;
		
		// Both sides range from 0 to 11, so a company with releases left has a 1 in 12 chance per
		// call.
		if (this.nReleasesPerYear != 0 && UnityEngine.Random.Range(0, 12) == 6+UnityEngine.Random.Range(-6, 6)) {
			EnemyProduct KIGame = null;
            int nRandomPart1 = UnityEngine.Random.Range(1, Texts.AIRandomGameNameMax());
            int nRandomPart2 = UnityEngine.Random.Range(1, Texts.AIRandomGameNameMax());
            string sRandomName = string.Empty;
            bool bFound = false;
			if (UnityEngine.Random.Range(0,1) == UnityEngine.Random.Range(0,1)) {
        		string sID = string.Empty;
        		bFound = false;
        		int aBreak = 0;
        		while(!bFound) {
                    // pick a random game ID for the current year
        			sID = Texts.AIGameYear(Timeline.Instance.Year)[UnityEngine.Random.Range(0, Texts.AIGameYear(Timeline.Instance.Year).Count-1)];
                    // check if this name is already taken
                    if (GameData.Instance.EnemyGames.FindAll(delegate(EnemyProduct o) { return o.Name == Texts.AIGameName(sID); }).Count <= 0) {
                        bFound = true;
                        KIGame = new EnemyProduct(this.LongName, Texts.AIGameName(sID), this.eAI, (Genre)(int.Parse(Texts.AIGameGenre(sID))), float.Parse(Texts.AIGameQuality(sID), CultureInfo.InvariantCulture), string.Empty);
                        break;
                    }
                    aBreak++;
                    // After 10 tries with catalogue names already taken, a random two-part name is
                    // used instead, with a random genre from 1 to 13.
                    if (aBreak >= 10) {
                        sRandomName = Texts.AIRandomGameNamePart1(nRandomPart1.ToString()) + " " + Texts.AIRandomGameNamePart2(nRandomPart2.ToString());
                        if (GameData.Instance.EnemyGames.FindAll(delegate(EnemyProduct o) { return o.Name == sRandomName; }).Count <= 0) {
                            KIGame = new EnemyProduct(this.LongName, sRandomName, this.eAI, (Genre)UnityEngine.Random.Range(1,14), string.Empty); 
                        } else {
                            // A taken random name gets the number of games with that name plus 1
                            // added, so a second "A B" becomes "A B 2".
                            sRandomName = sRandomName + " " + (GameData.Instance.EnemyGames.FindAll(delegate(EnemyProduct o) { return o.Name == sRandomName; }).Count + 1);
                            KIGame = new EnemyProduct(this.LongName, sRandomName, this.eAI, (Genre)UnityEngine.Random.Range(1,14), string.Empty);
                        }
                        break;
                    }
        		}
        	}
            else
            {
                sRandomName = Texts.AIRandomGameNamePart1(nRandomPart1.ToString()) + " " + Texts.AIRandomGameNamePart2(nRandomPart2.ToString());
                if (GameData.Instance.EnemyGames.FindAll(delegate(EnemyProduct o) { return o.Name == sRandomName; }).Count <= 0)
                {
                    KIGame = new EnemyProduct(this.LongName, sRandomName, this.eAI, (Genre)UnityEngine.Random.Range(1, 14), string.Empty);
                }
                else
                {
                    sRandomName = sRandomName + " " + (GameData.Instance.EnemyGames.FindAll(delegate(EnemyProduct o) { return o.Name == sRandomName; }).Count + 1);
                    KIGame = new EnemyProduct(this.LongName, sRandomName, this.eAI, (Genre)UnityEngine.Random.Range(1, 14), string.Empty);
                }
            }

			this.nReleasesPerYear--;
			GameData.Instance.EnemyGames.Add(KIGame);
			// Each release raises reputation by 0.12, clamped to the range 0 to 1.
			this.fReputation += 0.12f;
			if (this.fReputation < 0.0f) {
				this.fReputation = 0.0f;
			} else if (this.fReputation > 1.0f) {
				this.fReputation = 1.0f;
			}
			Tools.findGameObject<GameManager>("GameManager").Hud.showNote(Regex.Replace(Regex.Replace(Texts.Misc("87"), "%X", this.LongName), "%Y", ">> "+KIGame.Name+" <<"));
			
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Restores one release per call, up to the AI level. A company at its limit stays there, so
	/// one call does not refill the whole yearly budget.
	/// </summary>
	public void resetProducts() {
        this.nReleasesPerYear++;
        if (this.nReleasesPerYear > (int)this.eAI)
            this.nReleasesPerYear = (int)this.eAI;
	}
	
	public float Reputation {
		get {
			return this.fReputation;
		}
		// The assigned value is stored without clamping; only values below -1 trigger removal of
		// the matching rival, and the break leaves the loop right after the Remove.
		set {
			this.fReputation = value;
			if (this.fReputation < -1.0f) {
				foreach (Company company in GameData.Instance.Companies) {
					if (company.LongName == this.LongName && company.IsEnemy) {
						GameData.Instance.Companies.Remove(company);
						/* Midnote <enemy disappear> */
						Tools.findGameObject<GameManager>("GameManager").Hud.startCoRoutineShowMiddleNote(MiddleNodeType.SystemAnnouncment, Texts.Misc("101"), Regex.Replace(Texts.Misc("102"), "%X", this.LongName)+"\n\n"+
							((GameData.Instance.Companies.FindAll(delegate(Company o) { return o.IsEnemy; }).Count > 0)
							? Regex.Replace(Texts.Misc("103"), "%X", GameData.Instance.Companies.FindAll(delegate(Company o) { return o.IsEnemy; }).Count.ToString())
							: Texts.Misc("104")), "Textures/Awards/-4", string.Empty, 0, 0f, false);
						/* End Midnote */
						break;
					}
				}
			}
		}
	}
}
