/*
 * Drives the game flow: it switches between the menu, run, pause, revive, fail and other panels,
 * starts and resets runs, and tracks the current distance, coins and score. InitGame puts the
 * scene back in menu state and StartRun then starts a run a frame later. A death goes through
 * ExecuteDeath, which either spends a stored life or leaves a corpse and offers one revive per run
 * before ShowFailPanel. At the end of a run StatResult folds the run into UserStat, pays coins out
 * as gold and checks missions. Timed skills set flags and end times that Update checks every
 * frame.
 */
using UnityEngine;
using System.Collections;

public class buttoncontrol : MonoBehaviour
{
	public GameObject mainPanel;
	public GameObject failPanel;
	public GameObject pausePanel;
	public GameObject runPanel;
	
	public GameObject storePanel;
	public GameObject missionPanel;
	public GameObject statPanel;
	
	public GameObject revivePanel;
	public GameObject teachPanel;
	public GameObject boxPanel;
	public GameObject bankPanel;
	public GameObject freePanel;
	
	/// <summary>
	/// Assigned in Awake, so it refers to the last instance that woke.
	/// </summary>
	public static buttoncontrol self;
	
	public GameObject normalRunRoad;
	
	public Transform cameraInitTrans;
	private GameObject mycamera;
	private player characterScript;
	public GameObject myplayer;
	private smoothfollow smoothfollowScript;
	private SplineController SplineControllerScript;
	private Vector3 playerBeginPosition;
	public Transform playerBeginTranform;
	
	private int reviveCount;			//record how many revive chance have use
	
	private int coinMultiplier;			//item20002 effect, value is 2 or 1
	private int scoreMultiplier;
	private float coinProbability;
	private float magnetProbability;
	private float invincibleProbability;
	private float accelerationProbability;
	
	/// <summary>
	/// Distance at which the next speed-up happens; reset to 250 by InitGame and raised by 250 each
	/// time AddDistance passes it.
	/// </summary>
	private int meterNum;
	//game data storage
	private int curDistance;
	private int curScore;
	private int curCoin;
	//item status
	private static bool ifskill1;
	private static bool ifskill2;
	private static bool ifskill3;
	private static bool ifskill4;
	
	/// <summary>
	/// Base skill durations in seconds; the LastTime properties add the purchased delay-item bonus
	/// to each.
	/// </summary>
	private float magnetLastTime = 9.0f;
	private float invincibleLastTime = 6.0f;
	private float accelerationLastTime = 9.0f;
	
	//record item duration
	private float skill1EndTime;
	private float skill2EndTime;
	private float skill3EndTime;
	private float skill4EndTime;
	
	public int speed = 6;
	
	private bool firstPlay = true;
	
	private bool bGetTreasureBox;
	public bool showBridge;

	public GameObject startSpot;
	public GameObject npc;
	private npc npcScript;
	
	public GameObject allteach;
	public GameObject wu1;
	public GameObject wu2;
	public GameObject wu3;
	
	private bool ifad = true;
	float admobTime = 10f;
	private bool ifadmob = true;
	private bool iftoday = true;
	/// <summary>
	/// Gates TapPause; cleared by a death that spends a stored life, Revive, ShowFailPanel, the
	/// bridge skills and DisablePause; set by BeginControl and EnablePause.
	/// </summary>
	private bool canPause = false;
	
	public date mydate;
	public string url = "http://game-server.example/run.php";
	
	int shareId;
	string uuid;
	string device_type;
	string operatingSystemID;
	
	int admobnum;
	int chastboostnum;
	
	public WebManager myweb;
	
	/// <summary>
	/// Caches the singleton, camera components, the npc script and the start position before Start
	/// calls InitGame, which uses them.
	/// </summary>
	void Awake() {
		FlurryAndroid.enableAppCircle("YOUR_INTENT_NAME_FROM_MANIFEST_FILE");
		FlurryAndroid.onStartSession("YOUR_FLURRY_API_KEY");
		self = this;
		mycamera = GameObject.FindGameObjectWithTag("MainCamera");
		smoothfollowScript = mycamera.GetComponent<smoothfollow>();
		npcScript = this.npc.GetComponent<npc>();
		playerBeginPosition = playerBeginTranform.position;
		SplineControllerScript = mycamera.GetComponent<SplineController>();
	}
	
	void Start () {
		ChartBoostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE");
		TapjoyAndroid.init("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY", true);
		AdMobAndroid.init("YOUR_ADMOB_PUBLISHER_ID");
		InitGame();
	}
	
	/// <summary>
	/// Returns the scene to its menu state: menu music, wandering camera, and the player stopped at
	/// the start point, with its character reset and skill thresholds recomputed from current item
	/// levels. While the tutorial is unfinished the normal road is hidden and the teach panel
	/// shown.
	/// </summary>
	void InitGame() {
		TapjoyAndroid.getTapPoints();
		
		//To stop sound before play game
		if (player.self.backgroundAudio.isPlaying) {
			player.self.backgroundAudio.Stop();
		}
		if (!player.self.menuAudio.isPlaying) {
			player.self.menuAudio.Play();
		}
		
		player.isStart = false;
		smoothfollow.self.SetWander(true);
		
		meterNum = 250;
		
		startSpot.SetActiveRecursively(true);
		if (PersistValues.TeachComplete == 0) {
			normalRunRoad.SetActiveRecursively(false);
			teachPanel.active = true;
		} else {
			allteach.SetActiveRecursively(false);
		}
		
		player.magnet = false;
		
		HideStart.self.StopHide();
		
		smoothfollow.self.setTarget(null);
		CameraWander.self.InitCamera();
		
		resetNewPlayer();
		resetProbability();
		
		myplayer.transform.position = playerBeginPosition;
		myplayer.transform.rotation = Quaternion.identity;
	}
	
	void Update() {
		if (ifadmob == true && admobTime > 0) {
			admobTime -= Time.deltaTime;
		}
		else if (ifadmob == true && admobTime <= 0) {
			ifadmob = false;
		}
		if (ifad == true) {
			if (iftoday == true) {
				ifad = false;
			}
		}
		// Each timed skill ends once Time.time reaches its end time; both bridge skills turn the
		// bridge off when they expire.
		if (ifskill2) {
			if (skill2EndTime <= Time.time) {
				ifskill2 = false;
				player.magnet = false;
			}
		}
		if (ifskill3) {
			if (skill3EndTime <= Time.time) {
				ifskill3 = false;
				ObjectPool.self.bridgeDelegate(false);
				showBridge = false;
			}
		}
		if (ifskill4) {
			if (skill4EndTime <= Time.time) {
				ifskill4 = false;
				ObjectPool.self.bridgeDelegate(false);
				showBridge = false;
			}
		}
	}
	
	//开始游戏，
	public void TapBegin()
	{
		mainPanel.SetActiveRecursively(false);
		runPanel.active = true;
		StartCoroutine(StartRun());
	}
	
	/// <summary>
	/// Starts a run: switches to run music and initialises the roads, then attaches the camera,
	/// revives the player and resets the score.
	/// </summary>
	IEnumerator StartRun() {
		if (player.self.menuAudio.isPlaying) {
			player.self.menuAudio.Stop();
		}
		if (!player.self.backgroundAudio.isPlaying) {
			player.self.backgroundAudio.Play();
		}
		
		smoothfollow.self.SetWander(false);
		player.isStart = true;
		
		MapManager.self.StartInitRoads();
		
		bGetTreasureBox = false;
		
		// Yielding a plain value waits one frame, so everything below runs on the frame after
		// StartInitRoads.
		yield return 2;

		smoothfollowScript.setifdead ();
		smoothfollowScript.setTarget(player.self.lookPoint);
		characterScript.setAlive ();
		smoothfollowScript.notsetlook ();
		
		npcScript.ResetValue();
		
		SplineControllerScript.Play ();
		
		myplayer.transform.position = playerBeginPosition;
		myplayer.transform.rotation = Quaternion.identity;
		mycamera.transform.position = cameraInitTrans.position;
		
		resetScore();
		
		DisableBridge();
	}
	
	
	
	
	// 暂停界面事件
	public void TapPause() {
		// Pausing is ignored while canPause is false, such as before BeginControl or during bridge
		// skills.
		if (canPause) {
			runPanel.SetActiveRecursively(false);
			pausePanel.SetActiveRecursively(true);
			characterScript.setNotAlive();
			characterScript.animationPlayer.Stop();
		}
	}

	public void ResumeGame () {
		pausePanel.SetActiveRecursively(false);
		runPanel.active = true;
		characterScript.setAlive ();
	}
	
	//reset game
	public void NewGame() {
		pausePanel.SetActiveRecursively(false);
		runPanel.active = true;
		InitGame();
		StartCoroutine(StartRun());
	}
	
	// 跳出界面事件
	public void death()
	{
		StartCoroutine(ExecuteDeath());
	}
	
	protected GameObject deadModel;
	string[] deathModelNames = new string[]{
		"dead_man",
		"dead_woman",
		"dead_corpse_man",
		"dead_corpse_woman",
		"dead_football_man",
		"dead_corpse_man2",
		"dead_corpse_woman2",
		"dead_corpse_man3",
		"dead_corpse_woman3",
	};
	
	string[] characterNames = new string[] {
		"Prince of Persia",
		"Persian Princess",
		"Doll Zombie",
		"Naughty Zombie",
		"Football man",
		"Cute Zombie",
		"Brutal Zombie",
		"Persian Zombie",
		"Persia Zombie"
	};
	
	/// <summary>
	/// With no stored lives the run ends. A corpse for the current character is taken from the pool
	/// at the player's spot and the camera follows and shakes it. After one second the first death
	/// of a run opens the revive panel, while later ones go to deadReset. With a stored life, one
	/// is spent and the player continues in place.
	/// </summary>
	IEnumerator ExecuteDeath() {
		npcScript.Disappear();
		if (PersistValues.LifeNum == 0) {
			
			// deathModelNames is indexed by CurrentCharacter like characterNames, so both arrays
			// must stay in the same order as the character ids.
			deadModel = ObjectPool.self.getObject(deathModelNames[PersistValues.CurrentCharacter]);
			deadModel.transform.position = myplayer.transform.position;
			deadModel.transform.rotation = myplayer.transform.rotation;
			deadModel.SetActiveRecursively(true);
			
			myplayer.transform.position = playerBeginTranform.position;
			smoothfollowScript.setTarget(deadModel.transform);
			smoothfollowScript.ShakeCamera(1);
			
			yield return new WaitForSeconds(1.0f);
			if (reviveCount < 1) {
				runPanel.SetActiveRecursively(false);
				revivePanel.SetActiveRecursively(true);
				reviveCount ++;	
			} else {
				deadReset();
			}
		} else {
			PersistValues.LifeNum--;
			runPanel.SendMessage("UpdateRevive");
			characterScript.giveLife();
			canPause = false;
			PersistValues.mission10033.Complete = 1;
		}
		// Counted on both branches, so deaths saved by a stored life also raise DeadCount.
		PersistValues.DeadCount ++;
		Statistics.DeadSpeed(player.self.GetSpeed());
	}
	
	/// <summary>
	/// Needs deadModel from ExecuteDeath: the player takes the corpse's position and rotation, then
	/// the corpse goes back to the pool.
	/// </summary>
	public void Revive() {
		runPanel.active = true;
		
		smoothfollowScript.setTarget(player.self.lookPoint);
		
		npcScript.Disappear();
		
		myplayer.transform.position = deadModel.transform.position;
		myplayer.transform.rotation = deadModel.transform.rotation;
		
		ObjectPool.self.addObject(deadModel);
		
		characterScript.giveLife();
		canPause = false;
	}
	
	public void deadReset() {
		smoothfollowScript.setTarget(null);
		ObjectPool.self.addObject(deadModel);
		InitGame();
		CameraWander.self.InitCamera();
		StartCoroutine(ShowFailPanel());
	}
	
	
	public void directRevive() {
		characterScript.reviveWithoutInvincible();
	}
	
	/// <summary>
	/// Ends the run at once, without a corpse or the revive offer.
	/// </summary>
	public void directDead() {
		npcScript.Disappear();
		smoothfollowScript.ShakeCamera(1);
		StartCoroutine(ShowFailPanel());
		PersistValues.DeadCount ++;
		Statistics.DeadSpeed(player.self.GetSpeed());
	}
	
	/// <summary>
	/// If a treasure box was collected this run, the box panel is shown and polled every frame
	/// until it deactivates. After that the bridge skills, magnet and pause are cleared.
	/// </summary>
	IEnumerator ShowFailPanel() {
		if (bGetTreasureBox) {
			boxPanel.SetActiveRecursively(true);
			while (boxPanel.active) {//等待宝箱界面结束
				yield return 1;
			}
		}
		yield return 1;
		if (ifskill3 || ifskill4) {
			ObjectPool.self.bridgeDelegate(false);
			showBridge = false;
			ifskill3 = false;
			ifskill4 = false;
		}
		player.magnet = false;
		
		canPause = false;
		
		int count = PersistValues.DeadCount;
		// Every second death triggers WebManager.self.Chart().
		if (count%2==0) {
			WebManager.self.Chart();
		}
		
		runPanel.SetActiveRecursively(false);
		failPanel.SetActiveRecursively(true);
		
		StatResult();
	}
	
	//继续跑，
	public void runAgain()
	{
		failPanel.SetActiveRecursively(false);
		runPanel.active = true;
		InitGame();
		StartCoroutine(StartRun());
	}
	
	/// <summary>
	/// Record setters on UserStat keep only a higher value, so assigning this run's totals never
	/// lowers a best; coins also go to the gold balance.
	/// </summary>
	private void StatResult() {
		UserStat.TotalCoin += curCoin;
		UserStat.MaxCoinPerRun = curCoin;
		
		// The score multiplier is already in each gain (addScore).
		UserStat.TotalScore += curScore;
		UserStat.MaxScorePerRun = curScore;
		
		UserStat.TotalDistance += curDistance;
		UserStat.MaxDistancePerRun = curDistance;
		
		UserStat.GameTime ++;
		
		PersistValues.addGold(curCoin);
		
		checkMission();
	}

	private void resetScore() {
		curCoin = 0;
		curScore = 0;
		curDistance = 0;
		
		reviveCount = 0;
		
		// A held item20002 doubles coins for the whole run, and one is used up per run start.
		coinMultiplier = 1;
		Debug.Log("item 20002 count = "+PersistValues.item20002.Count);
		if (PersistValues.item20002.Count >0 ) {
			coinMultiplier = 2;
			PersistValues.item20002.Count --;			
		}
		
		scoreMultiplier = PersistValues.ScoreMultiplier;
		// Scene multiplier starts each run at 1.2, and each SetSceneMultiplier call multiplies it
		// by 1.2 again, giving 1.44 and then 1.728.
		sceneMultiplier = 1.2f;
		
		runPanel.SendMessage("UpdateValue");
		runPanel.SendMessage("UpdateRevive");
	}
	
	private void checkMission() {
		// Thresholds are checked against this run only, so each mission needs the amount in a
		// single run; several can complete at once, e.g. 1200 coins completes 10013 and 10014.
		if (curDistance >= 260) {
			PersistValues.mission10001.Complete = 1;
		}
		
		if (curDistance >= 1000) {
			PersistValues.mission10002.Complete = 1;
		}
		
		if (curDistance >= 10000) {
			//mission10003 Run 10000 miles
			PersistValues.mission10003.Complete = 1;
		}
		
		if (curCoin >= 200) {
			PersistValues.mission10013.Complete = 1;
		}
		
		if (curCoin >= 1000) {
			PersistValues.mission10014.Complete = 1;
		}
		
		if (curCoin >= 10000) {
			PersistValues.mission10015.Complete = 1;
		}
		
		if (curScore >= 10000) {
			PersistValues.mission10022.Complete = 1;
		}
		if (curScore >= 100000) {
			PersistValues.mission10023.Complete = 1;
		}
		if (curScore >= 1000000) {
			PersistValues.mission10025.Complete = 1;
		}
	}
	
	public int CurDistance {
		set { curDistance = value;}
		get { return curDistance;}
	}
	
	public int CurCoin {
		set { curCoin = value;}
		get { return curCoin;}
	}
	
	public int CurScore {
		set { curScore = value;}
		get { return curScore;}
	}
	
	public void Bandao()
	{
		npcScript.OnStumble();
	}
	
	//accumulate
	public void AddCoin(int num)
	{
		StartCoroutine(ExecuteAddCoin(num));
	}

	/// <summary>
	/// Coins are added one frame after pickup and multiplied by coinMultiplier: a 5-coin pickup
	/// with the doubling item gives 10.
	/// </summary>
	IEnumerator ExecuteAddCoin(int num) {
		yield return 1;
		CurCoin+=num*coinMultiplier;
		runPanel.SendMessage("UpdateValue");
	}

	/// <summary>
	/// Each call adds 10 distance; once the total passes meterNum the player speeds up by 1.5 and
	/// the threshold moves on by 250, e.g. 260 passes 250, and the next speed-up comes at 510.
	/// </summary>
	public void AddDistance()
	{
		curDistance += 10;
		runPanel.SendMessage("UpdateValue");
		
		if (curDistance>meterNum) {
			characterScript.AddSpeed(1.5f);
			meterNum += 250;
		}
	}
	
	private float scoreUpdateTime = 0.0f;
	private float sceneMultiplier;
	private float tmpScore = 0.0f;
	public void SetSceneMultiplier() {
		sceneMultiplier*=1.2f;
	}
	
	/// <summary>
	/// Gains pile up in tmpScore as num times 3 times both multipliers, e.g. 1 x 3 x 1.2 x 2 = 7.2.
	/// After more than half a second of calls they move into curScore as a truncated int, so
	/// fractions are dropped at each flush.
	/// </summary>
	public void addScore(float num) {
		tmpScore += num *3*sceneMultiplier*scoreMultiplier;
		scoreUpdateTime += Time.deltaTime;
		if (scoreUpdateTime >0.5) {
			curScore += (int)tmpScore;
			tmpScore = 0.0f;
			runPanel.SendMessage("UpdateValue");
			scoreUpdateTime = 0.0f;
		}
	}
	
	
	public bool getskill1()
	{
		return ifskill1;
	}
	
	public bool Getskill2()
	{
		return ifskill2;
	}
	
	public bool getskill3()
	{
		return ifskill3;
	}
	
	public bool getskill4()
	{
		return ifskill4;
	}
	
	public void setSkill1()
	{
		// Adds 200 coins straight to curCoin, bypassing coinMultiplier and the UI refresh.
		ifskill1 = true;
		curCoin = curCoin + 200;
	}
	public void setSkill2()
	{
		ifskill2 = true;
		// Duration is the base magnet time plus the item20033 bonus, so a later call restarts the
		// timer rather than extending it.
		skill2EndTime = Time.time + MagnetLastTime;
		player.magnet = true;
	}
	public void setSkill3()
	{
		ifskill3 = true;
		skill3EndTime = Time.time + InvincibleLastTime;
		ObjectPool.self.bridgeDelegate(true);
		showBridge = true;
		canPause = false;
	}
	public void setSkill4()
	{
		ifskill4 = true;
		skill4EndTime = Time.time + AccelerationLastTime;
		ObjectPool.self.bridgeDelegate(true);
		showBridge = true;
		canPause = false;
	}
	
	public void setBridge()
	{
		ObjectPool.self.bridgeDelegate(true);
		showBridge = true;
	}
	
	public void setnotBridge()
	{
		ObjectPool.self.bridgeDelegate(false);
		showBridge = false;
	}
	
	/// <summary>
	/// Also caches characterScript, which the run, pause and death code rely on, so InitGame must
	/// run before them.
	/// </summary>
	void resetNewPlayer() {
		myplayer.transform.position = playerBeginPosition;
		characterScript = myplayer.GetComponent<player>();
		characterScript.SetControl(false);
		characterScript.ResetPlayer((CharacterEnum)PersistValues.CurrentCharacter);
		Statistics.CharacterUsed(characterNames[PersistValues.CurrentCharacter]);
	}
	
	/// <summary>
	/// Thresholds are cumulative in the order coin, magnet, acceleration, invincible, so each later
	/// value includes all earlier bands.
	/// </summary>
	void resetProbability() {
		float coinFactor = LevelItem.coinFactor[PersistValues.item20010.Level];
		float magnetFactor = LevelItem.magnetFactor[PersistValues.item20011.Level];
		float invincibleFactor = LevelItem.invincibleFactor[PersistValues.item20012.Level];
		float accelerationFactor = LevelItem.accelerationFactor[PersistValues.item20013.Level];
		float totalFactor = coinFactor+magnetFactor+invincibleFactor+accelerationFactor;
		
		coinProbability = calculateProbability(totalFactor,coinFactor);
		magnetProbability = calculateProbability(totalFactor,magnetFactor)+coinProbability;
		accelerationProbability = calculateProbability(totalFactor,accelerationFactor)+magnetProbability;
		invincibleProbability = calculateProbability(totalFactor,invincibleFactor)+accelerationProbability;
	}
	
	/// <summary>
	/// Each band is a base of 0.05 plus a share of the factors, times 1000: with total factor 1 and
	/// this factor 0.25 it is ((0.04+1/0.9*0.03)*0.25/2+0.05)*1000, about 59.2.
	/// </summary>
	float calculateProbability(float _totalFactor, float _curFactor) {
		return ((0.04f+_totalFactor/0.9f*0.03f)*_curFactor/(1+_totalFactor)+0.05f)*1000;
	}
	
	public float CoinProbability {
		get {return coinProbability;}
	}
	
	public float MagnetProbability {
		get {return magnetProbability;}
	}
	
	public float InvincibleProbability {
		get {return invincibleProbability;}
	}
	
	public float AccelerationProbability {
		get {return accelerationProbability;}
	}
		
	private void DisableBridge() {
		ObjectPool.self.bridgeDelegate(false);
		showBridge = false;
	}
	
	public void setVisableSky()
	{
		if (wu2.active == false) {
			wu2.SetActiveRecursively(true);
			wu3.SetActiveRecursively(true);
		}
	}
	
	public void setNotVisableSky()
	{
		if (wu2.active == true) {
			wu2.SetActiveRecursively(false);
			wu3.SetActiveRecursively(false);
		}
	}
	
	public void DisablePause() {
		canPause = false;
	}
	
	public void EnablePause() {
		canPause = true;
	}
	
	public void BeginControl() {
		characterScript.SetControl(true);
		runPanel.SendMessage("HideSkill");
		canPause = true;
	}
	
	public void ShowBankPanel() {
		bankPanel.SetActiveRecursively(true);
	}
	
	public void ShowStore() {
		storePanel.active = true;
		InitGame();
	}
	
	void FailToMainMenu() {
		failPanel.SetActiveRecursively(false);
		mainPanel.SetActiveRecursively(true);
		runPanel.SetActiveRecursively(false);
		InitGame();
	}
	
	void ShowMission() {
		mainPanel.SetActiveRecursively(false);
		missionPanel.SetActiveRecursively(true);
	}
	
	void ShowStat() {
		mainPanel.SetActiveRecursively(false);
		statPanel.SetActiveRecursively(true);
	}
	
	public void ShowMainMenu() {
		mainPanel.SetActiveRecursively(true);
		InitGame();
	}
	
	public void ShowFreePanel() {
		freePanel.SetActiveRecursively(true);
	}
	
	public bool GetTreasureBox {
		get { return bGetTreasureBox;}
		set { bGetTreasureBox = value;}
	}
	
	/// <summary>
	/// Base duration plus the bonus from item20033; the other two durations use item20035 and
	/// item20034.
	/// </summary>
	public float MagnetLastTime {
		get {return magnetLastTime+PersistValues.item20033.DelayValue;}
	}
	
	public float AccelerationLastTime {
		get {return accelerationLastTime+PersistValues.item20035.DelayValue;}
	}
	
	public float InvincibleLastTime {
		get {return invincibleLastTime+PersistValues.item20034.DelayValue;}
	}
	
	void WatchVideoFinish() {
		PersistValues.addGold(2000);
	}
}
