/*
 * Runs a menu shop where the player spends coins kept in PlayerPrefs on three stat levels for the
 * selected car and on four texture skins per car. Each frame Update re-reads the coin balance, the
 * selected index from changeCarScript.carIndexC and that car's three saved levels, putting the
 * levels into static fields. OnGUI runs only while menu is true: it draws level pips from those
 * fields and handles purchases. Every purchase goes through a yes/no dialog that a bool flag keeps
 * open between OnGUI calls. A purchase writes the new level or balance straight back to
 * PlayerPrefs, and the next Update picks it up.
 */
using UnityEngine;



/// <summary>
/// All GUIStyle, Material and Texture fields are public and are never assigned in this class, so
/// they must be set from outside, normally in the inspector. If the material for the shown car is
/// left empty, buying a skin throws when its texture is assigned.
/// </summary>
public class upgrede : MonoBehaviour {

	/// <summary>
	/// Saved stat levels of the current car, reloaded every frame by Update from the keys
	/// PowerMax_&lt;index&gt;, NitroMax_&lt;index&gt; and HPMax_&lt;index&gt;. Being public and
	/// static, other scripts can read them. OnGUI uses them to draw the pips, as the cap test on
	/// the buttons, and as the base for the next level.
	/// </summary>
	public static float PowerMaxL;
	public static float NitroMaxL;
	public static float HPMaxL;
	/// <summary>
	/// Copy of changeCarScript.carIndexC taken at the start of every Update. It picks the
	/// PlayerPrefs key suffix and which skin block OnGUI draws.
	/// </summary>
	private int carIndex;
	/// <summary>
	/// Key strings are rebuilt on every load and again just before every save, so a save always
	/// targets the car selected at that moment.
	/// </summary>
	private string indexHP = string.Empty;
	private string indexPower = string.Empty;
	private string indexNitro= string.Empty;
	/// <summary>
	/// Hold a freshly bought level, one above the loaded level, only between computing it and
	/// handing it to PlayerPrefs.SetFloat; nothing else in this class reads them.
	/// </summary>
	private float HPMax;
	private float PowerMax;
	private float NitroMax;

	/// <summary>
	/// Local copy of the balance, overwritten from PlayerPrefs each Update. OnGUI subtracts a price
	/// and writes the result back at once, so the copy and the stored value agree until the next
	/// reload.
	/// </summary>
	private int playerMoney;
	/// <summary>
	/// Gates everything OnGUI draws; while false no button appears and nothing can be bought,
	/// though Update keeps loading values.
	/// </summary>
	public bool menu; 
	public bool game; 
	/// <summary>
	/// Open the confirmation dialog for skin slots 1 to 4. They are shared by all cars and survive
	/// a change of carIndex, so an open dialog is then handled by the new car's block and applies
	/// that car's texture.
	/// </summary>
	private bool skin1;
	private bool skin2;
	private bool skin3;
	private bool skin4;

	/// <summary>
	/// Open the upgrade dialogs. They stay true across OnGUI calls until Yes succeeds or No is
	/// pressed, which is what keeps a dialog on screen after the click that opened it.
	/// </summary>
	private bool buyNitro;
	private bool buyHP;
	private bool buyPower;

	/// <summary>
	/// Every GUI element here is drawn with empty content, so its whole look comes from the style
	/// passed to it.
	/// </summary>
	public GUIStyle moneyStyle;
	
	public GUIStyle probButton;

	public GUIStyle colorPanel;
	
	public GUIStyle HP;
	public GUIStyle nitro;
	public GUIStyle  power;

	public GUIStyle infoBox;

	public GUIStyle boxBuy;
	public GUIStyle buttonYes;
	public GUIStyle buttonNo;
	/// <summary>
	/// One material per car index, 0 to 5; buying a skin replaces its mainTexture, so every
	/// renderer using that material shows the new skin.
	/// </summary>
	public Material carColor_0;
	public Material carColor_1;
	public Material carColor_2;
	public Material carColor_3;
	public Material carColor_4;
	public Material carColor_5;
	/// <summary>
	/// Skin sets by car index: 0 uses mustang_1..4, 1 porshe, 2 chevrolet, 3 bmw, 4 Mustang_1..4
	/// and 5 lexus. Mustang_ and mustang_ are different fields because C# names are case sensitive.
	/// </summary>
	public Texture Mustang_1;
	public Texture Mustang_2;
	public Texture Mustang_3;
	public Texture Mustang_4;

	public Texture bmw_1;
	public Texture bmw_2;
	public Texture bmw_3;
	public Texture bmw_4;

	public Texture lexus_1;
	public Texture lexus_2;
	public Texture lexus_3;
	public Texture lexus_4;

	public Texture mustang_1;
	public Texture mustang_2;
	public Texture mustang_3;
	public Texture mustang_4;

	public Texture porshe_1;
	public Texture porshe_2;
	public Texture porshe_3;
	public Texture porshe_4;

	public Texture chevrolet_1;
	public Texture chevrolet_2;
	public Texture chevrolet_3;
	public Texture chevrolet_4;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// GetInt gives 0 for a missing key, so a fresh install starts with no coins. Reading it
		// every frame makes a value written by OnGUI show up on the next frame.
		playerMoney = PlayerPrefs.GetInt("playerMoney");
		// No range check is made. An index outside 0 to 5 matches none of the branches below, so
		// the static levels keep the values of the last car that was loaded.
		carIndex = changeCarScript.carIndexC;

		// Builds the three keys from the index, for example carIndex 2 gives "HPMax_2",
		// "PowerMax_2" and "NitroMax_2". GetFloat gives 0 for a missing key, so a car that has
		// never been upgraded shows no pips.
		if(carIndex == 0){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
		// The remaining branches repeat the same load and differ only in the index they match;
		// together they cover 0 to 5.
		if(carIndex == 1){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
		if(carIndex == 2){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
		if(carIndex == 3){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
		if(carIndex == 4){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
		if(carIndex == 5){
			indexHP = "HPMax_"+carIndex;
			indexPower = "PowerMax_"+carIndex;
			indexNitro = "NitroMax_"+carIndex;
			HPMaxL =PlayerPrefs.GetFloat(indexHP);
			PowerMaxL =PlayerPrefs.GetFloat(indexPower);
			NitroMaxL =PlayerPrefs.GetFloat(indexNitro);
		}
	}

	/// <summary>
	/// Unity can call OnGUI several times per frame, once for layout and once for each event.
	/// GUI.Button returns true only on the call that handles the click, so each click changes state
	/// once. Flags carry dialog state from one call to the next.
	/// </summary>
	void OnGUI(){
		if(menu){
			// Starts at the right screen edge with a negative width (integer division by -4), so
			// the box reaches leftward. On a 1280x720 screen x is 1280 and the width is -320,
			// covering 960 to 1280 and the top 60 pixels.
			GUI.Box(new Rect(Screen.width/1f,0,Screen.width/-4, Screen.height/12),string.Empty,moneyStyle);
			// On 720 pixels of height the panel starts near y 598 and is about 122 tall, so it
			// runs to the bottom edge. It spans 1/1.2 of the width, about 1067 of 1280.
			GUI.Label(new Rect(0,Screen.height/1.204f,Screen.width/1.2f,Screen.height/5.9f),string.Empty,colorPanel);
			
			// GUI.Button is called before the money and level tests, so the button is drawn on
			// every call whatever the balance. Those tests decide only whether a click opens the
			// dialog. Level 5 is the cap: once HPMaxL is 5 the click does nothing. Levels are
			// whole numbers stored as floats, so the comparison is exact.
			if(GUI.Button(new Rect(0,Screen.height/1.96f,Screen.width/2.5f,Screen.height/13),string.Empty, HP) && playerMoney>500 && HPMaxL!=5){	
				buyHP = true;
			}
			// The three upgrade buttons form a column at height/1.96, /1.7 and /1.5. On 720 pixels
			// that is about 367, 424 and 480, and each button is two fifths of the screen wide.
			if(GUI.Button(new Rect(0,Screen.height/1.7f,Screen.width/2.5f,Screen.height/13),string.Empty, nitro) && playerMoney>500 && PowerMaxL!=5){	
				buyPower = true;
			}
			if(GUI.Button(new Rect(0,Screen.height/1.5f,Screen.width/2.5f,Screen.height/13),string.Empty, power) && playerMoney>500 && NitroMaxL!=5){	
				buyNitro = true;
			}
			// Each level adds one pip, drawn at x = width/103, /25, /14.3, /9.9 and /7.54, each
			// width/25 wide. On a 1000 pixel screen that is about 10, 40, 70, 101 and 133, each 40
			// wide. An HPMaxL of 3 draws the first three pips and a level of 0 draws none.
			if(HPMaxL >= 1)
				GUI.Box(new Rect(Screen.width/103,Screen.height/1.91f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(HPMaxL >= 2)
				GUI.Box(new Rect(Screen.width/25,Screen.height/1.91f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(HPMaxL >= 3)
				GUI.Box(new Rect(Screen.width/14.3f,Screen.height/1.91f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(HPMaxL >= 4)
				GUI.Box(new Rect(Screen.width/9.9f,Screen.height/1.91f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(HPMaxL >= 5)
				GUI.Box(new Rect(Screen.width/7.54f,Screen.height/1.91f,Screen.width/25,Screen.height/15),string.Empty,infoBox);

			// Same five positions in a row at height/1.66, about 434 on 720 pixels, driven by
			// PowerMaxL.
			if(PowerMaxL >= 1)
				GUI.Box(new Rect(Screen.width/103,Screen.height/1.66f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(PowerMaxL >= 2)
				GUI.Box(new Rect(Screen.width/25,Screen.height/1.66f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(PowerMaxL >= 3)
				GUI.Box(new Rect(Screen.width/14.3f,Screen.height/1.66f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(PowerMaxL >= 4)
				GUI.Box(new Rect(Screen.width/9.9f,Screen.height/1.66f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(PowerMaxL >= 5)
				GUI.Box(new Rect(Screen.width/7.54f,Screen.height/1.66f,Screen.width/25 ,Screen.height/15),string.Empty,infoBox);

			// Same five positions in a row at height/1.47, about 490 on 720 pixels, driven by
			// NitroMaxL.
			if(NitroMaxL >= 1)
				GUI.Box(new Rect(Screen.width/103,Screen.height/1.47f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(NitroMaxL >= 2)
				GUI.Box(new Rect(Screen.width/25,Screen.height/1.47f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(NitroMaxL >= 3)
				GUI.Box(new Rect(Screen.width/14.3f,Screen.height/1.47f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(NitroMaxL >= 4)
				GUI.Box(new Rect(Screen.width/9.9f,Screen.height/1.47f,Screen.width/25,Screen.height/15),string.Empty,infoBox);
			if(NitroMaxL >= 5)
				GUI.Box(new Rect(Screen.width/7.54f,Screen.height/1.47f,Screen.width/25 ,Screen.height/15),string.Empty,infoBox);


			// Every dialog, upgrade or skin, uses this rectangle. Its width comes from the screen
			// height: on 1280x720 the box sits near 483,240 and is 288x120. Yes sits near 502,313
			// and No near 656,313, each 128x40.
			if(buyHP){
				GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
				
				// Yes works only with at least 500 coins; with less, a click does nothing and the
				// dialog stays open until No. Example: HPMaxL 2 and balance 800 save HPMax_<index>
				// as 3 and the balance as 300. HPMaxL itself is not changed here; the next Update
				// reloads it, so the third pip appears one frame later.
				if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 500){
					HPMax = HPMaxL+1f;
					// The key is rebuilt from the current carIndex, so the level is written for
					// the car on screen at click time.
					indexHP = "HPMax_"+carIndex;
					PlayerPrefs.SetFloat(indexHP,HPMax);
					
					playerMoney = playerMoney - 500;
					PlayerPrefs.SetInt("playerMoney", playerMoney);
					
					// The flag is cleared only after both writes, so a successful purchase closes
					// the dialog.
					buyHP = false;
				}
				// No closes the dialog without touching the balance or the level.
				if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
					buyHP = false;
				}
			}
			// The Power dialog follows the same layout and flow as the HP one, but writes
			// PowerMax_<index> from PowerMaxL.
			if(buyPower){
				
				GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
				
				if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 500){
					
					PowerMax = PowerMaxL+1f;
					indexPower = "PowerMax_"+carIndex;
					PlayerPrefs.SetFloat(indexPower,PowerMax);
	
				
					// Same 500 coin price as the HP upgrade. The new balance is saved at once, so
					// the next Update reads the reduced value back.
					playerMoney = playerMoney - 500;
					PlayerPrefs.SetInt("playerMoney", playerMoney);
					
					
					buyPower = false;
				}
				if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
					buyPower = false;
				}
			}
			// The Nitro dialog follows the same flow again and writes NitroMax_<index> from
			// NitroMaxL.
			if(buyNitro){
				
				GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
				
				if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes)&& playerMoney >= 500){
					
					
					NitroMax = NitroMaxL+1f;
					indexNitro = "NitroMax_"+carIndex;
					PlayerPrefs.SetFloat(indexNitro,NitroMax);
					
					
					playerMoney = playerMoney - 500;
					PlayerPrefs.SetInt("playerMoney", playerMoney);
					
					buyNitro = false;
				}
				if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
					buyNitro = false;
				}
			}
			// For index 1 the four slot buttons apply porshe_1 to porshe_4 to carColor_1. The
			// slots sit along the bottom at width/3.45, /2.5, /1.95 and /1.59 and at height/1.1.
			// On 1280x720 that is x about 371, 512, 656 and 805, y about 655, each about 107x60.
			if(carIndex == 1){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					// A skin costs 100 coins and uses the same confirmation dialog rectangle as
					// the upgrades.
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						// Only the balance goes to PlayerPrefs; the chosen texture is not stored
						// here and lives only on the material.
						carColor_1.mainTexture = porshe_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						// Cleared after paying, so the dialog closes; No below closes it without
						// paying.
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}

				
				// Slot 2 follows the same open, confirm and cancel steps as slot 1, with the next
				// texture of the set.
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_1.mainTexture = porshe_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_1.mainTexture = porshe_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_1.mainTexture = porshe_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}

			}
			// For index 2 the same four-slot layout applies chevrolet_1 to chevrolet_4 to
			// carColor_2.
			if(carIndex == 2){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_2.mainTexture = chevrolet_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_2.mainTexture = chevrolet_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_2.mainTexture = chevrolet_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_2.mainTexture = chevrolet_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}
				
			}
			// For index 3 the same four-slot layout applies bmw_1 to bmw_4 to carColor_3.
			if(carIndex == 3){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_3.mainTexture = bmw_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_3.mainTexture = bmw_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_3.mainTexture = bmw_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_3.mainTexture = bmw_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}
			}
			// For index 4 the same four-slot layout applies Mustang_1 to Mustang_4 (capital M) to
			// carColor_4.
			if(carIndex == 4){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_4.mainTexture = Mustang_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_4.mainTexture = Mustang_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_4.mainTexture = Mustang_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_4.mainTexture = Mustang_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}
			}
			// For index 5 the same four-slot layout applies lexus_1 to lexus_4 to carColor_5.
			if(carIndex == 5){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_5.mainTexture = lexus_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton)&& playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_5.mainTexture = lexus_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_5.mainTexture = lexus_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_5.mainTexture = lexus_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}
			}
			// For index 0 the same four-slot layout applies mustang_1 to mustang_4 (lowercase) to
			// carColor_0. Only one of these six blocks matches on any call, because each tests a
			// different value of carIndex.
			if(carIndex == 0){
				if(GUI.Button(new Rect(Screen.width/3.45f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney >= 100){
					skin1 = true;
				}
				if(skin1){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_0.mainTexture = mustang_1;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin1 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin1 = false;
					}
				}
				
				
				if(GUI.Button(new Rect(Screen.width/2.5f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton)&& playerMoney >= 100){
					skin2 = true;
				}
				if(skin2){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_0.mainTexture = mustang_2;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin2 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin2 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/(1.95f),Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin3 = true;
				}
				if(skin3){
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_0.mainTexture = mustang_3;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin3 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin3 = false;
					}
				}
				
				if(GUI.Button(new Rect(Screen.width/1.59f,Screen.height/1.1f,Screen.width/12,Screen.height/12),string.Empty,probButton) && playerMoney > 100){
					skin4 = true;
				}
				if(skin4){
					
					GUI.Box(new Rect(Screen.width/(2.65f),Screen.height/3f,Screen.height/2.5f,Screen.height/6),string.Empty,boxBuy);
					if(GUI.Button(new Rect(Screen.width/2.55f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonYes) && playerMoney >= 100){
						carColor_0.mainTexture = mustang_4;
						playerMoney = playerMoney - 100;
						PlayerPrefs.SetInt("playerMoney", playerMoney);
						skin4 = false;
					}
					if(GUI.Button(new Rect(Screen.width/1.95f,Screen.height/2.3f,Screen.width/10,Screen.height/18),string.Empty,buttonNo)){
						skin4 = false;
					}
				}
			}
			
		}
	}


}
