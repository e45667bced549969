/*
 * Plays a timed sequence of three splash images and then reveals the main menu panel, and any
 * listed key or mouse press skips straight to the menu. Fades run as separate coroutines, so each
 * switch overlaps one image fading out with the next fading in.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Splash : MonoBehaviour
{
	public Image m_kImage1;
	public Image m_kImage2;
	public Image m_kImage3;

	private bool m_bStartedImage2 = false;
	private bool m_bStartedImage3 = false;

	public GameObject m_kMainMenuPanel;

	private void Start()
	{
		StartCoroutine( fadeSplashScreens() );
	}

	private IEnumerator fadeSplashScreens()
	{
		// Timeline: image 1 holds for 1.5 s, then two 4 s holds come before the last fade-out and
		// the menu.
		yield return new WaitForSeconds( 1.5f );

		//++ image switch
		StartCoroutine( fadeOut( m_kImage1 ) );
		StartCoroutine( fadeIn( m_kImage2 ) );

		yield return new WaitForSeconds( 4.0f );
		//-- image switch

		//++ image switch
		StartCoroutine( fadeOut( m_kImage2 ) );
		StartCoroutine( fadeIn( m_kImage3 ) );

		yield return new WaitForSeconds( 4.0f );
		//-- image switch

		StartCoroutine( fadeOut( m_kImage3 ) );

		m_kMainMenuPanel.SetActive( true );
	}

	private IEnumerator fadeOut( Image kImage )
	{
		float fFadeTime			= 0.5f;
		float fFadeOut			= 1f;

		while( kImage.color.a > 0f )
		{
			kImage.color		= new Color( 255f, 255f, 255f, fFadeOut );
			// Alpha falls by 0.5 per second, so a full fade takes about 2 s. At 60 fps each frame
			// lowers it by about 0.008.
			fFadeOut			-= fFadeTime * Time.deltaTime;
			yield return null;
		}

		kImage.gameObject.SetActive( false ); 
	}

	private IEnumerator fadeIn( Image kImage )
	{
		float fFadeTime			= 0.5f;
		float fFadeIn			= 0f;

		// Mirrors fadeOut, raising alpha by 0.5 per second until it reaches 1, and leaves the
		// image active.
		while( kImage.color.a < 1f )
		{
			kImage.color = new Color( 255f, 255f, 255f, fFadeIn );
			fFadeIn += fFadeTime * Time.deltaTime;
			yield return null;
		}
	}

	private void Update()
	{
		if( Input.GetKeyDown( KeyCode.Space )
			|| Input.GetKeyDown( KeyCode.Escape )
			|| Input.GetKeyDown( KeyCode.Return )
			|| Input.GetMouseButtonDown( 0 )
			|| Input.GetMouseButtonDown( 1) )
		{
			// Skipping hides all three images at once and shows the menu, whatever point the
			// sequence has reached.
			m_kImage1.gameObject.SetActive( false );
			m_kImage2.gameObject.SetActive( false );
			m_kImage3.gameObject.SetActive( false );

			m_kMainMenuPanel.SetActive( true );
		}
	}
}
