/*
 * Runs a car selection screen. Start works out which cars are unlocked from the saved money and
 * shows the car at carIndex. Every frame, arrow keys or on-screen buttons cycle carIndex with
 * wraparound, and ChangeCar shows only the selected car with its lock text and price. Next saves
 * the choice and loads the track screen only for an unlocked car, while Prev returns to the main
 * menu. The static carIndexC holds a copy of the current index for other classes to read.
 */
using UnityEngine;

public class changeCarScript : MonoBehaviour
{
    /// <summary>
    /// Shared across instances; Update copies carIndex here every frame.
    /// </summary>
    public static int carIndexC = 0;
    public bool isLocked = true;
    public GameObject[] cars;
    public GUITexture buttonLeft;
    public GUITexture buttonRight;
    public GUITexture buttonPrev;
    public GUITexture buttonNext;
    public GUITexture footerUp;
    public GUITexture footerBottom;
    public Vector2 touchCoord;
    public int carIndex;
    public bool isTouched;
    public GameObject lockedText;
    public string lockedCars;
    public int playerMoney;
    public GameObject playerMoneyText;
    public GameObject neededMoneyText;
    public GUIStyle moneyText;
    public GUIStyle NextCar;
    public GUIStyle previousCar;
    public GUIStyle NextScen;
    public GUIStyle PreviousScen;

    private void Start()
    {
        if (!IsInvoking("OnGUI"))
        {
            EasyFader.FadeOut(Color.black, 0.5f);
            Invoke("OnGUI", 1f);
        }
        // On the first run the key is created with 0, and playerMoney keeps its default of 0.
        if (PlayerPrefs.HasKey("playerMoney"))
        {
            this.playerMoney = PlayerPrefs.GetInt("playerMoney");
        }
        else
        {
            PlayerPrefs.SetInt("playerMoney", 0);
        }
        // Each passing threshold overwrites the string, so the last one passed wins: 9000 passes
        // 4000 and 8000 and saves "011101".
        if (this.playerMoney > 14000)
        {
            PlayerPrefs.SetString("lockedCars", "011000");
        }
        if (this.playerMoney > 4000)
        {
            PlayerPrefs.SetString("lockedCars", "011001");
        }
        if (this.playerMoney > 8000)
        {
            PlayerPrefs.SetString("lockedCars", "011101");
        }
        if (this.playerMoney > 10000)
        {
            PlayerPrefs.SetString("lockedCars", "111101");
        }
        if (this.playerMoney > 12000)
        {
            PlayerPrefs.SetString("lockedCars", "111111");
        }
        // This is written only when no threshold passed and no earlier value exists, so a saved
        // string survives while money is at or below 4000.
        if (!PlayerPrefs.HasKey("lockedCars"))
        {
            PlayerPrefs.SetString("lockedCars", "010000");
        }
        if (PlayerPrefs.HasKey("lockedCars"))
        {
            this.lockedCars = PlayerPrefs.GetString("lockedCars");
        }
        var pos = this.footerBottom.transform.position;
        pos.z = -1f;
        this.footerBottom.transform.position = pos;
        this.footerUp.pixelInset = new Rect(Screen.width / 2 - Screen.width * 0.7f, Screen.height / 2 - Screen.width * 0.7f * 0.268f, Screen.width * 0.7f, Screen.width * 0.7f * 0.268f);
        this.footerBottom.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.width * 0.19f);
        // Only one car is left active: the one at the index set in the inspector.
        for (int i = 0; i < this.cars.Length; i++)
        {
            this.cars[i].SetActive(false);
        }
        this.cars[this.carIndex].SetActive(true);
    }

    private void Update()
    {
        changeCarScript.carIndexC = this.carIndex;
        // Money is reread every frame, so changes to the saved value show on the label.
        this.playerMoney = PlayerPrefs.GetInt("playerMoney");
        this.ChangeCar();
    }

    private void FixedUpdate()
    {
    }

    public void RotateCar()
    {
        this.cars[this.carIndex].transform.Rotate(0f, 1f, 0f);
    }

    public void ChangeCar()
    {
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            // Right wraps from the last car to 0, and left wraps from 0 to the last; with 6 cars,
            // left at 0 gives 5.
            if (this.carIndex < this.cars.Length - 1)
            {
                this.carIndex++;
            }
            else
            {
                this.carIndex = 0;
            }
        }
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (this.carIndex > 0)
            {
                this.carIndex--;
            }
            else
            {
                this.carIndex = this.cars.Length - 1;
            }
        }
        if (!this.isTouched && Input.touchCount > 0)
        {
        }
        // isTouched is cleared whenever no finger is on the screen.
        if (Input.touchCount == 0)
        {
            this.isTouched = false;
        }
        // All cars are deactivated and the selected one reactivated every frame, so changes made
        // by the GUI buttons show on the next call.
        for (int i = 0; i < this.cars.Length; i++)
        {
            this.cars[i].SetActive(false);
        }
        this.cars[this.carIndex].SetActive(true);
        // The character at carIndex marks that car, with '0' meaning locked. The string needs one
        // character per car; "011101" locks cars 0 and 4.
        char[] lockedFlags = this.lockedCars.ToCharArray();
        if (lockedFlags[this.carIndex] == '0')
        {
            this.lockedText.SetActive(true);
            this.isLocked = true;
            // Each locked index shows its price text; with "010000", car 0 shows 10000$.
            if (this.carIndex == 0)
            {
                this.neededMoneyText.GetComponent<TextMesh>().text = "10000$";
            }
            if (this.carIndex == 2)
            {
                this.neededMoneyText.GetComponent<TextMesh>().text = "4000$";
            }
            if (this.carIndex == 3)
            {
                this.neededMoneyText.GetComponent<TextMesh>().text = "8000$";
            }
            if (this.carIndex == 4)
            {
                this.neededMoneyText.GetComponent<TextMesh>().text = "12000$";
            }
            if (this.carIndex == 5)
            {
                this.neededMoneyText.GetComponent<TextMesh>().text = "4000$";
            }
        }
        else
        {
            this.lockedText.SetActive(false);
            this.isLocked = false;
            this.neededMoneyText.GetComponent<TextMesh>().text = string.Empty;
        }
    }

    public void Next()
    {
        // Locked cars cannot proceed. The saved "carIndex" pref is the value crashSounds reads in
        // its Start.
        if (!this.isLocked)
        {
            PlayerPrefs.SetInt("carIndex", this.carIndex);
            Application.LoadLevelAsync("choseTrack");
        }
    }

    public void Prev()
    {
        Application.LoadLevel("mainMenu");
    }

    private void OnGUI()
    {
        // Unity calls OnGUI for each GUI event. The rects scale with the screen, so the money
        // label sits at 1/1.2 of the width.
        GUI.Label(new Rect(Screen.width / 1.2f, Screen.height / 50, 100f, 30f), this.playerMoney + string.Empty, this.moneyText);
        // These side buttons repeat the arrow-key wraparound.
        if (GUI.Button(new Rect(Screen.width / 1.11f, Screen.height / 2.7f, Screen.width / 10f, Screen.height / 7), string.Empty, this.NextScen))
        {
            if (this.carIndex < this.cars.Length - 1)
            {
                this.carIndex++;
            }
            else
            {
                this.carIndex = 0;
            }
        }
        if (GUI.Button(new Rect(0f, Screen.height / 2.7f, Screen.width / 10f, Screen.height / 7), string.Empty, this.PreviousScen))
        {
            if (this.carIndex > 0)
            {
                this.carIndex--;
            }
            else
            {
                this.carIndex = this.cars.Length - 1;
            }
        }
        // The bottom buttons call Next on the right and Prev on the left.
        if (GUI.Button(new Rect(Screen.width / 1.251f, Screen.height / 1.113f, Screen.width / 4.95f, Screen.height / 9), string.Empty, this.NextCar))
        {
            this.Next();
        }
        if (GUI.Button(new Rect(0f, Screen.height / 1.11f, Screen.width / 4.5f, Screen.height / 10), string.Empty, this.previousCar))
        {
            this.Prev();
        }
    }
}
