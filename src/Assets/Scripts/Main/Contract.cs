/*
 * Holds the terms and state of one contract, built either new from the given terms or rebuilt from
 * a SaveData_Contract record. The restore path copies the saved values, rebuilds the Box, and
 * finds the linked game by name in GameData.Instance.Games.
 */
using UnityEngine;
using System;

public class Contract {
	public string sContractName;
	public Company kCompany;
	public ContractType eType;
	/// <summary>
	/// The deadline is kept as separate day, month and year ints instead of a DateTime; a deadline
	/// of 15 March becomes 15, 3 and the year.
	/// </summary>
	public int nDeadlineDay;
	public int nDeadlineMonth;
	public int nDeadlineYear;
	public Genre eGenre;
	public ProductPlatform ePlatform;
    public int nSystem;
	public float fQuality;
	public float fShare;
	public float fPurchase;
	public float fPenalty;
	public float fMood;
	public Box kBoxes;
	public Game kGames;
	public bool bSigned;
	public bool bUsed;
	public string sMilestone;
    
	/// <summary>
	/// The optional terms default to 0. A new contract starts unsigned and unused, with mood 1.0,
	/// an empty milestone, and no boxes or game.
	/// </summary>
	public Contract(string _sName, Company _kCompany, ContractType _eType, DateTime _dtDeadline, Genre _eGenre, ProductPlatform _ePlatform, int _nSystem, float _fQuality = 0f, float _fShare = 0f, float _fPurchase = 0f, float _fPenalty = 0f) {
		// main infomation
		this.sContractName  = _sName;
		this.kCompany       = _kCompany;
		this.eType          = _eType;
		// deadline
		this.nDeadlineDay   = _dtDeadline.Day;
		this.nDeadlineMonth = _dtDeadline.Month;
		this.nDeadlineYear  = _dtDeadline.Year;
		// game/box specs
		this.eGenre         = _eGenre;
		this.ePlatform      = _ePlatform;
        this.nSystem = _nSystem;
		this.fQuality       = _fQuality;
		// revenue stuff
		this.fShare         = _fShare;
		this.fPurchase      = _fPurchase;
		this.fPenalty       = _fPenalty;
		this.fMood          = 1.0f;
		// flags
		this.bSigned        = false;
		this.bUsed          = false;
		// milestone
		this.sMilestone     = string.Empty;
	}

	public Contract(SaveData_Contract contract){
		// main infomation
		this.sContractName  = contract.sContractName;
		this.kCompany       = contract.kCompany;
		this.eType          = contract.eType;
		// deadline
		this.nDeadlineDay   = contract.nDeadlineDay;
		this.nDeadlineMonth = contract.nDeadlineMonth;
		this.nDeadlineYear  = contract.nDeadlineYear;
		// game/box specs
		this.eGenre         = contract.eGenre;
		this.ePlatform      = contract.ePlatform;
        this.nSystem = contract.nSystem;
		this.fQuality       = contract.fQuality;
		// revenue stuff
		this.fShare         = contract.fShare;
		this.fPurchase      = contract.fPurchase;
		this.fPenalty       = contract.fPenalty;
		this.fMood          = contract.fMood;
		// flags
		this.bSigned        = contract.bSigned;
		this.bUsed          = contract.bUsed;
		//boxes
        if (contract.kBoxes != null) {
            this.kBoxes = new Box(contract.kBoxes);
        }
        // milestone
		this.sMilestone     = contract.sMilestone;
        //game
        if (contract.kGames != "NONE")
        {
            // The scan does not stop at a match, so if two games share the name the last one wins.
            // If no game matches, kGames stays null. GameData.Instance must already hold its games
            // before contracts are restored.
            foreach (Game game in GameData.Instance.Games) {
                if (game.Name == contract.kGames) {
                    this.kGames = game;
                }
            }
        } else {
            this.kGames = null;
        }
	}
}
