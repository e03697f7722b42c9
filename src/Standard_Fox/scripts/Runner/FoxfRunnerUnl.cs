/*
 * Moves a runner character along a track of numbered waypoint children under "PointsToGo". It
 * advances an invisible rail transform toward each point and steers a CharacterController child
 * relative to that rail. Start records the spawn pose and speed, _Start looks up scene objects by
 * tag and finally clears dontUpdate so Update starts running, and resetScene restores per-run
 * state. Each Update picks the next two waypoints, bends the heading through a moving curve target
 * near a corner, and hands the resulting velocity to move. move mixes tilt or keyboard steering
 * with jumps, slides and boost, while coroutines animate camera field of view, speed ramps and
 * slide-distance mission progress.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class FoxfRunnerUnl : FoxfRunner {

	private AnimationFoxUnl  animScriptUnl;
	public  bool boostStateUNL;
	private FoxChocaCon foxChoca;
	private DieWindow dieWin;
	/// <summary>
	/// Set by the field-of-view coroutines once placaje is true; while set, Update returns at once
	/// and the runner stops moving.
	/// </summary>
	public bool placajeFOV;
	public bool extralife;
	public  bool agility;
	private bool isGlobalMode;
	private scoreGlobalUNL  globalScoreUNL;
	
	private Animation mComplete;
	
	/// <summary>
	/// Grows by speed*20/30 each time a slide starts; CheckMissions reads it as mission progress.
	/// </summary>
	private float metersSlide;
	
	/// <summary>
	/// Halos are shown by activateAgility, while the movement effects in agility_movs are switched
	/// on and off by move according to steering strength.
	/// </summary>
	private GameObject[] agility_halos;
	private GameObject[] agility_movs;


	/// <summary>
	/// Puts the runner back at the pose captured in Start, so Start must have run first. dontUpdate
	/// stays true, so Update does nothing until _Start clears it again.
	/// </summary>
	public override void resetScene()
	{
		metersSlide = 0;
		boostStateUNL = false;
		placajeFOV = false;
		extralife = false;
		agility = false;
		isGlobalMode = false;
		findNext = true;
		dontUpdate = true;
		firstTimeOrientation= true;
		
		gameObject.SetActiveRecursively(true);
		
		transform.position = mInitPos;
		transform.rotation = mInitRot;

		placaje = false;
		saltando = false;
		isGyro = false;
		velocityJump = 0;	
		isDown = false;
		stopDesliz = false;
		isDownTime = 0;
		placaje = false;
		saltando  = false;
		turbing = false;
		waitInit = 0;
		success = false;
		
		onceScore = false;
		isGlobalAvalible = false;
		isChoqueMalo1 = false;
		isChoqueMalo2 = false;
		isChoqueMalo3 = false;
		
		invalidateControlls = false;
		invalidateLeft = false;
		invalidateRight = false;
		invalidateSalto = false;
		invalidateAgacho = false;
		invalidateBoost = false;
		forceSalto = false;
		forceAgacho = false;
		forceBoost = false;
		
		escudo=false;
		isIman = false;
		isAcelerateField = false;
		isDeAcelerateField = false;
		isSumando = false;
		contadorAvalible=false;
		deslizando=false;
		corrienteAire=0;
		changeControls = false;
		grass = false;
		rugby = false;
		madera = 0;
		
		saltarB =false;
		agacharseB = false;
		previousXdir = 0;
		isMobile = false;
		isAndroid = false;
		
		isInvisibleBoostUnl = false;
		inHueco = false;
		speed = first_speed;
		
		// Ends speed ramps, field-of-view animations and the CheckMissions loop; each has to be
		// started again for the next run.
		StopAllCoroutines();
	}
	
	/// <summary>
	/// When true, the next Update re-reads the two waypoints ahead of currentNumPoint.
	/// </summary>
	private bool findNext = true;
	private bool dontUpdate = true;
	private bool firstTimeOrientation = true;
	private Vector3 mInitPos;
	private Quaternion mInitRot;
	
	/// <summary>
	/// Cached positions of waypoints currentNumPoint+1 and currentNumPoint+2.
	/// </summary>
	private Vector3 nextPosition;
	private Vector3 nextNextPosition;
	private float first_speed;
	
	/// <summary>
	/// Captures the spawn pose and the unboosted speed that resetScene restores.
	/// </summary>
	override public void Start () {		
		mInitPos = transform.position;
		mInitRot = transform.rotation;	
		first_speed = this.speed;
	}
	
	/// <summary>
	/// dontUpdate is cleared only at the end, so Update never runs against half-gathered
	/// references.
	/// </summary>
	override public void _Start () {
		
		cam = GameObject.FindWithTag("gameCam").GetComponent(typeof(Camera)) as Camera;
		agility_halos = GameObject.FindGameObjectsWithTag("AgilityHalo"); 
		for(var i=0;i<agility_halos.Length;i++)
			agility_halos[i].SetActiveRecursively(false);
		agility_movs = GameObject.FindGameObjectsWithTag("AgilityMove"); 
		for(var i=0;i<agility_movs.Length;i++)
			agility_movs[i].SetActiveRecursively(false);

		// Only global score mode tracks missions; stopping by name first keeps a repeated _Start
		// from running two loops.
		var someNode2 =GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
		if(someNode2){
			isGlobalMode = true;	
			globalScoreUNL =  someNode2.GetComponent(typeof(scoreGlobalUNL)) as scoreGlobalUNL;
			StopCoroutine("CheckMissions");
			StartCoroutine("CheckMissions");
		}
		
		
		isMobile = false;
		if(Application.platform == RuntimePlatform.IPhonePlayer){
			isMobile = true;
		}
		if(Application.platform == RuntimePlatform.Android){
			isMobile = true;
			isAndroid = true;
		}
		
		isGyro = Input.isGyroAvailable;
		
		dieWin = GameObject.FindGameObjectWithTag("CrackedScreen").GetComponent(typeof(DieWindow)) as DieWindow;
		
		var audioP = GameObject.FindWithTag("Sounds");
		turboInSound = audioP.transform.Find("sTurboIn").GetComponent(typeof(AudioSource)) as AudioSource;
		turboOutSound = audioP.transform.Find("sTurboOut").GetComponent(typeof(AudioSource)) as AudioSource;
		turboLoopSound = audioP.transform.Find("sTurboLoop").GetComponent(typeof(AudioSource)) as AudioSource;
		finishSound = audioP.transform.Find("finishSound").GetComponent(typeof(AudioSource)) as AudioSource;

		
		
		turboEffect = GameObject.FindWithTag("turboEff");
		turboEffect.SetActiveRecursively(false);

		// The Fantastic quality level takes its boost particles from the BoostP tag, other levels
		// from simpleBoost.
		if(QualitySettings.currentLevel == QualityLevel.Fantastic){
			boostPart = GameObject.FindWithTag("boostPLOW");
			boostPart = GameObject.FindWithTag("BoostP");
		}
		else
			boostPart = GameObject.FindWithTag("simpleBoost");

		boostPart.SetActiveRecursively(false);
		
		dirDesliz = new Vector3(0,0,0);
		xDesliz = 0;	
		
		// original_speed is the base that boost multiplies and that the speed ramps raise.
		original_speed = speed;
		
		escudoGO = GameObject.FindWithTag("EscudoFox");
		if(escudoGO)escudoGO.gameObject.SetActiveRecursively(false);
		
		imanGO = GameObject.FindWithTag("ImanFox");
		if(imanGO)imanGO.gameObject.SetActiveRecursively(false);

		controlsGO = GameObject.FindWithTag("controlsChange");
		if(controlsGO)controlsGO.gameObject.SetActiveRecursively(false);
		success = false;
		
		
		Time.timeScale = 1;
		points = GameObject.Find("PointsToGo").transform;
		
		if (points == null) return;
	
		numPoints = points.childCount;
		
		currentNumPoint=1;
		
		isTurboAvalible = true;
		
		// Waypoint names are "point" plus a three-digit index, so index 1 gives "point001"; the
		// first heading runs from point001 to point002.
		direction_ = (((points.transform.Find("point" + number_zeros(currentNumPoint+1,3)).position - points.transform.Find("point" + number_zeros(currentNumPoint,3)).position))); 
				
		inCurva = false;
		firstCurva = true;
		doSlerp = false;
		
		rail = transform.Find("Rail");
		collision_node = transform.Find("Collision_Node");
		controller = collision_node.GetComponent(typeof(CharacterController)) as CharacterController;
		
		// The rail starts facing the first segment; move uses its axes to turn local steering into
		// world space.
		rail.forward = direction_;
		
		controllTouches = GameObject.Find("ControlTactil").GetComponent(typeof(TouchesGestures)) as TouchesGestures;
		
		forceSalto = false;
			
		var someNode =null as GameObject;
		
		someNode = GameObject.FindGameObjectWithTag("Cont_zap");
		if(someNode){                           	
			contadorZ = someNode.GetComponent(typeof(puntSprites)) as puntSprites;
			contadorAvalible = true;
		}
		animScriptUnl = GameObject.FindWithTag("FoxCollider").transform.GetComponent(typeof(AnimationFoxUnl)) as AnimationFoxUnl;

		foxChoca = GameObject.FindWithTag("FoxCollider").transform.GetComponent(typeof(FoxChocaCon)) as FoxChocaCon;
		dontUpdate = false;
	}

	override public  void setUpAgility(){
		agility_halos = GameObject.FindGameObjectsWithTag("AgilityHalo"); 
		for(var i=0;i<agility_halos.Length;i++)
			agility_halos[i].SetActiveRecursively(false);
		agility_movs = GameObject.FindGameObjectsWithTag("AgilityMove"); 
		for(var i=0;i<agility_movs.Length;i++)
			agility_movs[i].SetActiveRecursively(false);
	}
	
	override public  void setUpFantasma(){
		isInvisibleBoostUnl = true;
		foxChoca.EnterFantasmaUnlSound();
	}
	
	/// <summary>
	/// The ghost flag stays set until the exit sound coroutine has finished.
	/// </summary>
	override public IEnumerator setDownFantasma(){
		yield return StartCoroutine(foxChoca.ExitFantasmaUnlSound());	
		isInvisibleBoostUnl = false;
	}
	
	/// <summary>
	/// move sees boostStateUNL on its next frame and raises speed to 1.7 times original_speed.
	/// </summary>
	override public  void setUpBoost(){
		boostStateUNL = true;
		isInvisibleBoostUnl = true;
		foxChoca.enterFantasmaUnl();
	}
	/// <summary>
	/// boostStateUNL is cleared at once so move starts slowing down, but collisions stay in ghost
	/// mode until exitFantasmaUnl completes.
	/// </summary>
	override public IEnumerator setDownBoost(){
		boostStateUNL = false;
		
		yield return StartCoroutine(foxChoca.exitFantasmaUnl());
		isInvisibleBoostUnl = false;
	}
	/// <summary>
	/// Adds 1 to speed three times, 0.5 s apart. If boosting, both values rise so the boost margin
	/// is kept, e.g. speed 17 and base 10 become 18 and 11.
	/// </summary>
	override public IEnumerator plusFiveSpeed(){
		float plus = 0;
		while(plus<3){
			if(speed == original_speed){
				speed+=1;	
				original_speed = speed;
				plus+=1;
			}
			else{
				original_speed+=1;	
				speed+=1;
				plus+=1;
			}
			yield return new WaitForSeconds(0.5f);
		}
	}

	/// <summary>
	/// Raises speed by 0.3 every 1.2 s with no end, e.g. +3 after 12 s; it runs until stopped, such
	/// as by StopAllCoroutines in resetScene.
	/// </summary>
	override public IEnumerator aumentarVelocidad() {
		while(true){
			if(speed == original_speed){
				speed+=0.3f;	
				original_speed = speed;;
			}
			else{
				original_speed+=0.3f;	
				speed+=0.3f;
			}
			yield return new WaitForSeconds(1.2f);
		}
	}
	
	//	******** Corriente de Aire
	override public  void enterCorriente(float corriente){
		// Added each frame to lateral steering in move, pushing the runner sideways.
		corrienteAire = corriente;	
	}
	
	override public  void enterCorrienteOFF(){
		corrienteAire = 0;	
	}
	
	override public  Vector3 getDirection_(){
		return direction_;	
	}
	
	//********* Zig Zag
	override public void setDeslizando(){
		var mFox = 1;
		if(agility)
			mFox = 2;
		
		var res = new Vector3(0,0,0);
		
		if(!isMobile)
			res.x = Input.GetAxis("Horizontal") *velocidad_giro *mFox;
		else{
			accX = Input.acceleration.x;
			accY = Input.acceleration.y;
			accZ = Input.acceleration.z;
			
			// Sideways tilt in radians, tripled and clamped to ±1, so a tilt of 0.2 rad gives 0.6;
			// agility doubles the result.
			var angleTrue = Mathf.Atan(accX/ (Mathf.Sqrt(accY*accY+accZ*accZ)));
				angleTrue *= 3;
				if(angleTrue>1)angleTrue=1;
			if(angleTrue<-1)angleTrue=-1;
			res.x = angleTrue*velocidad_giro *mFox;;
		}
		xDesliz = res.x;
		deslizando = true;
	}
	
	override public  void ActiveGraphicEscudo(){
			escudo = true;
			if(escudoGO)escudoGO.gameObject.SetActiveRecursively(true);
	}
	
	override public  void DesActiveGraphicEscudo(){
			escudo = false;
			if(escudoGO)escudoGO.gameObject.SetActiveRecursively(false);
			
	}
	override public  void ActivateIman(){
		imanGO.gameObject.SetActiveRecursively(true);
		isIman = true;
	}
	
	override public  void DesActivateIman(){
		imanGO.gameObject.SetActiveRecursively(false);
		isIman = false;
	}
	
	override public void ActivateChangeControls(){
		controlsGO.gameObject.SetActiveRecursively(true);
	}
	
	override public void DesActivateChangeControls(){
		controlsGO.gameObject.SetActiveRecursively(false);
	}

	/// <summary>
	/// Nothing moves until _Start has run and while placajeFOV holds.
	/// </summary>
	override public void Update() {
		if(dontUpdate) return;
		if(placajeFOV) return;

		if (points == null) return;
		
		if(findNext){
			nextPosition = points.transform.Find("point" + number_zeros(currentNumPoint+1,3)).position;
			nextNextPosition = points.transform.Find("point" + number_zeros(currentNumPoint+2,3)).position;
			
			findNext = false;
		}
		
		
		var posicionActual = rail.position;		
		var mDistP = (nextPosition - posicionActual).sqrMagnitude;
		var mdirection_p = (nextPosition) - posicionActual;
		
		// Both sides carry the same positive deltaTime, so this means squared distance under 27,
		// about 5.2 units from the waypoint; with deltaTime zero the test fails.
		if((mDistP*Time.deltaTime)<(30 - 3) *Time.deltaTime)
			inCurva = true;
		
		if(inCurva){

			// The curve target starts at the corner waypoint and then slides along the next
			// segment.
			if(firstCurva == true){
				curva = nextPosition;
				firstCurva = false;
				mdistance = (nextNextPosition - nextPosition).sqrMagnitude;
			}
			var mdirect = nextNextPosition - nextPosition;
			mdistance = mdirect.sqrMagnitude;
			mdirect.Normalize();
			
			// The target runs ahead at 1.25 times speed until it is about 0.71 of the segment
			// length past the corner, since squared lengths are compared, and then at 0.25 times
			// speed.
			if((curva - nextPosition).sqrMagnitude < mdistance/2)
				curva += mdirect*Time.deltaTime *(speed*(1.0f+0.25f));
			else
				curva += mdirect*Time.deltaTime *(speed*0.25f);
			
			mdirection_p = curva - posicionActual;
			
		}
			
		if(inCurva)
		if((curva - posicionActual).sqrMagnitude*Time.deltaTime < 0.01f*speed*speed*Time.deltaTime){
			currentNumPoint++;
			findNext = true;
			firstCurva = true;
			inCurva = false;
		}

		
		// direction_ is the rail velocity at the current speed; move uses it for both rail and
		// character motion.
		mdirection_p.Normalize();
		mdirection_p *= speed;
		
		direction_ = mdirection_p;
		
		move();
	}



	/// <summary>
	/// Called once per Update; builds lateral steering in rail space, applies jump, slide and
	/// boost, then moves the controller and turns the character.
	/// </summary>
	override public  void move(){	

		if(waitInit<1.2f)
			waitInit+=Time.deltaTime;
		
		var mFox =1;
		if(agility==true)
			mFox = 2;	

		Vector3 direction = new Vector3(0,0,0);
		
		if(isMobile){

			float angleTrue;
			if(isAndroid){
				angleTrue =  -1 *Input.acceleration.y;
				angleTrue=  Input.acceleration.x;
			}else{
				accX = Input.acceleration.x;                                                     
				accY = Input.acceleration.y;                                                     
				accZ = Input.acceleration.z;   
				angleTrue = Mathf.Atan(accX/ (Mathf.Sqrt(accY*accY+accZ*accZ)));
			}
			
			// Tripled tilt is clamped to ±1.4 normally and ±5 with agility, which also shows
			// movement effects when the tilt reaches 1.
			angleTrue*=3;
			if(agility==false){
				if(angleTrue>0.7f*2)
					angleTrue=0.7f*2;
				if(angleTrue<-0.7f*2)
					angleTrue=-0.7f*2;
			}else{
				if(angleTrue>=1f || angleTrue<=-1f){
					for(var i=0;i<agility_movs.Length;i++)
						agility_movs[i].SetActiveRecursively(true);
				}
				else{
					for(var i=0;i<agility_movs.Length;i++)
						agility_movs[i].SetActiveRecursively(false);
				}
			
				if(angleTrue>5)
					angleTrue=5;
				if(angleTrue<-5)
					angleTrue=-5;
			}
			direction.x =  angleTrue*velocidad_giro;
			
			if(agility)
				direction.x = direction.x *1.2f;
		}else{
			// With agility the keyboard axis is doubled, and effects show at 0.5 or more either
			// way.
			direction.x = Input.GetAxis("Horizontal") *velocidad_giro *mFox;//KEYBOARD
			
			if(agility){
				if(direction.x>=0.5f || direction.x<=-0.5f){
					for(var i=0;i<agility_movs.Length;i++)
						agility_movs[i].SetActiveRecursively(true);
				}else{
					for(var i=0;i<agility_movs.Length;i++)
						agility_movs[i].SetActiveRecursively(false);
				}
			}
		}
		
		// Air current is added before the gating below, so start delay and invalidation cancel it
		// too.
		direction.x = direction.x + corrienteAire;///del state machine
		
		// Steering is ignored during the first second after reset, as waitInit counts up toward
		// 1.2.
		if(waitInit<1 || invalidateControlls==true){
			direction.x = 0;
		}
		
		if(invalidateLeft)
		if(direction.x<0){
			direction.x=0;
		}
		
		if(invalidateRight)
		if(direction.x>0){
			direction.x=0;
		}

		// While sliding sideways, input nudges xDesliz by 0.2 per frame, clamped to ±4; blocked
		// sides zero it as well.
		if(deslizando){
			var facType  = 0.2f;
			if(direction.x>0)
				xDesliz += facType;
			if(direction.x<0)
				xDesliz -= facType;
		
			if(xDesliz>4)xDesliz=4;
			if(xDesliz<-4)xDesliz=-4;
			
			dirDesliz.x = xDesliz;
	
			if(invalidateLeft)
			if(dirDesliz.x<0){
				dirDesliz.x=0;
			}
		
			if(invalidateRight)
			if(dirDesliz.x>0){
				dirDesliz.x=0;
			}
		
			dirDesliz.y = 0;
			dirDesliz.z = 0;
		
			dirDesliz =  rail.TransformDirection(dirDesliz);
		}
		
		// Mirrored controls flip steering here and swap jump and slide below.
		if(changeControls)
			direction.x*=-1;
		
		direction.y = 0;
		direction.z = 0;
		
		direction =  rail.TransformDirection(direction);
		
		saltarB =false;
		agacharseB = false;
	
		if(!isMobile){
			if(Input.GetButtonDown("Fire3"))
				saltarB = true;
		
			if(Input.GetButtonDown("Fire2"))
				agacharseB = true;
		}else{
			if(controllTouches.GetSaltoPressed_())
				saltarB = true;
		
			if(controllTouches.GetSlideDownPressed_())
				agacharseB = true;
		}
		
		if(invalidateControlls==true){
			saltarB = false;
			agacharseB = false;
		}
		
		if(invalidateSalto == true)
			saltarB = false;
		if(invalidateAgacho == true)
			agacharseB = false;
		
		// Forced actions are one-shot and are applied after the invalidation checks, so they win
		// over invalidateSalto and invalidateAgacho.
		if(forceSalto == true){
			saltarB = true;
			forceSalto = false;
		}
		if(forceAgacho == true){
			agacharseB = true;
			forceAgacho = false;
		}

		
		if(changeControls){
			var prevSalto = saltarB;
			var prevAgacho = agacharseB;
			saltarB = prevAgacho;
			agacharseB = prevSalto;
		}

		// On the ground the vertical speed restarts from one frame of gravity; in the air it
		// accumulates and slide input is dropped.
		if(controller.isGrounded){
			velocityJump = 0;
			velocityJump -= gravity * Time.deltaTime;
			saltando = false;
		}else{
			velocityJump -= gravity * Time.deltaTime;
			
			agacharseB = false;
		}

		
		// A slide wins over a jump in the same frame, and neither starts while a slide is running.
		// Each slide adds speed*20/30 meters, e.g. 10 at speed 15.
		if(saltando == false && agacharseB == true && isDown==false){
			isDown = true;

			isDownTime = 0;
			stopDesliz = false;
			changeDeslizDOWN();
			
			metersSlide+= speed * 20.0f/30.0f;
		}else
		if(saltando == false && saltarB == true && isDown==false){

			velocityJump =  jumpSpeed;
			saltando = true;
		}
		
		// A slide ends after 0.7 s or as soon as stopDesliz is set.
		if(isDown == true){
			isDownTime+= Time.deltaTime;
			if(isDownTime>0.7f || stopDesliz==true){
				isDown = false;
				changeDeslizUP();
			}
		}
		
		// While boosted, speed is set to 1.7 times base each frame, e.g. 10 becomes 17.
		// acelerateField is started every frame, but when placaje is false its guard flag makes
		// extra copies return at once.
		if(isTurboAvalible==true){
				
				if((boostStateUNL==true || forceBoost == true) && invalidateBoost==false){
					
					if(turbing==false){
						if(boostPart){
							boostPart.SetActiveRecursively(true);
							turboEffect.SetActiveRecursively(true);
						}
						turboInSound.Play();
						turboLoopSound.Play();
					}
					turbing = true;
					
					speed = original_speed*1.7f;
					StartCoroutine(acelerateField());
				}
			
			else{
				if(turbing==true){
					if(boostPart){
						boostPart.SetActiveRecursively(false);
						turboEffect.SetActiveRecursively(false);
					}
					turboLoopSound.Stop();
					turboOutSound.Play();
				}
				turbing = false;
				StartCoroutine(decelerateField());
				
				isSumando = false;
				
				// After a boost, speed falls by 10 per second on the ground; while jumping or
				// sliding it snaps straight back to base.
				if(speed>original_speed && saltando == false && isDown==false)
					speed -= Time.deltaTime*10;
				else
					speed = original_speed;
			}
		}else
			if(placaje){
				StartCoroutine(decelerateField());
			}
			
			
			
		// Measures how far the rail leads the character along its forward axis. The rail slows to
		// 0.9 times when more than 0.3 ahead and speeds to 1.1 times below that, keeping the gap
		// near 0.3.
		var distZ = Vector3.Dot(rail.position,rail.forward) -Vector3.Dot(collision_node.position,rail.forward);
		
		// A sideways offset of more than 1 unit from the rail sets grass.
		var distRightLeft = Vector3.Dot(rail.position,rail.right) -Vector3.Dot(collision_node.position,rail.right);		
		//debug distancias con grass
		if(Mathf.Abs(distRightLeft) > 1)
			grass = true;
		else
			grass = false;
		
		if(distZ > 0.3f)
			rail.position = rail.position + direction_*0.9f*Time.deltaTime;
		else
		if(distZ < 0.3f)
			rail.position = rail.position + direction_*1.1f*Time.deltaTime;
		else
			rail.position = rail.position + direction_*Time.deltaTime;
		
		Vector3 move_;
		if(deslizando == false)
			move_ = direction + direction_;
		else
			move_ = dirDesliz+ direction_;
		
		move_.y = move_.y + velocityJump;
		
		// Outside a jump, any upward or zero vertical motion becomes a small downward push.
		if(saltando==false){
			if(move_.y>=0)
			move_.y = -0.4f;
		}
		
		// placaje stops all horizontal motion while gravity still applies.
		if(placaje == true){
				move_.x = 0;
				move_.z = 0;
		}
		
		controller.Move(move_ * Time.deltaTime);
		
		if(inCurva == true)	
			rail.forward = direction_;
		
		var facetScript  =controller.velocity;
		facetScript.y = 0;
		
		// For the first frames after reset the character turns smoothly toward its velocity, until
		// within 10 degrees.
		if(firstTimeOrientation == true){ 
			
			collision_node.rotation =  Quaternion.Slerp (collision_node.rotation, Quaternion.FromToRotation( Vector3.forward , controller.velocity), 4 * Time.deltaTime);
			if(Quaternion.Angle(collision_node.rotation,Quaternion.FromToRotation( Vector3.forward , controller.velocity) )< 10)
				firstTimeOrientation = false;
				
			
		}else{	

		if(deslizando == true)
			collision_node.forward =  direction + direction_;
		else{
					
			// Facing only updates when horizontal speed is at least speed-3, e.g. 17 at speed 20.
			if(facetScript.sqrMagnitude >= (speed-3)*(speed-3)){
		
				// In slow motion, facing changes only when steering moved by 0.1 or more;
				// otherwise the method returns before storing previousXdir.
				if(Time.timeScale >= 1 || Mathf.Abs(direction.x - previousXdir) >= 0.1f){
				
						if(saltando == true){
						
							collision_node.forward =  facetScript;
						}else
						{
						
							// On the ground the character faces its full velocity unless rising,
							// when only the horizontal part is used.
							if(controller.velocity.y <= 0){
						
								collision_node.forward =  controller.velocity;
							}else
								collision_node.forward =  facetScript;
						}
				
				}else{
					return;
				}
			}
		}
		}
	
		previousXdir = direction.x;
	}
	
	
	/// <summary>
	/// Waits for the turbo intro sound to end, then starts the loop only if still boosting.
	/// </summary>
	override public IEnumerator waitToPlayLoop(){
		while(turboInSound.isPlaying){
				yield return null;
			}
			if(turbing==true)
				turboLoopSound.Play();
	}
	
	override public void move_railCamera(){}
	
	/// <summary>
	/// Left-pads with zeros, e.g. (7, 3) gives "007"; longer strings such as "1234" are unchanged.
	/// </summary>
	override public string number_zeros(System.Object number,int length){
		var res  = "" + number;
		while(res.Length < length){
			res="0" +res;
		}
		return res;
	}
	
	/// <summary>
	/// Length of the segment between the current waypoint and the next.
	/// </summary>
	override public  float getDistance(){
		var end = points.transform.Find("point" + number_zeros(currentNumPoint,3)).position;
		var initial =  points.transform.Find("point" + number_zeros(currentNumPoint+1,3)).position;
		return (initial - end).magnitude;
	}

	/// <summary>
	/// Plays the finish sound at most once per run after success; resetScene clears onceScore.
	/// </summary>
	override public  IEnumerator writeScores() {
		if(success == true &&  onceScore == false){
			onceScore = true;
			
			finishSound.Play();
		}
		return null;
	}
	/// <summary>
	/// Re-enables collisions between layers 8 and 21 after a slide, unless the ghost state is on,
	/// which keeps them ignored.
	/// </summary>
	override public void changeDeslizUP(){
		if(isInvisibleBoostUnl == false)
			Physics.IgnoreLayerCollision(8, 21, false);
	}
	
	/// <summary>
	/// Sliding ignores collisions between layers 8 and 21, except during placaje.
	/// </summary>
	override public void  changeDeslizDOWN(){
		if(placaje == true)
			return;
		Physics.IgnoreLayerCollision(8, 21, true);
	}
	
	
	//****************FOVield
	
	override public  IEnumerator acelerateField(){
		// During placaje the view narrows to 60 at 3 degrees per second, and then placajeFOV stops
		// Update.
		if(placaje == true){
				while(cam.fieldOfView>60){
					cam.fieldOfView -= Time.deltaTime*3;
					yield return null;
				}
				cam.fieldOfView = 60;
				placajeFOV = true;
			yield break;
		}
		
		
		if(isAcelerateField == true)
			yield break;
		// Both flags are set so decelerateField cannot run at the same time.
		isAcelerateField = true;
		isDeAcelerateField = true;
		// Widens by 20 degrees per second toward 85 while raising animation pitch, e.g. 68 to 85
		// in 0.85 s, and stops early once boost ends.
		while(cam.fieldOfView < 85){
			
			if(boostStateUNL==false && forceBoost==false){
			break;
			}
			
			cam.fieldOfView += 20* Time.deltaTime;
			animScriptUnl.pitch += Time.deltaTime *0.3f;
			yield return null;
		}
		
		isAcelerateField = false;
		isDeAcelerateField = false;
	}
		
	override public  IEnumerator decelerateField(){
		if(placaje == true){
				while(cam.fieldOfView>60){
					cam.fieldOfView -= Time.deltaTime*3;
					yield return null;
				}
				cam.fieldOfView = 60;
				placajeFOV = true;
			yield break;
		}
		
		if(isDeAcelerateField == true)
			yield break;
		isDeAcelerateField = true;
		isAcelerateField = true;
		
		// After an extra life the view eases back up to 68 at 3 degrees per second, and the flag
		// is consumed.
		if(extralife==true){
			while(cam.fieldOfView < 68){
				cam.fieldOfView += Time.deltaTime*3;
				yield return null;
			}
			cam.fieldOfView = 68;
			extralife = false;
			isDeAcelerateField = false;
			isAcelerateField = false;
			yield break;
		}
		
		

		// Normally narrows at 20 degrees per second to 68, lowering pitch, then resets pitch to 1.
		while(cam.fieldOfView > 68){
			cam.fieldOfView -= Time.deltaTime*20;
			animScriptUnl.pitch -= Time.deltaTime *0.3f;
			yield return null;
		}
		cam.fieldOfView = 68;
		animScriptUnl.pitch = 1;
		isDeAcelerateField = false;
		isAcelerateField = false;
	}
		
	
	/// <summary>
	/// Raises saltarB after a 0.1 s delay and lowers it again one frame later.
	/// </summary>
	override public  IEnumerator retrasoSalto(){	
		yield return new WaitForSeconds(0.1f);
		saltarB = true;
		yield return null;
		saltarB = false;
	}
	
	/********score*global******/
	override public IEnumerator CheckMissions() {

		var loop00 = true;
		
		genericMision mission11 = null;
		if(globalScoreUNL.activeM1.num == 11 && globalScoreUNL.activeM1.estado == 1)
			mission11 = globalScoreUNL.activeM1;
		else 
		if(globalScoreUNL.activeM2.num == 11 && globalScoreUNL.activeM2.estado == 1)
			mission11 = globalScoreUNL.activeM2;
		else 
		if(globalScoreUNL.activeM3.num == 11 && globalScoreUNL.activeM3.estado == 1)
			mission11 = globalScoreUNL.activeM3;
		
		if(mission11!=null)
			mission11.numCompletado = 0;
		
		// Values are truncated, e.g. metersSlide 10.7 stores 10, and a later 20.7 then adds 10.
		int lastmeters = (int)metersSlide; 
		int plusmeters =0;
		// Waits three frames before the first measurement.
		yield return null;
		yield return null;
		yield return null;
		
		 while (loop00) {

		 	plusmeters = (int)(metersSlide-lastmeters);
			
			if(mission11!=null){
				mission11.numCompletado +=plusmeters;
				if(mission11.numCompletado >= 200){
					globalScoreUNL.finishMission(mission11);
					seeCompletedlogo();
					mission11 = null;
				}
			}
			 
			lastmeters = (int)metersSlide;
			yield return new WaitForSeconds(1);
		 }
	}

	override public void seeCompletedlogo(){
	}
		
	
	
	
	/////AGILITY!!!
	override public  void activateAgility(){
		for(var i=0;i<agility_halos.Length;i++)
			agility_halos[i].SetActiveRecursively(true);
	}
	
	override public  void DesactivateAgility(){
		
		for(var i=0;i<agility_halos.Length;i++)
			agility_halos[i].SetActiveRecursively(false);
		for(var i=0;i<agility_movs.Length;i++)
			agility_movs[i].SetActiveRecursively(false);
	}
}
