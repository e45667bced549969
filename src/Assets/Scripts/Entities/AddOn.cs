/*
 * Holds an add-on's name, its Stars array, and its base game, kept as a SaveData_Game built from
 * the assigned Game.
 */
using UnityEngine;

[System.Serializable]
public class AddOn {
	private string m_sName;
	private SaveData_Game m_kGame;
	private int[] m_anStars;
	
	public AddOn(string _sName) {
		m_sName = _sName;
	}
	
	public string Name {
		get { return m_sName; }
	}
	
	public Game BaseGame {
		set { m_kGame = new SaveData_Game(value); }
		get { return m_kGame.getGame(); }
	}
	
	public int[] Stars {
		set { m_anStars = value; }
		get { return m_anStars; }
	}
}
