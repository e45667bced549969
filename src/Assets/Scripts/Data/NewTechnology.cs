/*
 * Holds one researchable technology or feature, parsed from a row of text fields, plus its
 * research state. The parsing constructor reads the columns in a fixed order, and the copy
 * constructor clones an entry under a new ID. The getters scale the stored factors into costs and
 * percentage shares. ResearchStartDate, InResearch and Own are the only members that can be set.
 */
using System;
using System.Globalization;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class NewTechnology
{
	private string m_sID = "";
	private int m_nYear = 0;
	private int m_nProductionDays = 0;
	/// <summary>
	/// Stored as raw factors; Costs, CostsReducePerMonth and CostsMinimum scale them on every read.
	/// </summary>
	private float m_fCostsFactor = 0;
	private float m_fCostsReducingFactor = 0;
	private float m_fCostsMinimumFactor = 0;
	private List<string> m_asPopularity = new List<string>();
	private float m_fShareProgramming = 0;
	private float m_fShareGraphic = 0;
	private float m_fShareSound = 0;
	private List<string> m_asRequirements = new List<string>();
	private List<string> m_asFeatures = new List<string>();
	private FeatureTechnology m_eType = FeatureTechnology.Off;
	private bool m_bIsFeature = false;
	private DateTime m_kResearchStartDate;
	private bool m_bInResearch = false;
	private bool m_bOwn = false;

	/// <summary>
	/// asData needs at least 12 entries in this order: ID, year, production days, three cost
	/// factors, popularity list, programming, graphic and sound shares, requirements list and
	/// features list. Fewer entries throw IndexOutOfRangeException, and non-numeric text throws
	/// FormatException.
	/// </summary>
	public NewTechnology( string[] asData, FeatureTechnology eType, bool bIsFeature = false )
	{
		this.m_sID = asData[0];
		this.m_nYear = Convert.ToInt32(asData[1]);
		this.m_nProductionDays = Convert.ToInt32(asData[2]);
		// Floats are parsed with the invariant culture, so a '.' decimal separator works whatever
		// the player's locale; the two integers above use the current culture.
		this.m_fCostsFactor = Convert.ToSingle(asData[3], CultureInfo.InvariantCulture);
		this.m_fCostsReducingFactor = Convert.ToSingle(asData[4], CultureInfo.InvariantCulture);
		this.m_fCostsMinimumFactor = Convert.ToSingle(asData[5], CultureInfo.InvariantCulture);
		// An empty column leaves the list empty; otherwise entries are split on commas without
		// trimming, so "a, b" yields " b" with a leading space.
		if ( asData[6] != string.Empty )
		{
			foreach ( string sPopularity in asData[6].Split(','))
			{
				this.m_asPopularity.Add(sPopularity);
			}
		}
		this.m_fShareProgramming = Convert.ToSingle(asData[7], CultureInfo.InvariantCulture);
		this.m_fShareGraphic = Convert.ToSingle(asData[8], CultureInfo.InvariantCulture);
		this.m_fShareSound = Convert.ToSingle(asData[9], CultureInfo.InvariantCulture);
		if ( asData[10] != string.Empty )
		{
			foreach ( string sRequired in asData[10].Split(','))
			{
				this.m_asRequirements.Add(sRequired);
			}
		}
		if ( asData[11] != string.Empty )
		{
			foreach ( string sFeature in asData[11].Split(','))
			{
				this.m_asFeatures.Add(sFeature);
			}
		}
		this.m_eType = eType;
		this.m_bIsFeature = bIsFeature;
		// The default DateTime (year 1) stands until a research start date is set.
		this.m_kResearchStartDate = new DateTime();
		this.m_bInResearch = false;
		this.m_bOwn = false;
	}
	
	/// <summary>
	/// Scalars are copied, but the three lists are assigned by reference. The copy and kCopyOf
	/// therefore share the same Popularity, Requirements and Features instances, and changes
	/// through one show in the other.
	/// </summary>
	public NewTechnology(string sNewID, NewTechnology kCopyOf)
	{
		this.m_sID = sNewID;
		this.m_nYear = kCopyOf.m_nYear;
		this.m_nProductionDays = kCopyOf.m_nProductionDays;
		this.m_fCostsFactor = kCopyOf.m_fCostsFactor;
		this.m_fCostsReducingFactor = kCopyOf.m_fCostsReducingFactor;
		this.m_fCostsMinimumFactor = kCopyOf.m_fCostsMinimumFactor;
		this.m_asPopularity = kCopyOf.m_asPopularity;
		this.m_fShareProgramming = kCopyOf.m_fShareProgramming;
		this.m_fShareGraphic = kCopyOf.m_fShareGraphic;
		this.m_fShareSound = kCopyOf.m_fShareSound;
		this.m_asRequirements = kCopyOf.m_asRequirements;
		this.m_asFeatures = kCopyOf.m_asFeatures;
		this.m_eType = kCopyOf.m_eType;
		this.m_bIsFeature = kCopyOf.m_bIsFeature;
		this.m_kResearchStartDate = kCopyOf.m_kResearchStartDate;
		this.m_bInResearch = kCopyOf.m_bInResearch;
		this.m_bOwn = kCopyOf.m_bOwn;
	}
	
	public string ID
	{
		get{return this.m_sID;}
	}
	public int Year
	{
		get{return this.m_nYear;}
	}
	public int ProductionDays
	{
		get{return this.m_nProductionDays;}
	}
	
	public float Costs
	{
		// Example: a stored factor of 2.5 gives 2500.
		get{return this.m_fCostsFactor * 1000f;}
	}
	public float CostsReducePerMonth
	{
		// Relative to Costs: a reducing factor of 0.1 with a costs factor of 2.5 gives 0.1 * 2500
		// = 250.
		get{return this.m_fCostsReducingFactor * Costs;}
	}
	public float CostsMinimum
	{
		// Also scaled by Costs: a minimum factor of 0.4 with Costs of 2500 gives 1000.
		get{return this.m_fCostsMinimumFactor * Costs;}
	}
	public List<string> Popularity
	{
		// Returns the internal list itself, so callers can change it in place.
		get{return this.m_asPopularity;}
	}
	
	public float ShareProgramming
	{
		// Shares are stored as fractions and returned as percentages, e.g. 0.35 becomes 35.
		get{return this.m_fShareProgramming * 100f;}
	}
	public float ShareGraphic
	{
		get{return this.m_fShareGraphic * 100f;}
	}
	public float ShareSound
	{
		get{return this.m_fShareSound * 100f;}
	}
	
	public List<string> Requirements
	{
		get{return this.m_asRequirements;}
	}
	public List<string> Features
	{
		get{return this.m_asFeatures;}
	}
	public FeatureTechnology TechnologyType
	{
		get{return this.m_eType;}
	}
	public bool IsFeature
	{
		get{return this.m_bIsFeature;}
	}
	
	public DateTime ResearchStartDate
	{
		get{ return this.m_kResearchStartDate; }
		set{ this.m_kResearchStartDate = value; }
	}
	public bool InResearch
	{
		get{return this.m_bInResearch;}
		set{this.m_bInResearch = value;}
	}
	public bool Own
	{
		get{return this.m_bOwn;}
		set{this.m_bOwn = value;}
	}

}
