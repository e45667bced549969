/*
 * Base scene component: on wake it registers itself as the GameManager's Scene, points the map
 * canvas at the main camera and turns off UI navigation on every Button and Toggle. Subclasses add
 * UseObjects and override the empty hover, click and back hooks.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Scene : MonoBehaviour {

	protected List<UseObject> m_akUseObject;
	protected GameManager m_kGameManager;

	public Scene() {
	}

	protected virtual void Awake () {
		this.m_kGameManager = Tools.findGameObject<GameManager>("GameManager");
		// The map is shown only around the canvas lookup below and hidden again right after it.
		this.m_kGameManager.Map.visible(true, true);
		Tools.findGameObject<Canvas>("Map Canvas").worldCamera = Tools.findGameObject<Camera>("Main Camera");
		this.m_kGameManager.Map.visible(false, false);
		this.m_kGameManager.Scene = this;
		this.m_akUseObject = new List<UseObject>();

		Navigation kNavi = new Navigation();
		kNavi.mode = Navigation.Mode.None;

		// FindObjectsOfTypeAll also returns inactive objects, so controls on hidden panels lose
		// navigation too.
		foreach (Button kBtn in Resources.FindObjectsOfTypeAll(typeof(Button))) {
			kBtn.navigation = kNavi;
		}

		foreach (Toggle kTgl in Resources.FindObjectsOfTypeAll(typeof(Toggle))) {
			kTgl.navigation = kNavi;
		}
	}

	protected virtual void Update () {
	}

	public virtual void changeLanguage() {
		this.m_kGameManager.Hud.changeLanguage();
	}

	/// <summary>
	/// Rebuilds each registered UseObject's screen rectangle from its HD rectangle; an empty list
	/// does nothing.
	/// </summary>
	public void changeResolution() {
		for (int i = 0; i < this.m_akUseObject.Count; ++i) {
			this.m_akUseObject[i].Rectangle = Calculator.HdRectToScreenRect(this.m_akUseObject[i].HdRectangle);
		}
	}

	public virtual void hovered3dObject(int nIndex) {
	}

	public virtual void unHovered3dObject(int nIndex) {
	}

	public virtual void on3dObject(int nIndex) {
	}

	public virtual void onBack() {
	}

	public List<UseObject> UseObjects {
		get {
			return m_akUseObject;
		}
	}

	/// <summary>
	/// FindObjectsOfType skips inactive objects, so only colliders that are currently active are
	/// switched.
	/// </summary>
	public void setCollider(bool bActive) {
		PolygonCollider2D[] kColliders = FindObjectsOfType<PolygonCollider2D>();

		foreach (PolygonCollider2D kCollider in kColliders) {
			kCollider.enabled = bActive;
		}
	}
}
