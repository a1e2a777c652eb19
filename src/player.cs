/*
 * Runs the player character of an endless runner. Each frame, Update reads device tilt, counts
 * down the power-up timers and rebuilds a local velocity from forward speed and carried-over
 * vertical speed. It then handles the queued jump, turn or slide state, applies gravity and moves
 * the CharacterController, adding the distance moved to the score. Input reaches it through
 * SetAnimationID, and trigger contacts cause deaths, stumbles, pickups, turn zones and tutorial
 * prompts, mostly by calling buttoncontrol.self. The revive coroutines glide the body to a child
 * of the object that killed it. ResetPlayer swaps the model and re-fetches its helpers.
 */
using UnityEngine;
using System.Collections;

public class player : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; other scripts such as scoll reach the one instance through it.
	/// </summary>
	public static player self;

	private CharacterController controller;
	public Transform characterBox;
	/// <summary>
	/// ResetPlayer indexes this array with (int)CharacterEnum, so its order must match the enum;
	/// Awake starts with element 0.
	/// </summary>
	public Transform[] characters;
	private Transform curCharacter;

	/// <summary>
	/// While false, Update returns before doing anything.
	/// </summary>
	public static bool isStart = true;
	public static bool magnet = true;

	/// <summary>
	/// Local-space velocity: z holds the speed, x the steering and y the vertical speed, which
	/// carries over between airborne frames.
	/// </summary>
	private Vector3 moveDirection = Vector3.forward;
	private float speed;
	/// <summary>
	/// Holds the speed from before the boost; the end-of-boost slowdown stops at it and the boost's
	/// end restores it.
	/// </summary>
	private float preSpeed;
	/// <summary>
	/// AddSpeed clamps the normal speed to this, while a boost holds accelerationSpeed (20), which
	/// is far above it.
	/// </summary>
	private const float MAX_SPEED = 8.8f;
	private float initSpeed = 5.5f;
	private float accelerationSpeed = 20.0f;
	private float jumpSpeed = 7.0f;
	private float gravity = 20.0f;
	private Transform tr;
	private bool canSlide = true;
	private bool canControl;

	private float scoreFactor;

	/// <summary>
	/// -1 means running with no request, 0 a jump, 1 a left move, 2 a right move and 3 a slide, as
	/// Update consumes them.
	/// </summary>
	private int animationID = -1;
	private Vector3 moveVec;
	private float dis;
	private float gravityX;

	/// <summary>
	/// Set to 1 when the jump sound plays in the air; the next grounded frame plays the landing
	/// sound and clears it.
	/// </summary>
	private int playLandID = 0;
	/// <summary>
	/// True while inside a turn box trigger; a left or right request then rotates the body 90
	/// degrees instead of shifting it sideways.
	/// </summary>
	private bool ifTurn;
	private Vector3 leftPosition;
	private Vector3 rightPosition;
	private turnBox turnBoxScript;
	/// <summary>
	/// Until this time, grounded frames add a sideways push of 1 unit, to the left when
	/// directionNum is 0 and to the right when it is 1.
	/// </summary>
	private float shiftStopTime = 0.0f;
	private float slideStopTime = 0.0f;
	private Quaternion target;
	private int directionNum = 0;
	
	private bool ifSkill3;
	/// <summary>
	/// skill3Time is an absolute Time.time deadline, but skill4Time is a countdown of seconds left.
	/// </summary>
	private float skill3Time;
	private bool ifSkill4;
	private float skill4Time;

	/// <summary>
	/// Holds off the run animation and air sounds until 0.1 s after a jump or after leaving the
	/// ground.
	/// </summary>
	private float jumpLastTime = 0.0f;
	private bool jumpImmediately = false;
	public Transform lookPoint;
	private GameObject coin;
	/// <summary>
	/// While positive, gravity is skipped, which gives a 0.07 s hang once per airborne spell.
	/// </summary>
	private float jumpstopTime = 0.0f;
	/// <summary>
	/// Counts how long the stumble animation has played; AnimationControl ends it at 2 s.
	/// </summary>
	private float fallTime = 0.0f;
	public SoundPlay soundPlayer;
	public CharacterAnimation animationPlayer;
	public ModelUtil modelUtil;
	public AudioSource backgroundAudio;
	public AudioSource menuAudio;
	public AudioSource eatAudio;
	private Vector3 myPosition;
	private bool ifPlayJumpSound = false;

	/// <summary>
	/// When ifshan is set, ifshan1 and ifshan2 alternate, fading alpha down then up at 4 per
	/// second, so one blink takes about 0.5 s.
	/// </summary>
	private bool ifshan;
	private bool ifshan2;
	private Color mycolor;

	/// <summary>
	/// Respawn target: the first child of the hazard that was hit. toLifeDirection holds the offset
	/// from the body to it.
	/// </summary>
	private Transform newLifeTransform;
	/// <summary>
	/// Reused as a phase timer by the revive coroutines: 0.5 drained at a quarter rate (about 2 s
	/// of gliding), then 10 s after respawn.
	/// </summary>
	private float lifeDunTime;
	private bool ifnewlife;
	private bool ifnewlife2;
	private bool ifnewlife3;
	private smoothfollow smoonthfollowScript;
	private bool ifshan1 = true;
	private bool ifSetRound = true;
	private float currentRotationAngle;
	private float wantedRotationAngle;
	private Vector3 toLifeDirection;
	private int toLifeDirectionid;
	private bool ifTurn2 = true;

	/// <summary>
	/// While set, layers 9, 11 and 12 are ignored; ExecuteRevive sets it and then clears it.
	/// </summary>
	private bool undeadable;
	/// <summary>
	/// Makes the layer 28 trigger act only once, until ResetPlayer or ExecuteRevive clears it.
	/// </summary>
	private bool iffall;

	private bool ifFallSound = true;

	/// <summary>
	/// Movement and scoring happen only while this is true.
	/// </summary>
	private bool isRun = true;
	private bool canBeEaten = false;
	/// <summary>
	/// Starts true, so Update does nothing until setAlive is called.
	/// </summary>
	private bool isDead = true;
	private int nowDeadInt;
	private int turnID;

	private bool ifstop = true;
	/// <summary>
	/// Blocks tilt steering and limits what SetAnimationID accepts.
	/// </summary>
	private bool reviving;
    /// <summary>
    /// Delay after entering a turn box before rotation starts: 2.8 / speed seconds. Since Move uses
    /// speed × 2, the body covers 5.6 units first at any speed; at 5.5 that is about 0.51 s.
    /// </summary>
    private float smalldistanceTime;
    private bool ifsmalldistanceTime;
	private MapManager map;

	/// <summary>
	/// Parents the first character model under the player at the same pose, then caches its
	/// animation, sound and model helpers and the camera follow script.
	/// </summary>
	void Awake()
	{
		self = this;

		tr = transform;
		speed = initSpeed;

		curCharacter = characters[0];
		curCharacter.position = tr.position;
		curCharacter.rotation = tr.rotation;
		curCharacter.parent = tr;
		animationPlayer = curCharacter.GetComponent<CharacterAnimation> ();
		soundPlayer = curCharacter.GetComponent<SoundPlay> ();
		modelUtil = curCharacter.GetComponent<ModelUtil> ();
		controller = GetComponent<CharacterController>();

		smoonthfollowScript = Camera.mainCamera.GetComponent<smoothfollow>();
	}

	void Start()
	{
		// Read in Start rather than Awake, because every object's Awake has run by the time Start
		// runs.
		map = MapManager.self;
	}

	void Update()
	{
        if(!isStart)
			return;

        // Falling below y = -12 while alive ends the run; setting isDead stops the call from
        // repeating.
        if (tr.position.y <= -12 && !isDead)
        {
            buttoncontrol.self.directDead();
            isDead = true;
        }

		if(isDead)
			return;

		// Tilt steering: for example, an acceleration y of -0.2 gives 0.2, which adds 1 to x on
		// the ground (× 5) or 0.5 in the air (× 2.5).
		gravityX = -Input.acceleration.y;

		if (ifshan) {
			if (ifshan1) {
				if (mycolor.a > 0) {
					mycolor.a -= Time.deltaTime * 4;
					modelUtil.SetColor (mycolor);
				} else if (mycolor.a <= 0) {
					ifshan1 = false;
					ifshan2 = true;
				}
			}
			if (ifshan2) {
				if (mycolor.a < 1) {
					mycolor.a += Time.deltaTime * 4;
					modelUtil.SetColor (mycolor);
				} else if (mycolor.a >= 1) {
					ifshan2 = false;
					ifshan1 = true;
				}
			}
		}
		
		// Once the deadline passes, invincibility ends and the opaque material returns; during its
		// last 3 seconds (deadline < now + 3) the model blinks.
		if (ifSkill3) {
			if (skill3Time < Time.time) {
				ifSkill3 = false;
				ifshan = false;
				mycolor.a = 1;
				modelUtil.SetColor (mycolor);
				modelUtil.SetNormalMaterial ();
			} else if(skill3Time < Time.time + 3) {
				ifshan = true;
				buttoncontrol.self.EnablePause();
			}
		}

		// The boost holds speed at 20 until 5 s remain, then lowers it by 5 per second toward
		// preSpeed while blinking. At 5.5 that takes about 2.9 s. At zero it restores preSpeed
		// exactly.
		if (ifSkill4) {
			if (skill4Time > 0) {
				skill4Time -= Time.deltaTime;
				if (skill4Time < 5) {
					if(preSpeed < speed)
						speed -= Time.deltaTime * 5;
					ifshan = true;
				} else {
					speed = accelerationSpeed;
				}
			} else if (skill4Time <= 0) {
				ifSkill4 = false;
				ifshan = false;
				speed = preSpeed;
				mycolor.a = 1;
				modelUtil.SetColor (mycolor);
				modelUtil.SetNormalMaterial ();
				buttoncontrol.self.EnablePause();
			}
		}

		// x resets to 0 each frame because Vector3.forward.x is 0; only y carries over.
		moveDirection = new Vector3 (Vector3.forward.x, moveDirection.y, Vector3.forward.z * speed);

		//jump
		if (controller.isGrounded)
		{
			// On the ground, y is zeroed, so gravity builds up again from rest once airborne.
			moveDirection =  Vector3.forward;
			moveDirection *= speed;
			jumpImmediately = false;
			ifstop = true;
			//move

			if (canControl && !ifSkill4 && !reviving) {
				moveDirection.x += gravityX * 5;
			}

			// Lane drift left by a left or right request made outside a turn box.
			if (Time.time < shiftStopTime)
			{
				if (directionNum == 1)
				{
					moveDirection.x = 1 + moveDirection.x;
				}
				else if (directionNum == 0)
				{
					moveDirection.x = -1 + moveDirection.x;
				}
			}




			// A jump request set in the air stays in animationID until landing, so it fires on the
			// first grounded frame.
			if (animationID == 0)
			{
				moveDirection.y = jumpSpeed;
				
				animationID = -1;
				
				ifFallSound = true;
				
				jumpLastTime = Time.time + 0.1f;
				
				animationPlayer.PlayJump();
			}
			
			if(playLandID == 1)
			{
				soundPlayer.jumpLandSound();
				playLandID = 0;

				if (!reviving && !ifSkill4)
					animationID = -1;
			}

			// Run resumes unless sliding, stumbling, or within 0.1 s after a jump.
			if (animationID != 3 && !animationPlayer.IsPlayingFall() && jumpLastTime < Time.time)
			{
				animationPlayer.PlayRun();
				
				if(!soundPlayer.isRun())
				{
					soundPlayer.runSound();
				}
			}
			// Re-armed on the ground, so each airborne spell plays at most one jump sound.
			ifPlayJumpSound = true;
		}
		else
		{
			if (canControl && !ifSkill4 && !reviving) {
				moveDirection.x += gravityX * 2.5f;
			}

			// The first airborne frame stamps the delay, so drops shorter than 0.1 s make no jump
			// sound.
			if(!jumpImmediately)
			{
				jumpImmediately = true;
				jumpLastTime = Time.time + 0.1f;
			}

			if(jumpLastTime < Time.time)
			{
				soundPlayer.runStop ();

				if(!soundPlayer.isJump() && ifPlayJumpSound)
				{
					soundPlayer.jumpSound();
					ifPlayJumpSound = false;
					smoonthfollowScript.SetHighHeigh();
					playLandID = 1;
				}
				
				// Once per airborne spell, when vertical speed falls below 0.3 (falling included),
				// gravity pauses for 0.07 s.
				if(ifstop && moveDirection.y < 0.3f)
				{
					ifstop = false;
					jumpstopTime = 0.07f;
				}
			}
		}

        if (smalldistanceTime > 0)
        {
            smalldistanceTime -= Time.deltaTime;
        }

		//turn left
		if (animationID == 1)
		{
			if (ifTurn)
			{
				if(ifSetRound == true){
					currentRotationAngle = tr.eulerAngles.y;
					myPosition  = tr.position;
					leftPosition = new Vector3(leftPosition.x,myPosition.y,leftPosition.z);
					SetRound(-90);
					ifSetRound = false;
				}
                if (smalldistanceTime <= 0)
                {
                    // Mathf.LerpAngle clamps t to 1, so below 80 fps the rotation finishes in one
                    // frame. The position lerps from the fixed snapshot, not the current position.
                    currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, Time.deltaTime * 80);
                    tr.rotation = Quaternion.Euler(0, currentRotationAngle, 0);
                    tr.position = Vector3.Lerp(myPosition, leftPosition, Time.deltaTime * 20);

                    // Rounded angles are compared; the + 360 form accepts a current angle one full
                    // turn above the target, such as 270 against -90. On a match the state clears
                    // and the body snaps to the target.
                    if (Mathf.Round(wantedRotationAngle) == Mathf.Round(currentRotationAngle) || Mathf.Round(wantedRotationAngle) + 360 == Mathf.Round(currentRotationAngle))
                    {
                        animationID = -1;
                        ifTurn = false;
                        ifSetRound = true;
                        isRun = true;
                        tr.position = leftPosition;
                    }
                }
			}
			else
			{
				// Outside a turn box, the request becomes a 1 s lane drift.
				shiftStopTime = Time.time + 1.0f;
				directionNum = 0;
				animationID = -1;
			}
		}
		//turn right
		else if (animationID == 2)
		{
			if (ifTurn)
			{

				if(ifSetRound == true){
					currentRotationAngle = tr.eulerAngles.y;
					myPosition  = tr.position;
					rightPosition = new Vector3(rightPosition.x,myPosition.y,rightPosition.z);
					SetRound(90);
					ifSetRound = false;
				}
                if (smalldistanceTime <= 0)
                {
                    currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, Time.deltaTime * 80);
                    tr.rotation = Quaternion.Euler(0, currentRotationAngle, 0);
                    tr.position = Vector3.Slerp(myPosition, rightPosition, Time.deltaTime * 20);

                    if (Mathf.Round(wantedRotationAngle) == Mathf.Round(currentRotationAngle) || Mathf.Round(wantedRotationAngle) + 360 == Mathf.Round(currentRotationAngle))
                    {
                        animationID = -1;
                        ifTurn = false;
                        ifSetRound = true;
                        isRun = true;
                        tr.position = rightPosition;
                    }
                }
			}
			else
			{
				shiftStopTime = Time.time + 1.0f;
				directionNum = 1;
				animationID = -1;
			}
		}
		//slide
		else if (animationID == 3 && canSlide)
		{
			animationPlayer.PlaySlide();

			slideStopTime = Time.time + 0.66f;

			canSlide = false;

			smoonthfollowScript.SetLowheight ();

			soundPlayer.runStop();

			soundPlayer.slipSound();

			ifFallSound = true;
		}

		if (!canSlide && Time.time > slideStopTime)
		{
			canSlide = true;

			animationPlayer.PlayRun();

			animationID = -1;
			
			smoonthfollowScript.SetHighHeigh();
		}
		
		if (jumpstopTime > 0)
			jumpstopTime -= Time.deltaTime;
		// Apply gravity

		else 
			moveDirection.y -= gravity * Time.deltaTime;
		

		
		// Move the controller
		moveDirection = tr.TransformDirection (moveDirection);
		if (isRun)
		{
			// Moves at twice the velocity. The score adds only the world velocity's magnitude ×
			// dt, vertical part included.
			controller.Move(moveDirection * Time.deltaTime * 2);




			buttoncontrol.self.addScore(moveDirection.magnitude*Time.deltaTime);
		}

		AnimationControl();
	}

	/// <summary>
	/// Ignored unless control is on. While reviving or boosting outside a turn box, only a jump
	/// (when not turning) or a slide (when not jumping) is taken. Otherwise a request replaces a
	/// slide, turn or idle state, and during a jump only a turn overrides it. For example, a slide
	/// during a jump is dropped.
	/// </summary>
	public void SetAnimationID(int num)
	{
        if (canControl)
        {

            if (reviving || ifSkill4)
            {
                if (!ifTurn)
                {
                    if (num == 0 && animationID != 1 && animationID != 2)
                        animationID = 0;
                    if (num == 3 && animationID != 0)
                        animationID = 3;
                }
            }
            else if (animationID == 3 || animationID == -1 || animationID == 1 || animationID == 2)
            {
                animationID = num;
            }
            else if (animationID == 0)
            {
                if (num == 1 || num == 2)
                {
                    animationID = num;
                }
            }
            if (animationID == 0 || animationID == 1 || animationID == 2)
            {
                smoonthfollowScript.SetHighHeigh();
            }
        }
	}

    /// <summary>
    /// Leaving a turn box cancels the turn and re-arms the delay for the next box.
    /// </summary>
    void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == 14)
        {
			ifTurn = false;
            ifsmalldistanceTime = true;
        } 
    }

	void OnTriggerEnter(Collider other) 
	{
		// Objects tagged "end" are handled even when dead. Names longer than 3 characters go to
		// MapManager; the rest add distance.
		if(other.gameObject.CompareTag("end"))
		{

		    if (other.gameObject.name.Length > 3)
		    {
				Debug.Log("dis = " + dis);
				dis =0;
		        map.TriggerEnd(other.gameObject);
		    }
		    else
		    {
		        buttoncontrol.self.AddDistance();
		    }

			return;
		}
		// Every other contact is ignored while dead.
		if(isDead)
			return;


         // Skipped under invincibility, boost or grace. When teaching is complete the death flow
         // starts; otherwise the body revives directly.
         if(other.gameObject.layer == 9) { //bigbird
			if(ifSkill3 || ifSkill4 || undeadable)
				return;
			isDead = true;
			animationPlayer.Stop();
			newLifeTransform = other.transform.GetChild (0);
		
			// Any other child name leaves toLifeDirectionid at its previous value.
			if(newLifeTransform.name == "life_zuo"){
				toLifeDirectionid = 1;
			}else if(newLifeTransform.name == "life_you"){
				toLifeDirectionid = 2;
			}
				
			toLifeDirection = newLifeTransform.position - tr.position;
            if (PersistValues.TeachComplete == 1)
            {
                buttoncontrol.self.death();
            }
            else
            {
                buttoncontrol.self.directRevive();
            }
			
			modelUtil.SetNormalMaterial();
			
			if(!soundPlayer.isDead())
			{
				soundPlayer.deadSound();
			}
			
		 }else if (other.gameObject.layer == 10) { //fire
			toLifeDirectionid = 0;			
			isDead = true;
			animationPlayer.Stop();
			newLifeTransform = other.transform.GetChild (0);
			
			toLifeDirection = newLifeTransform.position - tr.position;



            if (PersistValues.TeachComplete == 1)
            {
                buttoncontrol.self.death();
            }
            else
            {
                buttoncontrol.self.directRevive();
            }
			
			modelUtil.SetNormalMaterial();
			
			soundPlayer.burnSound();

		 }else if (other.gameObject.layer == 11){ //stone
			if(ifSkill3 || ifSkill4 || undeadable)
				return;

			newLifeTransform = other.transform.GetChild (0);

			toLifeDirection = newLifeTransform.position - tr.position;
			toLifeDirectionid = 0;
			animationPlayer.PlayFall();

			fallTime = 0.0f;

			buttoncontrol.self.Bandao();
			smoonthfollowScript.ShakeCamera(0);

		 }else if (other.gameObject.layer == 12){ //pig
			// Besides the protections, a slide still in progress also avoids this hazard.
			if(ifSkill3 || ifSkill4 || slideStopTime > Time.time || undeadable)
				return;

			toLifeDirectionid = 0;
			isDead = true;
			animationPlayer.Stop();
			newLifeTransform = other.transform.GetChild (0);
			
			toLifeDirection = newLifeTransform.position - tr.position;


            if (PersistValues.TeachComplete == 1)
            {
                buttoncontrol.self.death();
            }
            else
            {
                buttoncontrol.self.directRevive();
            }

			modelUtil.SetNormalMaterial();

			if (other.tag == "wang")
				soundPlayer.springSound();
			else
				soundPlayer.deadSound ();

		 }else if (other.gameObject.layer == 13){ //coin
			// Deactivating the coin keeps it from being collected twice.
			buttoncontrol.self.AddCoin(1);
			other.gameObject.SetActiveRecursively(false);
			soundPlayer.coinSound();

		 } else if (other.gameObject.layer == 14) { //turnbox
			// During a boost or revive, the turn fires automatically, picked by the box's name;
			// the box supplies both lane targets.
			ifTurn = true;
			ifTurn2 = true;
            ifsmalldistanceTime = true;
			if(ifSkill4 || reviving){
				if(other.name == "TurnBox2"){
					animationID = 2;
				}else if(other.name == "TurnBox1"){
					animationID = 1;
				}
			}
			
			turnBoxScript = other.GetComponent<turnBox>();
			leftPosition = turnBoxScript.GetLeftPosition().position;
			rightPosition = turnBoxScript.GetRightPosition().position;
			
			if(other.tag == "turn1"){
				turnID = 1;
			}else if(other.tag == "turn2"){
				turnID = 2;
			}else if(other.tag == "turn3"){
				turnID = 3;
			}

            // The flag makes the delay set once per entry.
            if(ifsmalldistanceTime)
            {
                smalldistanceTime = 2.8f / speed;
                ifsmalldistanceTime = false;
            }
		} else if (other.gameObject.layer == 28) {
			// Goes straight to buttoncontrol.self.death() with no protection or teaching check,
			// and counts these deaths in nowDeadInt.
			if(iffall == false){
				newLifeTransform = other.transform.GetChild (0);
				
				if(newLifeTransform.name == "life_zuo"){
					toLifeDirectionid = 1;
				}else if(newLifeTransform.name == "life_you"){
					toLifeDirectionid = 2;
				}else{
					toLifeDirectionid = 0;
				}
				
				
				toLifeDirection = newLifeTransform.position - tr.position;
				iffall = true;
				nowDeadInt += 1;
				
				
				isDead = true;
				buttoncontrol.self.death();
			}
        } else if (other.gameObject.layer == 16) { //skill1
			other.gameObject.SetActiveRecursively(false);
			buttoncontrol.self.setSkill1();
        } else if (other.gameObject.layer == 17) { //magnet
            other.gameObject.SetActiveRecursively(false);
            ActiveMagnet();
        } else if (other.gameObject.layer == 18) { //invincible
			
            other.gameObject.SetActiveRecursively(false);
			
			ActiveInvincible();

        } else if (other.gameObject.layer == 19) { //speed
			
            other.gameObject.SetActiveRecursively(false);
			
			ActiveAcceleration();
			
			
        } else if (other.gameObject.layer == 20) { // 00
            buttoncontrol.self.teachPanel.SendMessage("Show00");
        }
        else if (other.gameObject.layer == 21)
        { // 01
            buttoncontrol.self.teachPanel.SendMessage("Show01");
        }
        else if (other.gameObject.layer == 22)
        { // 02
            buttoncontrol.self.teachPanel.SendMessage("Show02");
        }
        else if (other.gameObject.layer == 23)
        { // 03
            buttoncontrol.self.teachPanel.SendMessage("Show03");
        }
        else if (other.gameObject.layer == 24)
        { // 04
            buttoncontrol.self.teachPanel.SendMessage("Show04");
        }
        else if (other.gameObject.layer == 25)
        { // 05
            buttoncontrol.self.teachPanel.SendMessage("Show05");
        }
        else if (other.gameObject.layer == 26)
        { // 06
            buttoncontrol.self.teachPanel.SendMessage("Show06");
        }
        else if (other.gameObject.layer == 27)
        { // 07
            buttoncontrol.self.teachPanel.SendMessage("Show07");
            // The last tutorial prompt restores normal speed and marks teaching complete, which
            // later deaths read.
            speed = initSpeed;
            PersistValues.TeachComplete = 1 ;
        }
        else if (other.gameObject.layer == 29)
        { // 08
            buttoncontrol.self.BeginControl();
        }
		else if (other.CompareTag("treasure box"))
        {
			other.gameObject.SetActiveRecursively(false);
			
			buttoncontrol.self.GetTreasureBox = true;
		}
	}

	public void ActiveMagnet ()
	{
		buttoncontrol.self.setSkill2();
	}

	public void ActiveAcceleration ()
	{
		// The speed from before the boost is saved, so it can be restored when the boost runs out.
		if (!ifSkill4)
			preSpeed = speed;
		buttoncontrol.self.setSkill4();
		ifSkill4 = true;
		skill4Time = buttoncontrol.self.AccelerationLastTime;
		// Switches to the transparent material and caches its color, so the blinking only changes
		// the alpha.
		modelUtil.SetTransparentMaterial();
		mycolor = modelUtil.GetColor();
		smoonthfollowScript.ShakeCamera(6); 
		ifnewlife = false;
		ifnewlife2 = false;
		ifnewlife3 = false;
	}
	
	public void ActiveInvincible()
	{
		buttoncontrol.self.setSkill3();
		ifSkill3 = true;
		// Another pickup moves the deadline to now plus the full duration.
		skill3Time = Time.time + buttoncontrol.self.InvincibleLastTime;	
		modelUtil.SetTransparentMaterial();
		mycolor = modelUtil.GetColor();
	}

	public void setAlive(){
		isDead = false;
	}

	public void setNotAlive(){
		isDead = true;
	}

	private void AnimationControl()
	{
		// The stumble plays for up to 2 s with one fall sound; after that, run resumes.
		if (animationPlayer.IsPlayingFall() && fallTime < 2.0f)
		{
			fallTime += Time.deltaTime;

			if(ifFallSound)
			{
				soundPlayer.fallSound();
				ifFallSound = false;
			}
		}
		else if(animationPlayer.IsPlayingFall())
		{
			animationPlayer.PlayRun();
			ifFallSound = true;
		}
	}

	private void SetRound(float num)
	{
		// Adds to the snapshot angle, so the target can fall outside 0 to 360, such as -90.
		wantedRotationAngle = currentRotationAngle + num;
	}

	/// <summary>
	/// Adds num while below the cap and clamps any overshoot; exactly 7 jumps straight to 8.8. For
	/// example, 8.5 + 0.5 = 9.0, clamped to 8.8.
	/// </summary>
	public void AddSpeed(float num)
	{
		if (speed < MAX_SPEED)
		{
			if(speed == 7)
			{
				speed = MAX_SPEED;
			}else
			{
				speed += num;
			}

		}

		if (speed > MAX_SPEED)
		{
			speed = MAX_SPEED;
		}
	}

	public float GetSpeed()
	{
		return speed;
	}

	public void ResetPlayer(CharacterEnum _character)
	{
		animationPlayer.Stop();

		// Marks the body dead, so Update halts until setAlive; speed starts at 4.5 while teaching
		// is incomplete.
		isDead = true;

		moveDirection = Vector3.forward;
		playLandID = 0;
		speed = initSpeed;


	    if (PersistValues.TeachComplete == 0)
	        speed = 4.5f;


		animationID = -1;
		ifTurn = false;
		directionNum = 0;

		ifPlayJumpSound = false;
		ifSkill3 = false;
		ifSkill4 = false;
		iffall = false;
		modelUtil.SetNormalMaterial();
		ifsmalldistanceTime = true;

		// With no current model, the flags are reset but no model is swapped.
		if(curCharacter == null)
		{
			return;
		}

		npc.self.ResetNpc();

		// The old model is hidden and returned to characterBox. The new one is parented at the
		// player's pose, and its helpers are re-fetched, because other code uses these fields.
		curCharacter.gameObject.SetActiveRecursively(false);
		curCharacter.parent = characterBox;

		curCharacter = characters[(int)_character];
		curCharacter.position = tr.position;
		curCharacter.rotation = tr.rotation;
		curCharacter.parent = tr;

		modelUtil = curCharacter.GetComponent<ModelUtil> ();

		animationPlayer = curCharacter.GetComponent<CharacterAnimation> ();

		soundPlayer = curCharacter.GetComponent<SoundPlay> ();

		switch (_character)
		{
			case CharacterEnum.man:
				break;
			case CharacterEnum.woman:
				break;
			case CharacterEnum.corpse_man:
				break;
			case CharacterEnum.corpse_woman:
				break;
			case CharacterEnum.football_man:
				break;
			default:
				break;
		}

		curCharacter.gameObject.SetActiveRecursively(true);
	}

	public void SetControl(bool _flag)
	{
		canControl = _flag;
	}

	public void EatMy()
	{
		isDead = true;
		eatAudio.Play();
	}

	/// <summary>
	/// Revive with a grace period: reviving limits input until ExecuteRevive ends its blink phase.
	/// </summary>
	public void giveLife(){
		animationID = -1;
		lifeDunTime = 0.5f;
		reviving = true;
		buttoncontrol.self.setBridge();
		ifTurn = false;
		ifSetRound = true;

		StartCoroutine(ExecuteRevive());
	}

	public void reviveWithoutInvincible(){//direct revive
		animationID = -1;
		lifeDunTime = 0.5f;
        // Pause stays disabled until ExecuteDirectRevive re-enables it.
        buttoncontrol.self.DisablePause();
		StartCoroutine(ExecuteDirectRevive());       
	}

    IEnumerator ExecuteDirectRevive()
    {
        // About 2 s (0.5 drained at dt / 4). Each frame moves by the remaining offset × dt, so the
        // gap shrinks roughly exponentially (about 86% covered) before the final snap. The model
        // is kept fully transparent meanwhile.
        while (lifeDunTime > 0)
        {
            lifeDunTime -= Time.deltaTime / 4;

            controller.Move(toLifeDirection * Time.deltaTime);

            toLifeDirection = newLifeTransform.position - tr.position;
            tr.forward = newLifeTransform.forward;
            modelUtil.SetTransparentMaterial();
            mycolor = modelUtil.GetColor();
            mycolor.a = 0;
            modelUtil.SetColor(mycolor);
            if (ifTurn2)
            {
                if (toLifeDirectionid == 1)
                {
                    toLifeDirectionid = 0;
                    ifTurn2 = false;
                }
                else if (toLifeDirectionid == 2)
                {
                    toLifeDirectionid = 0;
                    ifTurn2 = false;
                }
            }
            yield return 1;
        }

        // Snaps to the target, faces its forward direction and hands control back at once, with no
        // grace period.
        if (lifeDunTime <= 0)
        {

            tr.position = newLifeTransform.position;
            soundPlayer.windSound();
            tr.forward = newLifeTransform.forward;
            smoonthfollowScript.setifdead();



            isDead = false;
            reviving = false;
            buttoncontrol.self.EnablePause(); 
            modelUtil.SetNormalMaterial();
            yield return 1;
        }
    }

	 IEnumerator ExecuteRevive()
    {
		while (lifeDunTime > 0)
		{
			lifeDunTime -= Time.deltaTime / 4;

			controller.Move(toLifeDirection * Time.deltaTime);
			
			toLifeDirection = newLifeTransform.position - tr.position;
			tr.forward = newLifeTransform.forward;
			modelUtil.SetTransparentMaterial();
			mycolor = modelUtil.GetColor();
			mycolor.a = 0;
			modelUtil.SetColor(mycolor);
			if(ifTurn2){
				if(toLifeDirectionid == 1)
				{
					toLifeDirectionid = 0;
					ifTurn2 = false;
				}
				else if(toLifeDirectionid == 2)
				{
					toLifeDirectionid = 0;
					ifTurn2 = false;
				}
			}
			yield return 1;
		}

		// Same 2 s glide and snap as the direct revive; the model then fades in at 1 alpha per
		// second.
		if (lifeDunTime <= 0)
		{

			tr.position = newLifeTransform.position;
			soundPlayer.windSound();
			tr.forward = newLifeTransform.forward;
			smoonthfollowScript.setifdead();

			yield return 1;
		}

		while(mycolor.a < 1){
			mycolor.a += Time.deltaTime;
			modelUtil.SetColor(mycolor);
			yield return 1;
		}
        // Alive again, blinking and protected, with a fresh 10 s timer.
        if (mycolor.a >= 1)
        {
            isDead = false;
            ifshan = true;
            undeadable = true;
            iffall = false;

            ifTurn2 = true;
            ifTurn = false;
            ifsmalldistanceTime = true;
            lifeDunTime = 10.0f;
            yield return 1;
        }

		while(lifeDunTime > 0){
			lifeDunTime -= Time.deltaTime;
			// When 4 to 2.5 s remain, blinking and protection end, so the grace lasts about 6 s;
			// the bridge holds until the timer ends.
			if(lifeDunTime < 4 && lifeDunTime > 2.5f){
				ifshan = false;
				mycolor.a = 1;
				modelUtil.SetColor(mycolor);
                modelUtil.SetNormalMaterial();
                reviving = false;
				undeadable = false;
			}
			yield return 1;
		}
		
		if (lifeDunTime <= 0)
		{
			buttoncontrol.self.setnotBridge();
			ifnewlife3 = false;
            buttoncontrol.self.EnablePause(); 
		}
	}
}
