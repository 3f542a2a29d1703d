using UnityEngine;

public class CarControl : MonoBehaviour {

	public GUITexture buttonUp;
	public GUITexture buttonDown;
	public GUITexture buttonLeft;
	public GUITexture buttonNitro;
	public GUITexture buttonRight;
	
	public GUITexture healthBar;
	public GUITexture healthBarColor = new GUITexture();
	
	public GUITexture buttonPause;
	public GUITexture pausedMenu;
	public GUITexture pauseExitButton;
	public GUITexture pausePlayButton;
	public GUITexture pauseRestartButton;

	public int carIndex;//порядковый номер машины для расчета очков

	public bool human;//управление с телефона

	public GameObject playerPlace;

	public GameObject sparks;

	public WheelCollider[] wColDrive;// массив с передними колесами
	public WheelCollider[] wColSteer;// массив с задними колесами 
	public WheelCollider[] wColAll;// массив со всеми колесами
	
	public float sqrVelx;// квадрат скорости в локальной системе координат по x
	public float sqrvelz;// квадрат скорости в локальной системе координат по z

	public float[] gearRatio;// массив для параметров каждой из передачь
	public int currentGear = 0;// текущая передача

	float maxEngineTorque = 4000;// перивчальное значение крутящего момента
	public float minEngineTorque = 250;
	public float engineTorque;// пересчетанное значение крутящего момента
	
	public float maxEngineRPM = 5000;// максимальные обороты двигателя
	public float minEngineRPM = 2850;// 3300  минимальные обороты двигателя
	public float xxEngineRPM = 700;// точка изменения сопротивления

	public float startRPM = 3300;// точка обратная startEngine
	public float engineRPM;// пересчетанное значение оборотов двигателя
	
	public float maxSteer = 40;// максимальный, при стоянии машины, угол поворота передних колес
	public float minSteer = 10;// минимальный угол поворота передних колес
	public float carSpeedKPH = 0;
	
	public float steer;// пересчетанное значение угла, с учетом скорости
	
	public float maxBrake = 5000;// тормозной момент
	public float minBrake = 50;
	
	public float inputSteer;//регистрация нажатия клавишей руля (<-->)
	public float inputTorque;//регистрация нажатия клавишей газ/тормоз (^/_)
	
	public Vector2 Acc;//координаты ускорителя (управление жестом)
	
	public Transform COM;//гравитационный центр машины
	public Transform PoV;
	public GameObject[] target;// преследуемые цели
	public bool randomTargets = true;// выбор случайной цели из массива target
	
	private int currentWaypoint = 0;
	public Vector3 RelativeWaypointPosition;
	
	private float averageWheelRPM = 0.0f; // среднее измерение оборотов всех колес
	private int wheelDriveCount = 0; // числ привода колес
	
	// свойства шин
	private WheelFrictionCurve wfcF; // forward
	private WheelFrictionCurve wfcS; // sideway


	public float frictionForwardExtremumValue = 300;
	public float frictionForwardMinValue = 100;
	public float frictionSidewaysExtremumValue = 300;
	public float frictionSidewaysMinValue = 100;

	public float testSQRVel;
	
	// Brake 
	bool isBrakeRelease = false;// отпускание тормоза
	
	
	//Rate RPM changes 
	float startTimeRPM = 0;//time rast 
	public float deltaRPM = 0.005f;//шаг смены оборотов
	float deltaTimeForRPM = 0.0005f;//скорость смен оборотов
	
	//After Shift Neitral
	bool isNeutral = false;//выключена ли передача
	
	
	// проверка: была сделана смена передачи из-за превышения максOboroti или нот
	// чтобы потом пересчитать startTime и startEngine только в случае true
	bool isOverRPM = false;// смена передачи по ошибке - из-за превышения макс оборотов
	
	
	//timer for shift gears
	float startTimeShiftUp;
	float startTimeShiftDown;
	bool canShiftUp = true;
	bool canShiftDown = true;
	public float shiftDelay = 0.01f;//delay shiftGears
	float deltaTimeShift = 1;//задержка смены передач
	float startTimeShiftDelay;//стартовое время включения задержки смены передачи
	public float startSpeedKPH = 0;

	public Vector3 contPointCoord;
	public bool isAlife = true;
	float hitPoints;
	public GameObject fire;
	public GameObject smoke;

	public bool isPaused;
	
	public Vector3 point;

	public bool isStop;
	public bool isRear;
	public float stopCount = 3f;
	public float stopTime;
	public float rearCount = 3f;
	float rearTime;

	string indexHP = string.Empty;
	string indexPower = string.Empty;
	string indexNitro = string.Empty;

	float HPMax;
	float PowerMax;
	float NitroMax;

	public static bool nitro;
	public static int CO2;
	public static float lagCamera;
	public static int index;
	float timerCO2 = 8;

	public ParticleSystem prefCO2R;
	public ParticleSystem prefCO2L;

	public GUIStyle Text;

	float HealthBarLen;

	public GUISkin mySkin;
	public int width;
	public int height;
	float hpPost;

	public GameObject gabaritL;
	public GameObject gabaritR;
	
	void Start () 
	{
		// The static index is shared by all cars, so it ends up holding whichever car's Start ran
		// last.
		index = carIndex;
		indexHP = "HPMax_"+carIndex;
		indexPower = "PowerMax_"+carIndex;
		indexNitro = "NitroMax_"+carIndex;
		
		HPMax = PlayerPrefs.GetFloat(indexHP);
		PowerMax = PlayerPrefs.GetFloat(indexPower);
		NitroMax = PlayerPrefs.GetFloat(indexNitro);

		// Upgrade levels come from saved preferences per car; each HP level adds 100 hit points
		// and each power level adds 500 torque, and a missing key reads as 0.
		hitPoints = 1000 + HPMax * 100;
		maxEngineTorque = 4000 + PowerMax * 500;
		hpPost = hitPoints;

		AdmobAd.Instance().LoadInterstitialAd(true);

		if(!PlayerPrefs.HasKey("carIndex")){
			PlayerPrefs.SetInt("carIndex", 0);
		}
		// Only the car whose index matches the saved carIndex is driven by the player; all others
		// become bots.
		if(PlayerPrefs.GetInt("carIndex") == carIndex){ 
			human = true; 
		} 
		else { 
			human = false; 
		}//курим индексы машин

		if(human) {	

			//позиции кнопок






			buttonUp.pixelInset = new Rect(Screen.width / 2 - Screen.width / 5 - Screen.width / 50, - Screen.height / 2 + Screen.width / 5 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonDown.pixelInset = new Rect(Screen.width / 2 - Screen.width / 5 - Screen.width / 50, - Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			
			buttonLeft.pixelInset = new Rect(- Screen.width / 2 + Screen.width / 50, - Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);
			buttonRight.pixelInset = new Rect(- Screen.width / 2 + Screen.width / 50 + Screen.width / 5, - Screen.height / 2 + Screen.width / 50, Screen.width / 5, Screen.width / 5);

			buttonPause.pixelInset = new Rect(Screen.width / 2 - 100, Screen.height / 2 - 100, 100, 100);

			buttonNitro.pixelInset = new Rect(-Screen.width / 2.1f, - Screen.height / 2 + Screen.width / 5, Screen.width / 7, Screen.width / 7);
			
			//положение лайфбара
			Vector3 newPosition1 = healthBar.transform.position;
			newPosition1.z = -1;
			healthBar.transform.position = newPosition1;


			
			healthBar.pixelInset = new Rect(Screen.width / 2 - 400, Screen.height / 2 - 60, 290, 50); // зеленая полоска
			healthBarColor.pixelInset = new Rect(Screen.width / 2 - 380, Screen.height / 2 - 50, 1, 30); //красная полоска
		

			// Zero-size insets keep the pause menu hidden until PauseMenu or a pause touch resizes
			// it.
			pausedMenu.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза
			pausePlayButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза-плей
			pauseRestartButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза-обновить
			pauseExitButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0);//крест


		//^КУРИМ КНОПОЧКИ^

		}
		
		rigidbody.centerOfMass = COM.localPosition;// устанавливаем координаты цента массы
		Screen.sleepTimeout = 0;//выключаем таймаут
		SetupWheelFrictionCurve();
		startRPM = minEngineRPM; //стартовые обороты
		startSpeedKPH = 0;
		
		if((target.Length > 0) && ( human == false)){
			// Random.Range with ints excludes the upper bound, so the last target is never picked
			// here.
			currentWaypoint = Random.Range(0, target.Length - 1);
		}
	}

	public static int lap = 0;

	void Update()
	{

		// Health ratio for the bot health bars, relative to starting hit points.
		HealthBarLen = hitPoints / hpPost;
		// Nitro replaces engine torque for up to 8 seconds plus the nitro upgrade level; nitro and
		// CO2 are static, so they belong to the player car only through the human checks.
		if (nitro&&CO2 >=0&&human) {
			timerCO2 -=Time.deltaTime;
			engineTorque = 30000;
			lagCamera +=Time.deltaTime;
			if (lagCamera >=1){lagCamera = 1;}
			if (timerCO2 <= 0)
			{
				nitro = false;
				lagCamera = 0;
			}
			prefCO2L.particleSystem.Play();
			prefCO2R.particleSystem.Play();
		}
		if (!nitro) 
		{
			timerCO2 = 8 + NitroMax;
			prefCO2L.particleSystem.Stop();
			prefCO2R.particleSystem.Stop();
		}
		PauseMenu();
		GetInput();
		ifAlife();
	}
	
	void OnGUI(){

		if (human) {
			GUI.Label(new Rect(Screen.width/30 ,(Screen.height/2.1f),Screen.width/10,Screen.width/10), "" + CO2 , Text);
		}
	

		GUI.skin = mySkin;

		Vector3 screenPos=Camera.main.WorldToScreenPoint(gameObject.transform.position);
		Vector3 posPlayer = Camera.main.transform.InverseTransformPoint(transform.position);
		if (!human && posPlayer.z > 0) {
			Rect healthBar_Bar = new Rect(screenPos.x - width, Screen.height - screenPos.y - height , 50, 5);
			GUI.Box(new Rect(screenPos.x - width, Screen.height - screenPos.y - height, 50 * HealthBarLen, 6), " " ,GUI.skin.GetStyle("fon"));//зоны частиц
			GUI.Box(healthBar_Bar, " " ,GUI.skin.GetStyle("Bar"));//полоска bar шкала
		}
	}
	
	void FixedUpdate()
	{
		/* Движение*/
		if(randomTargets == false){
			NavigateTowardsWaypoint();
		}
		else {
			derbyBotsAI();
		}

		ShiftGears();
		CalculateStiffness();
		SetPoVOrientation();
		SetValuesToColliders();
	}

	public void PauseMenu()
	{
		if (human) {
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(isPaused == false)
				{
					Time.timeScale = 0;
					Vector3 newpause = pausedMenu.transform.position;
					newpause.z = -1;
					pausedMenu.transform.position = newpause;
					pausedMenu.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
					
					pausePlayButton.pixelInset = new Rect(-100, -Screen.height / 2 + 50, 100, 100);
					pauseRestartButton.pixelInset = new Rect(100, -Screen.height / 2 + 50, 100, 100);
					pauseExitButton.pixelInset = new Rect(Screen.width / 2 - 120, Screen.height / 2 - 270, 100, 100);
					isPaused = true;
				}
				else if(isPaused == true){
					Time.timeScale = 1;

					pausedMenu.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза
					pausePlayButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза-плей
					pauseRestartButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0); //пауза-обновить
					pauseExitButton.pixelInset = new Rect(Screen.width / 2, Screen.height / 2, 0, 0);//крест
					
					isPaused = false;
				}
			}
		}
	}

	public void OnCollisionEnter(Collision col){
		// Only impacts faster than 2 m/s cost health, and only when the last contact point is
		// above -0.4 in local height, so wheel and ground contacts are ignored.
		if(col.relativeVelocity.magnitude > 2) {
			foreach(ContactPoint contactPoint in col.contacts) {
				contPointCoord = transform.InverseTransformPoint (contactPoint.point);
				point = contactPoint.point;
			}
			if (contPointCoord.y > -0.4f) {
				// Damage grows toward the rear: a hit at local z = 2 costs nothing, z = -1 costs
				// 30.
				hitPoints -= Mathf.Abs((contPointCoord.z - 2) * 10);
				Instantiate(sparks, point, transform.rotation);
			}
		}
		
		if (human) {
			// The red bar width counts damage taken, excluding the HP-upgrade bonus, in steps of 5
			// hit points.
			healthBarColor.pixelInset = new Rect (Screen.width / 2 - 380, Screen.height / 2 - 50, Mathf.Round(200 - (hitPoints-100*HPMax) / 5), 30);
		}

	}
	
	public void ifAlife(){
		// Once dead, hit points are held at -1 so the place counter is reduced only once, guarded
		// by isAlife.
		if (hitPoints < 0) {
			if(isAlife == true && human ==false){
				playerPlace.GetComponent<playerPlaceScript>().place--;
			}
			isAlife = false;
			fire.SetActive(true);
			smoke.SetActive(false);//подобрать размер пламени
			hitPoints = -1;
		}
		else if (hitPoints < 200) {
			smoke.SetActive(true);
		}
		
	}
	
	public void SetValuesToColliders() 
	{
		if (isAlife) {
			foreach (WheelCollider wheel in wColSteer) {
				wheel.steerAngle = steer * inputSteer;
			}
			

			foreach (WheelCollider wheel in wColDrive) {
				// Motor torque per wheel is engine torque times the current gear ratio times
				// throttle, split evenly over the drive wheels; with 4000 torque, ratio 2, full
				// throttle and 2 wheels each wheel gets 4000.
				wheel.motorTorque = engineTorque * gearRatio [currentGear] * inputTorque / wColDrive.Length; ///количество колес
				wheel.brakeTorque = minBrake;
				// When a drive wheel spins faster than the top engine RPM allows in this gear
				// (plus a 500 margin), a huge brake torque pins it; with maxEngineRPM 5000 and
				// ratio 2 the limit is 3000 wheel RPM.
				if (wheel.rpm > maxEngineRPM / gearRatio [currentGear] + 500) {
					wheel.brakeTorque = 1e+09f;
				} else {
					wheel.brakeTorque = minBrake;
				}
			}
			
			foreach (WheelCollider wheel in wColAll) {
				// Если F отрицательно = работа тормоза (> 0 присвоение = не переходит в H, но если в это время 
				// нажимается клавиша движения вперед, то машина снова движется вперед).
				
				if (inputTorque < 0) {
					// Если скорость на i>0 
					//torque отрицательный, а скорость >0 скорость должна уменьшаться: надо притормозить
					if (carSpeedKPH > 0) {
						wheel.motorTorque = 0;
						wheel.brakeTorque = maxBrake;
						isBrakeRelease = true;
					}
					// Если скорость на еще убывает
					else wheel.brakeTorque = 0; // отпустить тормоз
					
				}
				
				
				
				// Forward input while rolling backwards brakes to a stop first instead of
				// reversing torque direction at speed.
				if (inputTorque > 0) {
					
					// Нажатие на клавишу "Вперед".
					if (carSpeedKPH < 0) { // Скорость колеса <= 0, торможение - на обратную скорость.
						wheel.motorTorque = 0;
						wheel.brakeTorque = maxBrake;
					}
					else {
						wheel.brakeTorque = 0;
						isBrakeRelease = false;
					}
				}
				
				
				// Скорость не меняется, ставим своэффициент торможения, изменяем bool brakeRelease.
				if (inputTorque == 0) {
					wheel.brakeTorque = minBrake;
					if (isBrakeRelease == true) {
						isBrakeRelease = false;
					}
				}
			}
		} 
		else
		{
			// A dead car holds every wheel with full brake torque and no steering or motor
			// updates.
			foreach (WheelCollider wheel in wColAll) {
				wheel.brakeTorque = maxBrake;
			}
		}
	}
	
	public void SetPoVOrientation()
	{
		// если поехал назад - меняет точку обзора на обратную


		if (carSpeedKPH < 0) {
			PoV.transform.localRotation = Quaternion.Euler (0, 180f, 0);
		} else {
			PoV.transform.localRotation = Quaternion.Euler (0, 0, 0);
		}
	}
	
	public void GetInput()
	{
		//скрипт для тачскрина
		if (isAlife) {//mobile control
			if (human) {
				inputTorque = Input.GetAxis("Vertical");
				inputSteer = Input.GetAxis ("Horizontal");//управление рулем//(<-->)
				// On Android keyboard axes are discarded and input is rebuilt from touches each
				// frame, so releasing a button drops input to zero.
				if (Application.platform == RuntimePlatform.Android) {
					inputSteer = 0;//управление рулем//(<-->)
					inputTorque = 0;//газ/тормоз//(^ \/)
					if (Input.touchCount > 0) {
						for (int i = 0; i < Input.touchCount; i++) {
							Touch touch = Input.touches [i];

							Acc = Input.GetTouch (i).position;//acceleration/coordinateOfTouch

							if (!isPaused) {
								
								if (Acc.x < Screen.width / 5 + Screen.width / 50 && Acc.y < (Screen.width / 5 + Screen.width / 50)) {
									inputSteer = -1;//b
								}
								
								if (Acc.x > (Screen.width / 5 + Screen.width / 50 * 2) && Acc.x < ((Screen.width / 5) * 2 + Screen.width / 50 * 2) && Acc.y < (Screen.width / 5 + Screen.width / 50)) {
									inputSteer = 1;
								}
								
								if (Acc.x > Screen.width - (Screen.width / 5 + Screen.width / 50 * 2) && Acc.y < (Screen.width / 5 + Screen.width / 50)) {
									inputTorque = -1;//g
									
									gabaritR.renderer.material.color = Color.white;
									gabaritL.renderer.material.color = Color.white;
								}
								else{
									gabaritR.renderer.material.color = Color.gray;
									gabaritL.renderer.material.color = Color.gray;
								}

								if (Acc.x > Screen.width - (Screen.width / 5 + Screen.width / 50 * 2) && Acc.y > Screen.width / 5 + Screen.width / 50 * 2 && Acc.y < ((Screen.width / 5) * 2 + Screen.width / 50 * 2)) {
									inputTorque = 1;//b
								}
								
								
								
								// Nitro costs one charge and can start only when it is not already
								// running, so holding the button does not drain charges.
								if (Acc.x < Screen.width / 5 + Screen.width / 50 && Acc.y > (Screen.width / 5 + Screen.width / 50) && CO2 >0 && !nitro) {
									CO2--;
									nitro = true;
								}
								
								if ((touch.phase == TouchPhase.Began) && buttonPause.HitTest (touch.position) && !isPaused) {
									Time.timeScale = 0;
									Vector3 newpause = pausedMenu.transform.position;
									newpause.z = -1;
									pausedMenu.transform.position = newpause;
									pausedMenu.pixelInset = new Rect (-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
									
									pausePlayButton.pixelInset = new Rect (-100, -Screen.height / 2 + 50, 100, 100);
									pauseRestartButton.pixelInset = new Rect (100, -Screen.height / 2 + 50, 100, 100);
									pauseExitButton.pixelInset = new Rect (Screen.width / 2 - 120, Screen.height / 2 - 270, 100, 100);
									isPaused = true;
								}
							}
							
							else if (isPaused) {
								if ((touch.phase == TouchPhase.Began) && pausePlayButton.HitTest (touch.position)) {
									Time.timeScale = 1;
									
									pausedMenu.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0); //пауза
									pausePlayButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0); //пауза-плей
									pauseRestartButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0); //пауза-обновить
									pauseExitButton.pixelInset = new Rect (Screen.width / 2, Screen.height / 2, 0, 0);//крест
									
									isPaused = false;
								}
								// Exit and restart reset timeScale before loading, since a level
								// loaded with timeScale 0 would start frozen.
								if ((touch.phase == TouchPhase.Began) && pauseExitButton.HitTest (touch.position)) {
									Time.timeScale = 1;
									AdmobAd.Instance().ShowInterstitialAd();
									Application.LoadLevelAsync("shop");
								}
								if ((touch.phase == TouchPhase.Began) && pauseRestartButton.HitTest (touch.position)) {
									Time.timeScale = 1;
									AdmobAd.Instance().ShowInterstitialAd();
									Application.LoadLevelAsync("loading");
								}
							}
						}
					}
				}
			}
		}
		else {
			inputSteer = 0;
			inputTorque = 0;
		}
	}

	
	/*
 * Функции для расчета движения машины
 * CalculateStiffness
 * SetupWheelFrictionCurve
 * ShiftGears
 */
	public void CalculateStiffness()
	{
		Vector3 vel = transform.InverseTransformDirection(rigidbody.velocity);
		
		// Speed is derived from engine RPM, not the rigidbody, so it is signed and follows the
		// last ShiftGears result; wheel RPM times circumference (2πr metres) times 60 gives metres
		// per hour, divided by 1000 for km/h.
		carSpeedKPH = (engineRPM / gearRatio [currentGear]) * wColDrive [0].radius * 2 * 3.14f * 60 / 1000;
		
		sqrVelx = vel.x * vel.x;
		sqrvelz = vel.z * vel.z;
		
		// Steering shrinks with speed above 10 km/h: at 60 km/h, 40 - 20 = 20 degrees, floored at
		// minSteer.
		if (Mathf.Abs (carSpeedKPH) > 10) {
			steer = maxSteer - Mathf.Abs (carSpeedKPH / 3);
		} else {
			steer = maxSteer;
		}
		
		if (steer < minSteer) {
			steer = minSteer;
		}

		// Near standstill with no throttle, sideways grip is raised well above the normal range so
		// a parked car does not slide.
		if (Mathf.Abs (carSpeedKPH) < 5 && inputTorque == 0) {
			wfcS.extremumValue = 1500;
			wfcS.asymptoteValue = 750;
		}else {
			// Sideways grip falls with the square of lateral speed, so fast side slides lose grip
			// and drift; the min checks below keep it from reaching zero.
			wfcS.extremumValue = Mathf.Clamp(frictionSidewaysExtremumValue - sqrVelx, 0, frictionSidewaysExtremumValue);
			wfcS.asymptoteValue = Mathf.Clamp(frictionSidewaysExtremumValue / 2 - sqrVelx/2, 0, frictionSidewaysExtremumValue / 2);
		}

		// sqrvelz is already a square and never negative, so Abs has no effect; below 1 (under 1
		// m/s forward) with no throttle, forward grip is high to hold the car still.
		if (Mathf.Abs (sqrvelz) < 1 && inputTorque == 0) {
			wfcF.extremumValue = 2500;
			wfcF.asymptoteValue = 1250;
		} else {
			// Forward grip drops three times faster with forward speed squared, clamped between
			// the min and max values; at 5 m/s, 300 - 75 = 225.
			wfcF.extremumValue = Mathf.Clamp(frictionForwardExtremumValue - sqrvelz* 3, frictionForwardMinValue ,frictionForwardExtremumValue);
			wfcF.asymptoteValue = Mathf.Clamp(frictionForwardExtremumValue / 2 - sqrvelz * 3 / 2, frictionForwardMinValue / 2 , frictionForwardExtremumValue / 2);
		}

		if (wfcS.extremumValue < frictionSidewaysMinValue) {
			wfcS.extremumValue = frictionSidewaysMinValue;
		}
		
		if (wfcS.asymptoteValue < frictionSidewaysMinValue/2) {
			wfcS.asymptoteValue = frictionSidewaysMinValue/2;
		}

		// The same curves go to drive and steer wheels; a wheel in both arrays is assigned twice,
		// with the same result.
		foreach (WheelCollider wheel in wColDrive) {
			wheel.forwardFriction = wfcF;
			wheel.sidewaysFriction = wfcS;
		}
		
		foreach (WheelCollider wheel in wColSteer) {
			wheel.sidewaysFriction = wfcS;
			wheel.forwardFriction = wfcF;
		}
	}
	
	public void SetupWheelFrictionCurve()
	{
		// Starting curves; CalculateStiffness overwrites the extremum and asymptote values each
		// physics step but keeps the slip points and stiffness set here.
		wfcF = new WheelFrictionCurve();
		wfcF.extremumSlip = 1f;
		wfcF.extremumValue = 300;
		wfcF.asymptoteSlip = 2f;
		wfcF.asymptoteValue = 150;
		wfcF.stiffness = 0.99f; //настоящее сцепление с дорогой ровной  менять на движении машины
		
		wfcS = new WheelFrictionCurve();
		wfcS.extremumSlip = 1f;
		wfcS.extremumValue = 300;
		wfcS.asymptoteSlip = 2f;//на какое значение переходит скорость
		wfcS.asymptoteValue = 150;
		wfcS.stiffness = 1f;
	}
	
	public void ShiftGears() // смена передачь
	{
		
		// Totals are reset each step; an empty wColDrive makes the count zero and engineRPM NaN.
		averageWheelRPM = 0.0f;
		wheelDriveCount = 0;
		
		// измеряем обороты
		foreach (WheelCollider wheel in wColDrive) {
			averageWheelRPM += wheel.rpm;
			wheelDriveCount++; // количество колес
		}
		
		// пересчет моментов и оборотов двигателя
		engineRPM = (averageWheelRPM / wheelDriveCount) * gearRatio [currentGear];
		// Below idle RPM the engine sound holds a fixed low pitch instead of scaling toward zero.
		if(Mathf.Abs(engineRPM)<xxEngineRPM){audio.pitch = 0.3f;}
		else{
		audio.pitch = Mathf.Abs(engineRPM / maxEngineRPM);}

		if (engineRPM > maxEngineRPM) { // если обороты выше max то пересчет передачи
			// In the top gear past max RPM, torque drops to a near-zero value and the method
			// returns early, skipping the shift timers and the torque curve below.
			if (currentGear < gearRatio.Length - 1) {
				if (canShiftUp == true) {
					currentGear++; 
					// After a shift, isNeutral keeps torque near zero until shiftDelay has passed,
					// and the opposite shift direction is locked for deltaTimeShift seconds so
					// gears do not bounce up and down.
					isNeutral = true;
					//задержка смены передачи
					canShiftDown = false;
					startTimeShiftDown = Time.time;
					startTimeShiftDelay = Time.time;
				}
			} else {
				engineTorque = 0.01f;
				isOverRPM = true;
				return;
			}
		} else if (engineRPM < minEngineRPM) {	//  если обороты ниже min то пересчет передачи
			isOverRPM = false;
			if (currentGear > 0 && canShiftDown==true) {
				currentGear--;
				
				isNeutral = true; // включение нейтрального состояния
				//задержка смены передачи
				canShiftUp = false;
				startTimeShiftUp = Time.time;
				startTimeShiftDelay = Time.time;
				
				engineTorque = 0.01f; //нейтральные обороты
			}
		}
		
		
		// пересчет значения крутящего момента в зависимости от оборотов (изменение сопротивления)
		if (engineRPM > xxEngineRPM && Mathf.Abs(engineRPM) < maxEngineRPM) 
		{
			isOverRPM = false;
			
			if (isNeutral == false) { // если переход на высшую передачу не вследствие переключения на нейтраль
				// Linear torque curve from minEngineTorque at idle to maxEngineTorque at
				// maxEngineRPM; at 2850 RPM with the defaults, (4000-250)*(2150/4300)+250 = 2125.
				engineTorque = (maxEngineTorque - minEngineTorque) * (engineRPM - xxEngineRPM) / (maxEngineRPM - xxEngineRPM) + minEngineTorque;

				startRPM = startRPM + (engineRPM - startRPM);
				isOverRPM = false;

			} else {
				engineTorque = 0.01f;
				startRPM = engineRPM;
				//если в нейтральном режиме
			}
		} 
		else if (engineRPM < xxEngineRPM) {
			engineTorque = minEngineTorque;
		}
		else{engineTorque = minEngineTorque;}

		// Nitro replaces the curve's torque here, before the wheels get it; the reverse cap and
		// the overspeed cut below still apply.
		if (nitro && CO2 >= 0 && human) {
			engineTorque = 30000;
		}

		// Reversing is capped by cutting torque below -40 km/h.
		if (carSpeedKPH <-40) {
			engineTorque = 0;
		}
		
		
		if (Time.time > startTimeShiftUp + deltaTimeShift) {
			canShiftUp = true;
		}
		
		if (Time.time > startTimeShiftDown + deltaTimeShift) {
			canShiftDown = true;
		}
		
		if (Time.time > startTimeShiftDelay + shiftDelay) { // если время отката превысило задержку смены, то isN = false
			isNeutral = false;
		}
		
		// Torque is cut again last so overspeed always overrides the curve above.
		if(Mathf.Abs(engineRPM) > maxEngineRPM)
		{
			engineTorque = 0.01f;
		}

		startRPM = engineRPM;
	}// end void shiftGears()
	
	private void NavigateTowardsWaypoint() // скрипт AI для поиска цели (если не выбраны случайные цели) от localPosition
	{
		
		if(target.Length > 0)
		{
			//http://docs.unity3d.com/Documentation/Manual/AxesControls.html
			RelativeWaypointPosition = transform.InverseTransformPoint(target[currentWaypoint].transform.position.x, transform.position.y, target[currentWaypoint].transform.position.z);
			
			if (!human) {
				
				// направление к пути
				inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
				
				// ускорение при направлении к пути
				if (Mathf.Abs(inputSteer) < 1) {
					inputTorque = 1;
				} else {
					inputTorque = 0;
				}	
			}
			
			// ищем цели
			if (RelativeWaypointPosition.magnitude < 1) {
				currentWaypoint++;
				if (currentWaypoint >= target.Length) {
					currentWaypoint = 0;
					lap++;
				}
			}
		}
	}

	/* скрипт дерби-ботов 
	 */
	private void derbyBotsAI()
	{
		if(target.Length > 0)
		{
			//http://docs.unity3d.com/Documentation/Manual/AxesControls.html
			if (isRear == false)
			{
				RelativeWaypointPosition = transform.InverseTransformPoint(target[currentWaypoint].transform.position.x, transform.position.y, target[currentWaypoint].transform.position.z);
				if (!human) {	
					// направление к пути
					inputSteer = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
					
					// ускорение при направлении к пути
					if (Mathf.Abs(inputSteer) < 1) {
						inputTorque = 1;
					} else {
						inputTorque = 0;
					}	
				}
			}
			
			// ищем цели
			if (RelativeWaypointPosition.magnitude < 5) {
				currentWaypoint = Random.Range(0, target.Length - 1);
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}

				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
				if (target[currentWaypoint].gameObject.GetComponent<CarControl>().isAlife == false) {
					currentWaypoint = Random.Range(0, target.Length - 1);
				}
			}
		}
		
		// Below about 3.9 m/s forward for longer than stopCount seconds, the bot reverses with
		// random steering for rearCount seconds; while isRear is set, the steering above is not
		// recomputed.
		if (sqrvelz < 15)
		{
			if (isStop == false) {
				isStop = true;
				stopTime = Time.time;
			} else if ((Time.time - stopTime) > stopCount && isRear == false ) {
				inputTorque = -1;
				// Integer Random.Range excludes the maximum, so this yields -1, 0 or 1.
				inputSteer = Random.Range(-1, 2);
				isRear = true;
				rearTime = Time.time;
			}
		}
		else
		{
			stopTime = Time.time;
			isStop = false;
		}
		
		if ((isRear == true) && ((Time.time - rearTime) > rearCount))
		{
			isRear = false;
			isStop = false;
		}
	}
}
