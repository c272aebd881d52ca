/*
 * Draws an immediate-mode menu with Unity's OnGUI for an item-timing practice tool, and runs the
 * timing session that the menu starts. The ShowGUI delegate holds the current screen: OnGUI calls
 * it on every GUI event, and each screen's buttons reassign it. Start lays out the rectangles,
 * reads saved preferences and begins at TitleScreen. Settings edits preferences in PlayerPrefs and
 * edits the in-memory timer list, which is written back only when Back is pressed. Start Timing
 * builds the static Session from those values; Update advances its clock scaled by TimeMultiplier,
 * LateUpdate steps each of its timers, and GameMode draws the timers and feeds input to them.
 */
using UnityEngine;
using System.Collections.Generic;
using TimerType = QTimer.TimerType;
public class FrontEnd : MonoBehaviour {
	
	const string CONST_VER = "v1.5";

	public Texture2D Background;
	public Texture2D Title;
	
	/// <summary>
	/// Static so the running session can be reached without an instance. It stays null until Start
	/// Timing is pressed, which is why Update and LateUpdate test it before use.
	/// </summary>
	public static GameSession Session;

	bool inGame = false;
	bool Mousedown = false;
	bool InvertTime = false;
	bool PickupRecovery = false;
	/// <summary>
	/// Cycles 0 to 3 in Settings and is cast to GameSession.DisruptionInterval when a session
	/// starts.
	/// </summary>
	int DisruptionMode = 0;
	/// <summary>
	/// Session length as stored in PlayerPrefs. Settings cycles it through 120, 180, 300, 480 and
	/// 600, and LoadPref turns a missing value (0) into 120.
	/// </summary>
	int Duration = 0;
	
	int ButtonIndex = 0;
	
	Rect Panel;
	Rect BTNStartTiming;
	Rect BTNHelp;
	Rect BTNAbout;
	Rect BTNSettings;
	Rect PanelHeader;
	Rect BTN_Back;
	
	GUIStyle StyleHeader;
	
	public GUISkin Skin;
	public GUISkin Icons;
	/// <summary>
	/// The current screen. OnGUI invokes whichever method is assigned, so changing screens means
	/// reassigning this delegate.
	/// </summary>
	System.Action ShowGUI;
	
	/// <summary>
	/// Ordered item picks handed to the session. Settings keeps the list at most six long by
	/// dropping the oldest entries, which matches the six ItemBoxes.
	/// </summary>
	List<TimerType> SelectedTimers = new List<TimerType>();
	/// <summary>
	/// Screen slots for up to six timers in a two-column, three-row grid, filled in Start. GameMode
	/// draws timer i in ItemBoxes[i].
	/// </summary>
	Rect[] ItemBoxes = new Rect[6];
	
	void Start () {	

		StyleHeader = SGUI.GetStyle(Skin.customStyles[(int)SGUI.Style.HeaderStyle], 35);
		
		// These rectangles are computed once here, so a later change of screen size is not
		// reflected in them.
		Panel 				= SGUI.GetRect(0, 0, 98, 70, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Center, 700);
		
		BTNStartTiming 		= SGUI.GetRect(Panel, 0, 80, 500, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 0, 0, true, true);
		BTNHelp		  	= SGUI.GetRect(Panel, 0, 180, 500, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 0, 0, true, true);
		BTNSettings		  	= SGUI.GetRect(Panel, 0, 280, 500, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 0, 0, true, true);
		BTNAbout			= SGUI.GetRect(Panel, 0, 380, 500, 100, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 0, 0, true, true);
		
		
		PanelHeader 		= SGUI.GetRect(0, 0, SGUI.ScreenWidth, 90, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Center, SGUI.VerticalAlignment.Top, 0, 0, true);
		BTN_Back			= SGUI.GetRect(PanelHeader, 1f/1f, 0f, 110, 60, SGUI.Scaling.Default, SGUI.HorizontalAlignment.Left, SGUI.VerticalAlignment.Center, 110, 60, true, false);
		
		// Each square's side is the smaller of a quarter of the height and half the width, using
		// integer division. Example: on a 1080x1920 screen the candidates are 540 and 480, so size
		// is 480.
		float size 			= Screen.height/4;
		if(Screen.width/2 < Screen.height/4) {
			size = Screen.width/2;
		}
		
		// Centres each square in its half-width column. For the example, (540 - 480) / 2 = 30, so
		// the columns start at x 30 and 570 and the rows at y 480, 960 and 1440.
		float startX 		= (Screen.width/2 - size)/2f;
		
		ItemBoxes[0] 		= new Rect(startX, 						size, 		size, 		size);
		ItemBoxes[1] 		= new Rect(Screen.width/2 + startX, 	size, 		size, 		size);
		ItemBoxes[2] 		= new Rect(startX, 						size * 2, 	size, 		size);
		ItemBoxes[3] 		= new Rect(Screen.width/2 + startX, 	size * 2, 	size, 		size);
		ItemBoxes[4] 		= new Rect(startX, 						size * 3, 	size, 		size);
		ItemBoxes[5] 		= new Rect(Screen.width/2 + startX, 	size * 3, 	size, 		size);

		// Preferences must load before any screen draws, because the title and settings screens
		// read the fields set here.
		LoadPref();
		ShowGUI = TitleScreen;
	}
	
	void LoadPref() {
		// GetInt returns 0 for missing keys, so on first run disruption is 0 and both toggles are
		// off.
		DisruptionMode 	= PlayerPrefs.GetInt("DisruptionMode");
		InvertTime	 	= PlayerPrefs.GetInt("InvertTime") == 1;
		PickupRecovery	 	= PlayerPrefs.GetInt("PickupRecovery") == 1;
		Duration = PlayerPrefs.GetInt("Duration");
		if(Duration == 0) {
			Duration = 120;
		}
		
		// Settings writes this string as integers each followed by a dash, e.g. "2-5-". Split
		// therefore yields a trailing empty entry, which the check below skips.
		string[] timers = PlayerPrefs.GetString("Timers").Split('-');
		foreach(var t in timers) {
			if(t != string.Empty) {
				int val = 0;
				// When parsing fails val becomes 0, so a malformed entry adds the TimerType whose
				// value is 0 rather than being skipped.
				int.TryParse(t, out val);
				SelectedTimers.Add((TimerType)val);
			}
		}
	}
	
	void OnGUI() {
		#region CTRL
		// Set on every GUI event, so every screen draws with this skin unless a style is passed
		// explicitly.
		GUI.skin = Skin;
		if(ShowGUI != null)
			ShowGUI();
		#endregion
	}
	
	void TitleScreen()
	{
		inGame = false;

		// h is the larger screen side, giving a square logo box that covers the whole screen in
		// either orientation.
		int h = Screen.height;
		
		if (Screen.width > Screen.height) {
			h = Screen.width;	
		}
		
		
		// Repeat wrap lets the texture coordinates below tile. A coordinate rect of width/32 by
		// height/32 repeats the texture once per 32 pixels.
		Background.wrapMode = TextureWrapMode.Repeat;
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), Background, new Rect(0, 0, Screen.width/32, Screen.height/32));
		GUI.Box(new Rect(0, 0, h, h), string.Empty, Skin.customStyles[(int)SGUI.Style.QuakeLogo]);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, Skin.customStyles[(int)SGUI.Style.MenuBackground]);
		
		GUI.DrawTexture(new Rect(Screen.width/2 - 256, 50, 512, 128), Title);
		
		if( GUI.Button( BTNStartTiming, "Start Timing", SGUI.GetStyle(Skin.button, 35)) ) {

			// With nothing chosen, the session falls back to three default timers. They are added
			// to SelectedTimers itself, so they stay listed in Settings afterwards but are saved
			// only if Back is pressed there.
			if(SelectedTimers.Count == 0) {
				SelectedTimers.Add(TimerType.YA);
				SelectedTimers.Add(TimerType.RA);
				SelectedTimers.Add(TimerType.MH);
			}
			
			// Each press builds a fresh session that replaces the static one. The options are
			// copied in, so later settings changes do not affect a running session.
			Session = new GameSession((GameSession.DisruptionInterval)DisruptionMode, SelectedTimers.ToArray());
			Session.InvertTime = InvertTime;
			Session.PickupRecovery = PickupRecovery;
			Session.Duration = (GameSession.SessionDuration)Duration;
			ShowGUI = GameMode;
			inGame = true;
		}

		if( GUI.Button( BTNHelp, "Help", SGUI.GetStyle(Skin.button, 35)) ) {
			ShowGUI = UI_Help;
		}
		
		if( GUI.Button( BTNSettings, "Settings", SGUI.GetStyle(Skin.button, 35)) ) {
			ShowGUI = Settings;
		}
		
		if( GUI.Button( BTNAbout, "About", SGUI.GetStyle(Skin.button, 35)) ) {
			ShowGUI = About;
		}
		
		GUI.Label(new Rect(Screen.width - 60, Screen.height - 30, 50, 30), CONST_VER);
	}

	
	void Settings() {
		int h = Screen.height;
		
		if (Screen.width > Screen.height) {
			h = Screen.width;	
		}
		
		
		Background.wrapMode = TextureWrapMode.Repeat;
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), Background, new Rect(0, 0, Screen.width/32, Screen.height/32));
		GUI.Box(new Rect(0, 0, h, h), string.Empty, Skin.customStyles[(int)SGUI.Style.QuakeLogo]);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, Skin.customStyles[(int)SGUI.Style.MenuBackground]);
		GUI.Box(PanelHeader, "Settings", StyleHeader);
		
		// Only this button saves the timer list. Each integer is followed by a dash, which
		// LoadPref relies on when splitting.
		if(GUI.Button(BTN_Back, "Back", Skin.customStyles[(int)SGUI.Style.HeaderButton])) {
			
			string timerString = string.Empty;
			
			foreach(var v in SelectedTimers) {
				timerString += (int)v + "-";
			}
			
			PlayerPrefs.SetString("Timers", timerString);
			PlayerPrefs.Save();
			ShowGUI = TitleScreen;
		}
		
		// Each toggle uses the ToggleButtonOn style when on and the default button when off. A
		// press flips the field and saves at once.
		if(InvertTime) {
			if (GUI.Button(new Rect(Screen.width/8, 120, 300, 100), "Invert Time", Skin.customStyles[(int)SGUI.Style.ToggleButtonOn])) {
				InvertTime = false;
				PlayerPrefs.SetInt("InvertTime", 0);
				PlayerPrefs.Save();
			}
		} else {
			if (GUI.Button(new Rect(Screen.width/8, 120, 300, 100), "Invert Time")) {
				InvertTime = true;
				PlayerPrefs.SetInt("InvertTime", 1);
				PlayerPrefs.Save();
			}
		}
		
		// Each press advances the mode 0 to 1 to 2 to 3 and back to 0, saving each step. Only mode
		// 0 uses the plain button style.
		switch(DisruptionMode) {
			case 0: {
				if (GUI.Button(new Rect(Screen.width/8, 220, 300, 100), "No Disruption")) {
					DisruptionMode = 1;
					PlayerPrefs.SetInt("DisruptionMode", 1);
					PlayerPrefs.Save();
				}	
				break;
			}
			case 1: {
				if (GUI.Button(new Rect(Screen.width/8, 220, 300, 100), "Occasional Disruption", Skin.customStyles[(int)SGUI.Style.ToggleButtonOn])) {
					DisruptionMode = 2;
					PlayerPrefs.SetInt("DisruptionMode", 2);
					PlayerPrefs.Save();
				}	
				break;
			}
			case 2: {				
				if (GUI.Button(new Rect(Screen.width/8, 220, 300, 100), "Moderate Disruption", Skin.customStyles[(int)SGUI.Style.ToggleButtonOn])) {
					DisruptionMode = 3;
					PlayerPrefs.SetInt("DisruptionMode", 3);
					PlayerPrefs.Save();
				}	
				break;
			}
			case 3: {
				if (GUI.Button(new Rect(Screen.width/8, 220, 300, 100), "Frequent Disruption", Skin.customStyles[(int)SGUI.Style.ToggleButtonOn])) {
					DisruptionMode = 0;
					PlayerPrefs.SetInt("DisruptionMode", 0);
					PlayerPrefs.Save();
				}	
				break;
			}
		}
		
		// Durations cycle 120, 180, 300, 480, 600 and back, labelled as minutes (120 shows "2
		// Min"). A stored value outside these five matches no case and draws no button.
		switch(Duration) {
		case 120: {
			if (GUI.Button(new Rect(Screen.width/8, 320, 300, 100), "2 Min")) {
				Duration = 180;
				PlayerPrefs.SetInt("Duration", 180);
				PlayerPrefs.Save();
			}	
			break;
		}
		case 180: {
			if (GUI.Button(new Rect(Screen.width/8, 320, 300, 100), "3 Min")) {
				Duration = 300;
				PlayerPrefs.SetInt("Duration", 300);
				PlayerPrefs.Save();
			}	
			break;
		}
		case 300: {
			if (GUI.Button(new Rect(Screen.width/8, 320, 300, 100), "5 Min")) {
				Duration = 480;
				PlayerPrefs.SetInt("Duration", 480);
				PlayerPrefs.Save();
			}	
			break;
		}
		case 480: {
			if (GUI.Button(new Rect(Screen.width/8, 320, 300, 100), "8 Min")) {
				Duration = 600;
				PlayerPrefs.SetInt("Duration", 600);
				PlayerPrefs.Save();
			}	
			break;
		}
		case 600: {
			if (GUI.Button(new Rect(Screen.width/8, 320, 300, 100), "10 Min")) {
				Duration = 120;
				PlayerPrefs.SetInt("Duration", 120);
				PlayerPrefs.Save();
			}	
			break;
		}
		}
		
		if(PickupRecovery) {
			if (GUI.Button(new Rect(Screen.width/8, 420, 300, 100), "Pickup Recovery", Skin.customStyles[(int)SGUI.Style.ToggleButtonOn])) {
				PickupRecovery = false;
				PlayerPrefs.SetInt("PickupRecovery", 0);
				PlayerPrefs.Save();
			}
		} else {
			if (GUI.Button(new Rect(Screen.width/8, 420, 300, 100), "Pickup Recovery")) {
				PickupRecovery = true;
				PlayerPrefs.SetInt("PickupRecovery", 1);
				PlayerPrefs.Save();
			}
		}
		
		// Clears only the in-memory list; the saved string changes only when Back is pressed.
		if (GUI.Button(new Rect(Screen.width/8, 520, 300, 100), "Clear List")) {
			SelectedTimers.Clear();
		}
		
		// Both use integer division of the width. startX is both the column step and the icon
		// size; sizeY is the slot size in the selection strip. Example, width 1080: icons are 180
		// wide at x 180, 360, 540 and 720, rows sit at y 620 and 800, and the strip starts at y
		// 980 with six 135-wide slots from x 135.
		float startX = Screen.width/6;
		float sizeY = Screen.width/8;
		#region ItemButtons
		if (GUI.Button(new Rect(startX, 620, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.GA]))
		{
			// Keeps at most six entries. When six are already present, the oldest entries at the
			// front are removed down to five before the new one is appended. Every icon below
			// follows the same rule.
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.GA);
		}
		
		if (GUI.Button(new Rect(startX * 2, 620, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.YA]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.YA);
		}
		
		if (GUI.Button(new Rect(startX * 3, 620, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.RA]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.RA);
		}
		
		if (GUI.Button(new Rect(startX * 4, 620, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.PU]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.PU);
		}
		
		
		
		if (GUI.Button(new Rect(startX, 620 + startX, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.MH]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.MH);
		}
		
		if (GUI.Button(new Rect(startX * 2, 620 + startX, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.HP]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.HP);
		}
		
		if (GUI.Button(new Rect(startX * 3, 620 + startX, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.HB]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.HB);
		}
		
		if (GUI.Button(new Rect(startX * 4, 620 + startX, startX, startX), string.Empty, Icons.customStyles[(int)TimerType.MK]))
		{
			if(SelectedTimers.Count > 5) {
				SelectedTimers.RemoveRange(0, SelectedTimers.Count - 5);
			}
			SelectedTimers.Add(TimerType.MK);
		}
		#endregion
		
		// Strip showing the picks in order, one icon per slot; slots past the list's length stay
		// empty.
		GUI.Box(new Rect(sizeY, 620 + startX * 2, sizeY * 6, sizeY), string.Empty);
		
		for(int i = 0; i < 6; i++) {
			if(i < SelectedTimers.Count) {
				GUI.Label(new Rect(sizeY + (i * sizeY), 620 + startX * 2, sizeY, sizeY), string.Empty, Icons.customStyles[(int)SelectedTimers[i]]);
			}
		}
	}
	
	void GameMode()
	{
		// Reset on each GUI pass and set again only while a timer button is held.
		Mousedown = false;
		Background.wrapMode = TextureWrapMode.Repeat;
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), Background, new Rect(0, 0, Screen.width/32, Screen.height/32));
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, Skin.customStyles[(int)SGUI.Style.MenuBackground]);
		if(GUI.Button(new Rect(30, 30, 150, 80), "Quit", Skin.customStyles[(int)SGUI.Style.QuitButton])) {
			ShowGUI = TitleScreen;
		}
		
		// TimeMultiplier is in hundredths, so 100 shows "1X" and 150 shows "1.5X".
		GUI.Label(new Rect(190, 30, 100, 80), Session.TimeMultiplier/100f + "X");
		
		// Once game time passes the chosen duration, only the score is drawn; timers are no longer
		// shown or spawned.
		if(Session.GameTime > (int)Session.Duration) {
			GUI.Label(new Rect(0, 200, Screen.width, 200), "Score :", SGUI.GetStyle(Skin.label, 60, TextAnchor.MiddleCenter));
			GUI.Label(new Rect(0, 400, Screen.width, 200), Session.Score.ToString(), SGUI.GetStyle(Skin.label, 60, TextAnchor.MiddleCenter));
		} else {
			if(Session.DisruptionMode != GameSession.DisruptionInterval.None) {
				// Disrupt(false) runs on every pass while a disruption mode is set. A nonzero
				// DisruptionID is a 1-based slot number whose box becomes an Unlock button, and
				// pressing it calls Disrupt(true).
				Session.Disrupt(false);
				
				if(Session.DisruptionID != 0) {
					if(GUI.Button(ItemBoxes[Session.DisruptionID - 1], "Unlock")) {
						Session.Disrupt(true);
					}
				}
			}
			
			// GUI.Button is evaluated before the limit, so the button is drawn even at the limit.
			// Steps of 50 keep the multiplier between 50 (0.5X) and 800 (8X).
			if(GUI.Button(new Rect(Screen.width - 150, Screen.height/4 - 125 , 100, 100), "+") && Session.TimeMultiplier < 800) {
				Session.TimeMultiplier += 50;
			}
			
			if(GUI.Button(new Rect(50, Screen.height/4 - 125 , 100, 100), "-") && Session.TimeMultiplier > 50) {
				Session.TimeMultiplier -= 50;
			}
			
			GUI.Label(new Rect(Screen.width/2 - 200, Screen.height/4 - 150, 400, 150), Session.FormattedGameTime, SGUI.GetStyle(Skin.label, 120, TextAnchor.MiddleCenter));
			
			var scoreStyle = 30;
			// Larger score font on screens taller than 1600 pixels.
			if(Screen.height > 1600) {
				scoreStyle = 40;
			}
			
			GUI.Label(new Rect(Screen.width/2, 0, Screen.width/2 - 10, 50), Session.GetScore, SGUI.GetStyle(Skin.label, scoreStyle, TextAnchor.MiddleRight));
			
			// While a disruption is active, only its Unlock button is drawn and the timer slots
			// are hidden, so they cannot be pressed.
			if(Session.DisruptionMode != GameSession.DisruptionInterval.None && Session.DisruptionID != 0) {
				if(GUI.Button(ItemBoxes[Session.DisruptionID - 1], "Unlock")) {
					Session.Disrupt(true);
				}
			} else {
				for ( int i = 0; i < Session.ListTimers.Count; i++ )
				{
					if(Session.ListTimers[i].Spawned) {
						// Cleared on each pass and set again by Hold() only while RepeatButton
						// reports the press. RepeatButton reports it on every pass the pointer
						// stays down.
						Session.ListTimers[i].CurrentFrameHold = false;
						// The icon is drawn at alpha GetOpacity and the time/checkmark box at one
						// minus that, so the two cross-fade. The colour is reset to white
						// afterwards so later controls draw opaque.
						GUI.color = new Color(1, 1, 1, Session.ListTimers[i].GetOpacity);
						if (GUI.RepeatButton( ItemBoxes[i], string.Empty, Icons.customStyles[(int)Session.ListTimers[i].Type] ))
						{
							Mousedown = true;
							ButtonIndex = i;
							Session.ListTimers[ButtonIndex].Hold();
						}
						GUI.color = new Color(1, 1, 1, 1 - Session.ListTimers[i].GetOpacity);
						GUI.Box( ItemBoxes[i], Session.ListTimers[i].TimeStamp, SGUI.GetStyle(Icons.customStyles[Session.ListTimers[i].CheckmarkIndex], 80));
						GUI.color = Color.white;
					}
				}
			}
			// Called on every pass while the session runs, including during a disruption.
			Session.SpawnNext();
		}
	}
	
	void About()
	{
		int h = Screen.height;
		
		if (Screen.width > Screen.height) {
			h = Screen.width;	
		}
		
		
		Background.wrapMode = TextureWrapMode.Repeat;
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), Background, new Rect(0, 0, Screen.width/32, Screen.height/32));
		GUI.Box(new Rect(0, 0, h, h), string.Empty, Skin.customStyles[(int)SGUI.Style.QuakeLogo]);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, Skin.customStyles[(int)SGUI.Style.MenuBackground]);
		GUI.Box(PanelHeader, "About", StyleHeader);
		
		if(GUI.Button(BTN_Back, "Back", Skin.customStyles[(int)SGUI.Style.HeaderButton])) {
			ShowGUI = TitleScreen;
		}
		
		if (GUI.Button(new Rect(Screen.width/2 - 200, 100, 400, 100), "Go to www.quakelive.com")) {
			Application.OpenURL("www.quakelive.com");
		}
		
		Rect boxRect = new Rect();
		
		// On screens narrower than 700 pixels, the text box shrinks or grows with the screen
		// height, leaving 400 pixels for the header and the buttons above and below it. Otherwise
		// its height is a fixed 600.
		if(Screen.width < 700) {
			boxRect = new Rect(20, 220, Screen.width - 40,  Screen.height - 400);
		} else {
			boxRect = new Rect(20, 220, Screen.width - 40, 600);
		}
		
		GUI.Box(boxRect, "This application has been made to help players who whish to become better at timing items within Quake Live while being unable to run the game.\n\nIf you do not know about QL (The only FPS that can truly define the skills of a player) and wish to know more, feel free to click the link above and play the game for FREE.\n\nBe warned, this game is not for the faint of heart and advancement will only be shown through your dedication.\n\n\n\nI also welcome donations if the application was helpful for you. Simply click the link below :", SGUI.GetStyle(Skin.box, 25, TextAnchor.UpperLeft));
		
		// Placed 20 pixels below the text box, so it follows whichever height was chosen above.
		if (GUI.Button(new Rect(Screen.width/2 - 200, boxRect.y + boxRect.height + 20, 400, 100), "Donate")) {
			Application.OpenURL("https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business=DONATION_ID_PLACEHOLDER&lc=CA&item_name=Timing%20Utlity&currency_code=USD&bn=PP%2dDonationsBF%3abtn_donateCC_LG%2egif%3aNonHosted");
		}
	}
	
	void UI_Help()
	{
		int h = Screen.height;
		
		if (Screen.width > Screen.height) {
			h = Screen.width;	
		}
		
		
		Background.wrapMode = TextureWrapMode.Repeat;
		GUI.DrawTextureWithTexCoords(new Rect(0, 0, Screen.width, Screen.height), Background, new Rect(0, 0, Screen.width/32, Screen.height/32));
		GUI.Box(new Rect(0, 0, h, h), string.Empty, Skin.customStyles[(int)SGUI.Style.QuakeLogo]);
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, Skin.customStyles[(int)SGUI.Style.MenuBackground]);
		GUI.Box(PanelHeader, "Help", StyleHeader);
		
		if(GUI.Button(BTN_Back, "Back", Skin.customStyles[(int)SGUI.Style.HeaderButton])) {
			ShowGUI = TitleScreen;
		}
		
		Rect boxRect = new Rect();
		
		// Same sizing rule as the About screen: the height follows the screen below 700 pixels
		// wide, otherwise it is fixed at 600.
		if(Screen.width < 700) {
			boxRect = new Rect(20, 220, Screen.width - 40,  Screen.height - 400);
		} else {
			boxRect = new Rect(20, 220, Screen.width - 40, 600);
		}
		
		GUI.Box(boxRect, "Cooldowns :\n\nArmors : \t\t\t\t25\t\tseconds" +
		        "\nHealth : \t\t\t\t\t35\t\tseconds" +
		        "\nPower Up : \t\t120\tseconds" +
		        "\nMisc. : \t\t\t\t\t\t90\t\tseconds" +
		        "\n\nNote :\nItems only reset on green and yellow checkmarks. " +
		        "\n\nInstructions : \n- Press on the item as soon as it spawn" +
		        "\n- Calcule the next time the item will become available by additionning the current time with the appropriate item's cooldown." +
		        "\n- Press the item button again once you believe it has become available again." , SGUI.GetStyle(Skin.box, 30, TextAnchor.UpperLeft));
	}
	
	// The Update loop for the game time.
	void Update ()
	{
		// Time.deltaTime is in seconds, so at multiplier 100 the counter grows by the real elapsed
		// seconds, and at 200 it grows twice as fast. Quit only switches screens, so the counter
		// keeps advancing until a new session replaces this one.
		if(Session != null) {
			Session.Miliseconds += Time.deltaTime * Session.TimeMultiplier/100;
		}
	}
	// The Update Loop that will update the Frames of each item.
	void LateUpdate()
	{
		// LateUpdate runs after every Update in the frame, so the timers update against the clock
		// already advanced this frame.
		if(Session != null) {
			foreach(QTimer timer in Session.ListTimers) {
				timer.Update();
			}
		}
	}
}
