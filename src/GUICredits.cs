/*
 * Shows a self-scrolling credits screen. Update and OnGUI share the scrollPosition field: Update
 * advances it over time, and OnGUI feeds it into the scroll view and stores what comes back.
 * OnEnable rewinds it to the top. When the end is reached, Update wraps to the top and tells every
 * GameObject that the credits were viewed. OnGUI redraws the whole layout on each GUI event: a
 * framed title, a scroll view of stacked credit blocks in nested groups, and a back button.
 */
using UnityEngine;

public class GUICredits : MonoBehaviour
{
	/// <summary>
	/// Logo textures drawn inside the scroll view; nothing in this class assigns them.
	/// </summary>
	public Texture2D pic4sdkLogo;
	public Texture2D picSelraniaGamesLogo;
	
	/// <summary>
	/// Only y is ever changed here; x stays at zero.
	/// </summary>
	private Vector2 scrollPosition = Vector2.zero;
	
	/// <summary>
	/// Runs each time the component is enabled, so a visit starts from the top instead of where the
	/// last one stopped.
	/// </summary>
	private void OnEnable()
	{
		scrollPosition.y = 0;
	}
	
	
	private void Update()
	{
		// Moves 75 units per second whatever the frame rate; reaching 3750 takes 3750 / 75 = 50
		// seconds.
		scrollPosition.y += Time.deltaTime * 75;
		// 3750 stays below the largest offset of 4350 (5000 content height minus 650 view height).
		// By then the entries, which lie between 750 and 3775, have almost all passed the top.
		if (scrollPosition.y > 3750)
		{
			scrollPosition.y = 0;
			GameObject obj;
			// Reaches every GameObject found. DontRequireReceiver keeps objects without an
			// OnUserLookedCredits method from raising an error. Because the reset comes first,
			// this runs once per full pass.
			Object[] objects = 	Object.FindObjectsOfType(typeof(GameObject));			
			foreach(Object go in objects)
			{
				obj = (GameObject)go;
				obj.SendMessage("OnUserLookedCredits", SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	/// <summary>
	/// Each BeginGroup and BeginScrollView below needs its matching End call, in reverse order, or
	/// the GUI group stack is left unbalanced.
	/// </summary>
	private void OnGUI()
	{
		GUIController.GetInstance().OnPreGUI();
		GUIController.GetInstance().DrawCommonBackground();
		
		// frame
		Rect box = new Rect(340, 125, 1000, 800);
		GUI.Box(box, "", new GUIStyle("bg_big"));
		
		// title
		Rect boxTitle = new Rect(671, 82, 338, 86);
		// The click result is ignored, so this button only serves as a styled heading.
		GUIWrapper.Button(boxTitle, Locale.GetInstance().Get("CREDITS"), new GUIStyle("bg_topic"));
		
		// "scroll" window
		Rect scrollWindow = new Rect(150, 125, 3000, 1000);
		// Children of a group are placed relative to it, so the scroll view starts at 150 + 50 =
		// 200 across and 125 + 50 = 175 down.
		GUI.BeginGroup(scrollWindow);
		
	    // Storing the returned value keeps any user scrolling, while Update keeps adding to it.
	    // The first block starts at 750, below the 650-high view, so the screen starts empty and
	    // the first logo appears after about (750 - 650) / 75 ≈ 1.3 seconds.
	    scrollPosition = GUI.BeginScrollView (new Rect(50, 50, 1900, 650), scrollPosition, new Rect (0,0, 800, 5000));
		
		// developer
		Rect background_belvonor = new Rect(0, 750, 900, 1000);
		// Each block is its own group at a fixed y in the content, with local coordinates inside.
		// The spacing between blocks is kept by hand, so moving one block can make it overlap its
		// neighbours.
		GUI.BeginGroup(background_belvonor);
		Rect pic_belvonor = new Rect(200, 25, 500, 500);
		GUI.DrawTexture(pic_belvonor, pic4sdkLogo);
		Rect link_belvonor = new Rect(250, 500, 500, 50);
		GUIWrapper.Label(link_belvonor, "http://www.studio.example", new GUIStyle("text"));
		GUI.EndGroup();				
		
		// concept & development
		Rect background_dev = new Rect(0, 1350, 900, 1000);
		GUI.BeginGroup(background_dev);
		Rect title_dev = new Rect(250, 25, 500, 50);
		GUIWrapper.Label(title_dev, Locale.GetInstance().Get("CONCEPTANDDEVELOPMENT"), new GUIStyle("text"), Color.yellow);		
		Rect person1_dev = new Rect(250, 75, 500, 50);
		GUIWrapper.Label(person1_dev, "Jonas Winter", new GUIStyle("text"));		
		Rect person2_dev = new Rect(250, 115, 500, 50);
		GUIWrapper.Label(person2_dev, "Tom Berg", new GUIStyle("text"));		

		
		Rect title_design = new Rect(250, 200, 500, 50);
		GUIWrapper.Label(title_design, Locale.GetInstance().Get("DESIGNANDARTISTING"), new GUIStyle("text"), Color.yellow);		
		Rect person_design = new Rect(250, 250, 500, 50);
		GUIWrapper.Label(person_design, "Max Stein", new GUIStyle("text"));		
		GUI.EndGroup();
		
		// sounds&music
		Rect background_sounds = new Rect(0, 1650, 900, 1000);
		GUI.BeginGroup(background_sounds);
		Rect title_sounds = new Rect(250, 25, 500, 50);
		GUIWrapper.Label(title_sounds, Locale.GetInstance().Get("SOUNDSANDMUSIC"), new GUIStyle("text"), Color.yellow);		
		Rect sound1 = new Rect(250, 75, 500, 50);
		GUIWrapper.Label(sound1, "flashkit.com", new GUIStyle("text"));		
		Rect sound2 = new Rect(250, 100, 500, 50);
		GUIWrapper.Label(sound2, "music-for-video.com", new GUIStyle("text"));		
		Rect sound3 = new Rect(250, 125, 500, 50);
		GUIWrapper.Label(sound3, "composer.example", new GUIStyle("text"));		
		Rect sound4 = new Rect(250, 150, 500, 50);
		GUIWrapper.Label(sound4, "soundsnap.com", new GUIStyle("text"));				
		Rect sound5 = new Rect(250, 175, 500, 50);
		GUIWrapper.Label(sound5, "pacdv.com", new GUIStyle("text"));				
		Rect sound6 = new Rect(250, 200, 500, 50);
		GUIWrapper.Label(sound6, "incompetech.com", new GUIStyle("text"));								
		GUI.EndGroup();
		
		// special thanks
		Rect background_thanks = new Rect(0, 1900, 900, 1000);
		GUI.BeginGroup(background_thanks);
		Rect title_thanks = new Rect(250, 25, 500, 50);
		GUIWrapper.Label(title_thanks, Locale.GetInstance().Get("SPECIALTHANKS"), new GUIStyle("text"), Color.yellow);		
		Rect text_thanks = new Rect(250, 75, 500, 500);
		GUIWrapper.Label(text_thanks, Locale.GetInstance().Get("SPECIALTHANKS_TEXT"), new GUIStyle("text"));		
		GUI.EndGroup();
		
		// legal
		Rect background_legal = new Rect(0, 2200, 900, 1000);
		GUI.BeginGroup(background_legal);
		Rect title_legal = new Rect(250, 25, 500, 50);
		GUIWrapper.Label(title_legal, Locale.GetInstance().Get("LEGAL"), new GUIStyle("text"), Color.yellow);		
		Rect text_legal1 = new Rect(250, 75, 500, 50);
		GUIWrapper.Label(text_legal1, Locale.GetInstance().Get("ALLRIGHTSRESERVED"), new GUIStyle("text"));
		Rect text_legal2 = new Rect(250, 125, 500, 50);
		GUIWrapper.Label(text_legal2, Locale.GetInstance().Get("MOREINFORMATION"), new GUIStyle("text"));
		Rect text_legal3 = new Rect(250, 150, 500, 50);
		GUIWrapper.Label(text_legal3, "http://pod.studio.example", new GUIStyle("text"));		
		
		GUI.EndGroup();
		
		// publisher
		Rect background_publisher = new Rect(0, 2450, 900, 1500);
		// This is the tallest block; its last entry sits at 2450 + 1275 = 3725, close to the 3750
		// wrap point.
		GUI.BeginGroup(background_publisher);
		
		
		Rect logo_selrania = new Rect(250, 25, 500, 312);
		GUI.DrawTexture(logo_selrania, picSelraniaGamesLogo);
		
		Rect title_publisher = new Rect(250, 375, 700, 50);
		GUIWrapper.Label(title_publisher, Locale.GetInstance().Get("PUBLISHER_NAME"), new GUIStyle("text"), Color.yellow);
		
		Rect title_director = new Rect(250, 450, 500, 50);
		GUIWrapper.Label(title_director, "Managing Director", new GUIStyle("text"), Color.yellow);		
		Rect name_director = new Rect(250, 500, 500, 50);
		GUIWrapper.Label(name_director, "Paul Richter", new GUIStyle("text"));
		
		Rect title_producing = new Rect(250, 575, 500, 50);
		GUIWrapper.Label(title_producing, "Producing", new GUIStyle("text"), Color.yellow);		
		Rect name_producing = new Rect(250, 625, 500, 50);
		GUIWrapper.Label(name_producing, "Lukas Weber", new GUIStyle("text"));
		
		Rect title_marketing = new Rect(250, 700, 500, 50);
		GUIWrapper.Label(title_marketing, "Marketing & PR", new GUIStyle("text"), Color.yellow);		
		Rect name_marketing1 = new Rect(250, 750, 500, 50);
		GUIWrapper.Label(name_marketing1, "Felix Brandt", new GUIStyle("text"));	
		Rect name_marketing2 = new Rect(250, 800, 500, 50);
		GUIWrapper.Label(name_marketing2, "Nora Falk", new GUIStyle("text"));
		
		Rect title_finance = new Rect(250, 875, 500, 50);
		GUIWrapper.Label(title_finance, "Finance", new GUIStyle("text"), Color.yellow);		
		Rect name_finance = new Rect(250, 925, 500, 50);
		GUIWrapper.Label(name_finance, "Anna Richter", new GUIStyle("text"));
		
		Rect title_thanks_publisher = new Rect(250, 1025, 700, 50);
		GUIWrapper.Label(title_thanks_publisher, Locale.GetInstance().Get("PUBLISHER_THANKS"), new GUIStyle("text"), Color.yellow);
		Rect name_thanks1_publisher = new Rect(250, 1075, 700, 50);
		GUIWrapper.Label(name_thanks1_publisher, "Sample Media (Distribution)", new GUIStyle("text"));
		Rect name_thanks2_publisher = new Rect(250, 1125, 700, 50);
		GUIWrapper.Label(name_thanks2_publisher, "Example Design (Webdesign)", new GUIStyle("text"));
		Rect name_thanks3_publisher = new Rect(250, 1175, 700, 50);
		GUIWrapper.Label(name_thanks3_publisher, "Jan Vogel (Example Club)", new GUIStyle("text"));	
		Rect name_thanks4_publisher = new Rect(250, 1225, 700, 50);
		GUIWrapper.Label(name_thanks4_publisher, "Ben Kraus (Example Studio)", new GUIStyle("text"));
		Rect name_thanks5_publisher = new Rect(250, 1275, 700, 50);
		GUIWrapper.Label(name_thanks5_publisher, "Sample Band", new GUIStyle("text"));		
		
		GUI.EndGroup();
		
		// Closes the scroll view before the group that encloses it, mirroring the order in which
		// they were opened.
		GUI.EndScrollView();		
		GUI.EndGroup();
		
		// Back button
		Rect bg_back = new Rect(340, 775, 1000, 100);
		// The back button lies outside the scroll view, so it stays fixed at 340 + 700 = 1040
		// across and 775 + 10 = 785 down.
		GUI.BeginGroup(bg_back);
		Rect back = new Rect(700, 10, 250, 80);
		if(GUIWrapper.Button(back, Locale.GetInstance().Get("BACK")))
		{
			GUIController.GetInstance().FadeOver("MainMenu");
		}
		GUI.EndGroup();		
	}	
}
