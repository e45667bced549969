/*
 * Monthly ledger of income and outgoing amounts, one public float per category; Incomings and
 * Outgoings add up their fields on every read.
 */
using UnityEngine;
[System.Serializable]
public class BalanceSheet {
	public int Year;
	public int Month;
	/// <summary>
	/// Arguments come month first, then year, unlike the field order above.
	/// </summary>
	public BalanceSheet(int nMonth, int nYear){
		Year = nYear;
		Month = nMonth;
	}
	/// <summary>
	/// Sums all eleven Income fields, IncomeCheat included. As a computed property it is not itself
	/// serialized, only the fields it reads are.
	/// </summary>
	public float Incomings {
		get { return (IncomePublisher + IncomePublisherJob + IncomeDistributor + IncomeServer + IncomeMobileFree + IncomeMobilePurchase + IncomeEngine + IncomeRent + IncomeShares + IncomeMisc + IncomeCheat); }
	}
	/// <summary>
	/// Sums all fifteen Outgoings fields; the net result is left to the caller.
	/// </summary>
	public float Outgoings {
		get { return (OutgoingsPersonal + OutgoingsPersonalAdditional + OutgoingsResearch + OutgoingsOffice + OutgoingsMaintenance + OutgoingsProduction + OutgoingsDevelopment + OutgoingsMarketing + OutgoingsPR + OutgoingsEngines + OutgoingsLicenses + OutgoingsPenalties + OutgoingsRent + OutgoingsShares + OutgoingsMisc); }
	}
	public float IncomePublisher;
	public float IncomePublisherJob;
	public float IncomeDistributor;
	public float IncomeServer;
	public float IncomeMobileFree;
	public float IncomeMobilePurchase;
	public float IncomeEngine;
	public float IncomeRent;
	public float IncomeShares;
	public float IncomeMisc;
	public float IncomeCheat;
	public float OutgoingsPersonal;
	public float OutgoingsPersonalAdditional;
	public float OutgoingsResearch;
	public float OutgoingsOffice;
	public float OutgoingsMaintenance;
	public float OutgoingsProduction;
	public float OutgoingsDevelopment;
	public float OutgoingsMarketing;
	public float OutgoingsPR;
	public float OutgoingsEngines;
	public float OutgoingsLicenses;
	public float OutgoingsPenalties;
	public float OutgoingsRent;
	public float OutgoingsShares;
	public float OutgoingsMisc;
}
