/*
 * Drives a runner along a path of child transforms named point001, point002 and so on under
 * PointsToGo. A separate rail transform is steered toward the next point, and a
 * CharacterController on a child node follows the rail, offset sideways by keyboard or tilt input.
 * Start gathers scene objects by tag and name and places the runner one unit above its starting
 * point. Update advances the point index through a curve-smoothing target and then calls move each
 * frame. move merges input with the invalidate and force flags and handles jump, crouch and turbo.
 * It starts coroutines that animate camera field of view, pitch and boost scoring, which share
 * guard flags to avoid overlapping runs. Once the last usable point is reached and success is
 * true, writeScores finishes the stage a single time.
 */
using UnityEngine;
using System.Collections;

public class FoxfRunner : MonoBehaviour {

 protected AnimationFox animScript;
 /// <summary>
 /// Raw accelerometer components, refreshed by the tilt steering paths in move and setDeslizando.
 /// </summary>
 protected float accX ;
 protected float accY ;
 protected float accZ ;
 protected bool isGyro; 
 /// <summary>
 /// Parent of the path points; its children are looked up by name, so numPoints (its child count)
 /// bounds the index range.
 /// </summary>
 protected Transform points;
 protected int numPoints;
 /// <summary>
 /// Index of the point the runner last passed; Update reads the points at this index plus 1 and
 /// plus 2.
 /// </summary>
 protected int currentNumPoint;
 /// <summary>
 /// Rail heading toward the current steering target; it is normalized and scaled by speed at the
 /// end of Update, so its length equals speed.
 /// </summary>
 protected Vector3 direction_;
 /// <summary>
 /// inCurva is true while steering toward the moving curva target; firstCurva marks that curva must
 /// be re-seeded at the next point.
 /// </summary>
 protected bool inCurva, firstCurva;
 
 
 /// <summary>
 /// Moving steering target that starts at the next point and slides along the following segment,
 /// rounding the corner.
 /// </summary>
 protected Vector3 curva;
 protected bool doSlerp;
 protected Quaternion slerpRotation;
 protected Vector3 curvaTemp;


 /// <summary>
 /// Multiplies lateral input; e.g. a full keyboard axis of 1 with the default 3 gives a sideways
 /// speed of 3.
 /// </summary>
 public float velocidad_giro = 3; // speed
 public float speed = 3; // speed forward
 /// <summary>
 /// speed as configured at Start; turbo sets speed to this plus 10, and decay stops once speed
 /// drops to or below it.
 /// </summary>
 protected float original_speed;
 public float gravity; // gravity

 public float jumpSpeed = 8.0f;
 /// <summary>
 /// Vertical speed added to the move vector; it is reset on the ground, set to jumpSpeed on a jump
 /// and reduced by gravity each airborne frame.
 /// </summary>
 public float velocityJump=0.0f;

 protected CharacterController controller; 
 protected Transform collision_node, rail, trail;
 
 protected TouchesGestures controllTouches;
 

 public bool isDown= false;
 public bool stopDesliz = false; 
 /// <summary>
 /// Seconds spent crouched; the crouch ends after 0.7 s.
 /// </summary>
 protected float isDownTime= 0.0f;


 public bool placaje=false;
 
 public bool saltando = false; // mientras salta

 public bool turbing=false; //se usa globalmente con el embalaje
 

 /// <summary>
 /// Time since start, capped near 1.2 s; lateral input is ignored while it is below 1 s.
 /// </summary>
 protected float waitInit = 0.0f;

 public bool success = false,onceScore=false; // flags ara indicar el final


 protected ScoreManagerGlobal scoreGlobal;
 protected bool isGlobalAvalible = false;
 

 protected StageScore scoreLocal;
 

 public bool isChoqueMalo1=false,isChoqueMalo2=false,isChoqueMalo3=true;
 

 /// <summary>
 /// Squared length of the segment past the next point, used to split curve travel into a fast and a
 /// slow phase.
 /// </summary>
 protected float mdistance;
 


 public bool invalidateControlls=false;
 public bool invalidateLeft = false;
 public bool invalidateRight = false;
 public bool invalidateSalto = false;
 public bool invalidateAgacho=false;
 public bool invalidateBoost = false;

 public bool forceSalto = false;
 public bool forceAgacho = false;
 public bool forceBoost = false;
 
 public bool escudo = false;
 protected GameObject escudoGO;
 protected GameObject imanGO;
 protected GameObject controlsGO;


 public bool isIman = false;

 protected bool isAcelerateField = false;
 protected bool isDeAcelerateField = false;
 protected Camera cam;

 public bool isTurboAvalible=false;

 /// <summary>
 /// Guard for puntosBoost: true while its scoring loop runs, and cleared when turbo is released to
 /// end that loop.
 /// </summary>
 protected bool isSumando = false;

 
 protected puntSprites contadorZ;
 protected bool contadorAvalible;

 public bool deslizando = false;
 /// <summary>
 /// Sliding lateral vector in rail space, built from xDesliz in move.
 /// </summary>
 protected Vector3 dirDesliz;
 protected float xDesliz=0.0f;
 
 /// <summary>
 /// Lateral push added to steering input each frame; set by enterCorriente and zeroed by
 /// enterCorrienteOFF.
 /// </summary>
 protected float corrienteAire = 0;


 public bool changeControls = false;


 

 // PARTICULAS POR TURBO

 protected GameObject boostPart; //particulas cicle
 protected GameObject turboEffect;  //efecto particula

 // SONIDOS POR TURBO 
 protected AudioSource turboInSound,turboOutSound,turboLoopSound;

 //SONIDO DE FINAL
 protected AudioSource finishSound;

 public bool grass = false;

 public bool  rugby=false;
 
 public int madera = 0;

 public bool saltarB = false;
 protected bool agacharseB = false;
 /// <summary>
 /// Lateral input at the last frame the body's facing was updated, used to skip facing changes on
 /// small input changes.
 /// </summary>
 protected float previousXdir;
 protected bool isMobile = false;
 protected bool isAndroid = false;


 public virtual void enterCorriente (float corriente) {
  corrienteAire = corriente;
 }

 public virtual void enterCorrienteOFF () {
  corrienteAire = 0;
 }


 public virtual Vector3 getDirection_(){
  return direction_;
 }

 /// <summary>
 /// Turns on sliding and seeds xDesliz from current input: the keyboard axis, or on mobile the tilt
 /// angle atan(x / sqrt(y² + z²)) tripled and clamped to ±1.4. E.g. a 0.3 rad tilt gives 0.9, and
 /// times velocidad_giro 3 gives 2.7. Unlike move, Android uses the same angle formula here.
 /// </summary>
 public virtual void setDeslizando(){
  Vector3 vdesliz = new Vector3(0,0,0);
  if(!isMobile)
   vdesliz.x = (Input.GetAxis("Horizontal")*velocidad_giro);
  else{
   accX = Input.acceleration.x;
   accY = Input.acceleration.y;
   accZ = Input.acceleration.z;

   float accxcalcmobile = Mathf.Atan(accX / Mathf.Sqrt(accY * accY + accZ * accZ));  

   accxcalcmobile *=3;

   if( accxcalcmobile > 1.4f)
    accxcalcmobile = 1.4f;
   if( accxcalcmobile < -1.4f)
    accxcalcmobile = -1.4f;

   vdesliz.x = accxcalcmobile * velocidad_giro;
  }


  xDesliz = vdesliz.x;

  deslizando = true;
 }
 
public bool isBoost = false;

protected PauseButton pause;
 
 public bool isInvisibleBoostUnl = false;

 public bool inHueco = false;

     // Use this for initialization
	public virtual void Start ()
     {

		isBoost = false;
		// The PAUSE-tagged object must exist; Update checks its isPaused every frame.
		pause  = (PauseButton) GameObject.FindWithTag("PAUSE").GetComponent(typeof(PauseButton));

	       isMobile = false;
		// iPhone and Android both count as mobile; only Android also sets isAndroid, which move
		// uses to pick raw tilt instead of the angle formula.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			isMobile = true;
		}

		if(Application.platform == RuntimePlatform.Android)
		{
			isMobile = true;
			isAndroid = true;
		}

	       isGyro =  Input.isGyroAvailable;


         

//******************************************************
//
//		SONIDOS PARTICULAS ETC AKI INCIO DEL NIVEL
//
//******************************************************

		GameObject contanedorSound = GameObject.FindWithTag("Sounds");

		turboInSound = (AudioSource) contanedorSound.transform.Find("sTurboIn").GetComponent(typeof(AudioSource));
		turboOutSound = (AudioSource) contanedorSound.transform.Find("sTurboOut").GetComponent(typeof(AudioSource));
		turboLoopSound = (AudioSource) contanedorSound.transform.Find("sTurboLoop").GetComponent(typeof(AudioSource));

		finishSound = (AudioSource) contanedorSound.transform.Find("finishSound").GetComponent(typeof(AudioSource));;




		turboEffect = GameObject.FindWithTag("turboEff");
		turboEffect.SetActiveRecursively(false);

  // At the Fantastic quality level the boostPLOW effect is used and every simpleBoost object is
  // hidden; otherwise the reverse. The chosen effect is then hidden too until turbo is active.
  if(QualitySettings.currentLevel == QualityLevel.Fantastic){ // 30 miliss
   boostPart =  GameObject.FindWithTag("boostPLOW");
   GameObject[] b =  GameObject.FindGameObjectsWithTag("simpleBoost");
   foreach(GameObject go in b)
    go.SetActiveRecursively(false);
  }else{ // 40 miliss
   boostPart = GameObject.FindWithTag("simpleBoost");

   GameObject[] a = GameObject.FindGameObjectsWithTag("boostPLOW");
   foreach(GameObject go in a)
    go.SetActiveRecursively(false);
  }
 
  boostPart.SetActiveRecursively(false);
        

 





     dirDesliz = new Vector3(0,0,0);
     xDesliz = 0;
     cam = Camera.mainCamera;

     // Captured here so that turbo boost and decay are relative to the configured speed.
     original_speed = speed;


     escudoGO = GameObject.FindWithTag("EscudoFox");
     if(escudoGO)
      escudoGO.gameObject.SetActiveRecursively(false);

     imanGO = GameObject.FindWithTag("ImanFox");
     if(imanGO)
      imanGO.gameObject.SetActiveRecursively(false);


     controlsGO = GameObject.FindWithTag("controlsChange");
     if(controlsGO)
      controlsGO.gameObject.SetActiveRecursively(false);



     GameObject scoreGameObj = GameObject.FindWithTag("ScoreManager");
	if(scoreGameObj)
	{
		scoreGlobal = (ScoreManagerGlobal) scoreGameObj.transform.GetComponent(typeof(ScoreManagerGlobal));
		isGlobalAvalible = true;
	}
	   

     success = false;
     // Resets time scale so a run always starts at normal speed.
     Time.timeScale = 1; // asi por defecto

     points =  GameObject.Find("PointsToGo").transform;
     if(points == null)
      return;
     numPoints = points.childCount;
     // Default start index, overridden by the stage's first point when a ScoreLocal object is
     // found.
     currentNumPoint = 1;
     
        

     GameObject scoreLocalGameObj = GameObject.FindWithTag("ScoreLocal");
     if(scoreLocalGameObj)
      {
 	 scoreLocal = (StageScore) scoreLocalGameObj.transform.GetComponent(typeof(StageScore));
	 

	 currentNumPoint = scoreLocal.getFirstPoint();
      }



		isTurboAvalible = scoreLocal.turbo;



     // Places the runner on its start point (e.g. index 5 looks up point005), lifts it one unit
     // and aims the initial heading at the next point.
     transform.position = points.transform.Find("point"+number_zeros(currentNumPoint,3)).position;
     Vector3 startPosition = transform.position;
     startPosition.y = startPosition.y + 1;
     transform.position = startPosition;
     direction_ = points.transform.Find("point"+number_zeros(currentNumPoint+1,3)).position - points.transform.Find("point"+number_zeros(currentNumPoint,3)).position;
     
     inCurva = false;
     firstCurva = true;
     doSlerp = false;

     rail = transform.Find("Rail");
     collision_node = transform.Find("Collision_Node");
     // The CharacterController lives on the Collision_Node child, so movement moves that node
     // while rail is driven separately.
     controller = (CharacterController) collision_node.GetComponent(typeof(CharacterController));
     trail = transform.Find("Trail_prueba");

     controllTouches = (TouchesGestures)GameObject.Find("ControlTactil").GetComponent(typeof(TouchesGestures));

	forceSalto = false;

     GameObject getCont_z = null;
	getCont_z = GameObject.FindGameObjectWithTag("Cont_zap");
	if(getCont_z)
	{
		contadorZ = (puntSprites) getCont_z.GetComponent(typeof(puntSprites));
		contadorAvalible = true;
	 } 
	 
	 animScript = (AnimationFox) GameObject.FindWithTag("FoxCollider").gameObject.transform.GetComponent(typeof(AnimationFox));
     }
     
     public virtual void ActiveGraphicEscudo () {
      escudo = true;
      escudoGO.gameObject.SetActiveRecursively(true);
     }
     public virtual void DesActiveGraphicEscudo () {
      escudo = false;
      escudoGO.gameObject.SetActiveRecursively(false);
     }

     public virtual void ActivateIman () {
      imanGO.gameObject.SetActiveRecursively(true);
      isIman = true;
     }
     public virtual void DesActivateIman () {
      imanGO.gameObject.SetActiveRecursively(false);
      isIman = false;
     }


     public virtual void ActivateChangeControls () {
      controlsGO.gameObject.SetActiveRecursively(true);
     }
     public virtual void DesActivateChangeControls () {
      controlsGO.gameObject.SetActiveRecursively(false);
     }


     	/// <summary>
     	/// Proceeds only when success is true and it has not run before; Update starts it each
     	/// frame once the path is done, and onceScore makes every later start return at once. After
     	/// the finish sound and a 2 s wait it finishes the stage. If a ScoreGlobalUNL object
     	/// exists, it also sets that object's history to 1 and saves it.
     	/// </summary>
     	public
    virtual IEnumerator writeScores() {
              if ( success == true && onceScore == false) {
               onceScore = true;
               finishSound.Play();

               yield return new WaitForSeconds(2);

               scoreLocal.FinishStage();


               	     GameObject globalUNL = GameObject.FindGameObjectWithTag("ScoreGlobalUNL");
			    
			    if(globalUNL){
			     scoreGlobalUNL globalScoreUNL = (scoreGlobalUNL) globalUNL.GetComponent(typeof(scoreGlobalUNL));
			     globalScoreUNL.history = 1;
			      globalScoreUNL.writeToDisk();
			    }

              } 
     }



     public virtual void Update () {

	      bool oke = true;  

		if(pause.isPaused)return;

      if(points == null)
      return;

      

		
     // Stops once point currentNumPoint+2 would be past the child count; e.g. with 10 children the
     // run ends when currentNumPoint reaches 9, since point010 is the last one read.
     if(currentNumPoint+1 >= numPoints ){ 
     	StartCoroutine(writeScores());
     	return;
     }

            Vector3 p_i = points.transform.Find("point"+number_zeros(currentNumPoint+1,3)).position;
            Vector3 p_i1 = points.transform.Find("point"+number_zeros(currentNumPoint+2,3)).position;
            
            Vector3 pos = rail.position;
            float distance = (p_i - pos).sqrMagnitude;
            
            direction_ = p_i - pos;
            
            // Both sides are multiplied by Time.deltaTime, which leaves the comparison unchanged
            // for positive frame times, so the curve starts within about 5.2 units of the next
            // point (5.2² ≈ 27).
            if(distance*Time.deltaTime < 27*Time.deltaTime) // definimos la curva
             inCurva = true;
          
            if(inCurva){
               // On entering a curve, seeds curva at the next point.
               if(firstCurva == oke){
                        curva = p_i;
                        firstCurva = false;
                        mdistance = (p_i1 - p_i).sqrMagnitude;
               }
               
               Vector3 direction = p_i1 - p_i;
                    
               mdistance =  direction.sqrMagnitude;
                                       
               direction.Normalize();

               // curva moves at 1.25 × speed while its squared offset from the next point is under
               // half the segment's squared length (within about 0.71 of the segment), then slows
               // to 0.25 × speed so the rail can catch up.
               if((curva - p_i).sqrMagnitude < mdistance/2)
                curva += (direction*Time.deltaTime*(speed*1.25f));
               else
                curva += (direction*Time.deltaTime*(speed*0.25f));
               
              direction_ = curva - pos;
            }
            // The point counts as passed when the rail is within 0.06 × speed of curva; at speed 3
            // that is 0.18 units (0.0324 squared).
            if(inCurva)
             if((curva - pos).sqrMagnitude*Time.deltaTime  < (0.36f/100)*speed*speed*Time.deltaTime){

               currentNumPoint++;
               firstCurva = true;
               inCurva = false;
               }          
        

      // Scaling the unit heading by speed makes the rail and body advance at speed units per
      // second along the path.
      direction_.Normalize();
      direction_ = direction_ * speed;


		move();
     }
     

    public virtual void move () {
     bool cmv = true;
     
     // Counts up only until 1.2 s, so the value stays small.
     if(waitInit < 1.2f) //tiempo de animacion
      waitInit += Time.deltaTime;

     Vector3 forward = new Vector3(0,0,0);
     
     if(!isMobile){
      forward.x = (Input.GetAxis("Horizontal")*velocidad_giro);
     }else{
      
      float accxcalcmobile = 0;

		// Android uses raw x acceleration and other mobiles use the tilt angle; both are tripled
		// and clamped to ±1.4, giving at most 1.4 × velocidad_giro sideways.
		if(isAndroid){

			accxcalcmobile = Input.acceleration.x;
		}else{
		      accX = Input.acceleration.x;
		      accY = Input.acceleration.y;
		      accZ = Input.acceleration.z;

		      accxcalcmobile = Mathf.Atan(accX / Mathf.Sqrt(accY * accY + accZ * accZ));
		}   

      accxcalcmobile *=3;

      if( accxcalcmobile > 1.4f)
       accxcalcmobile = 1.4f;
      if( accxcalcmobile < -1.4f)
       accxcalcmobile = -1.4f;

      forward.x = accxcalcmobile * velocidad_giro;
     }

     forward.x = forward.x + corrienteAire;   
     
     
     // Lateral input is zeroed during the first second and whenever invalidateControlls is set;
     // the left and right flags below cancel only input in their own direction.
     if(waitInit < 1 || invalidateControlls == cmv ){   // si eskivas en el mapita antes de que termine la animacion, nada de correr en linea y atras eh
      forward.x = 0;
     }
     if(invalidateLeft){
      if( forward.x < 0){
       forward.x = 0;
      }
     }
     if(invalidateRight){
      if( forward.x > 0){
        forward.x = 0;
      }
     }

     // While sliding, xDesliz steps 0.2 per frame toward the input's sign and is clamped to ±4;
     // e.g. holding right from 0 reaches 4 after 20 frames. It keeps its value when input stops.
     if(deslizando){
       float PuntoADesplazar = 0.2f;

       if( forward.x > 0)
        xDesliz += PuntoADesplazar;
       if( forward.x < 0)
        xDesliz -= PuntoADesplazar;

       //define limite
       if( xDesliz > 4)
        xDesliz = 4;
       if( xDesliz < -4)
        xDesliz = -4;

       //mete eje x para plano
       dirDesliz.x = xDesliz;

       if(invalidateLeft)
         if( dirDesliz.x < 0)
          dirDesliz.x = 0;

       if(invalidateRight)
         if( dirDesliz.x > 0)
          dirDesliz.x = 0;
       

       // Only x is used; default zeroes y and z before the conversion to rail space.
       dirDesliz.y = default;
       dirDesliz.z = default;

       dirDesliz = rail.TransformDirection(dirDesliz);
     }




     if(changeControls)
      forward.x = forward.x * -1;




     forward.y = 0;
     forward.z = 0;

     // Converts the sideways input from rail-local to world space, along the rail's right axis.
     forward = rail.TransformDirection(forward);

		// Button flags are rebuilt every frame, so each one holds only for the frame a press is
		// read.
		saltarB = false;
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

    
     if(invalidateControlls == cmv){
      saltarB = false;
      agacharseB = false;
     }

     if(invalidateSalto == cmv){
      saltarB = false;
     }
     if(invalidateAgacho == cmv){
      agacharseB = false;
     }

	// Forced actions fire once and clear themselves; because they are applied after the invalidate
	// flags, they override them.
	if(forceSalto){
		saltarB = true;
		forceSalto = false;
	}
	
	if(forceAgacho){
		agacharseB = true;
		forceAgacho = false;
	}

     // Reversed controls swap jump and crouch as well as mirroring steering.
     if(changeControls){ //si hay caca por ahi
      bool tempS = saltarB;
      bool tempA = agacharseB;

      saltarB = tempA;
      agacharseB = tempS;
     }




     // On the ground velocityJump restarts at one frame of gravity, so the body keeps pressing
     // down. In the air it accumulates, pitch drops 0.3 per second and crouch input is discarded.
     if (controller.isGrounded) {

             velocityJump = default;
             velocityJump -= gravity * Time.deltaTime;

             saltando = false;

        }else{
             animScript.pitch = animScript.pitch - Time.deltaTime*0.3f;
            velocityJump -= gravity * Time.deltaTime;

						agacharseB = false;

        }





   // Nested ifs: the else after the empty statement belongs to if(agacharseB). As a result, crouch
   // wins over jump when both are pressed, neither starts mid-jump, and a jump is refused while
   // crouched.
   if(!saltando)
    if(agacharseB) 
     if(!isDown){
      isDown = true;
      isDownTime = default;
      stopDesliz = false;
      // Crouching turns off collisions between layers 8 and 21 until changeDeslizUP restores them.
      changeDeslizDOWN();

     }
     else;
    else     
     if(saltarB) 
      if(!isDown){
      velocityJump = jumpSpeed;
      saltando = true;
       }




    if(isDown){
     isDownTime += Time.deltaTime;
    
     // The crouch ends after 0.7 s, or early when stopDesliz is set.
     if( isDownTime > 0.7f || stopDesliz)   
     {
        isDown = false;
      changeDeslizUP();
     
     } 
     
    }





	if(isTurboAvalible){

		bool boostState = false;

		if(!isMobile)
		     boostState = Input.GetButton("Fire1");
		else
		     boostState = controllTouches.boostState;
		
     // forceBoost keeps turbo on without input; invalidateBoost blocks both.
     if((boostState || forceBoost == cmv) && !invalidateBoost){

       // Particles and sounds start only on the frame turbo begins.
       if(!turbing){
	        if(boostPart){
				boostPart.SetActiveRecursively(true);
				turboEffect.SetActiveRecursively(true);
		}
			turboInSound.Play();
			turboLoopSound.Play();
       }

	     turbing = true;

       // Started every frame, but puntosBoost returns at once while its loop runs, and
       // acelerateField does the same while its guard flags are set, unless placaje is on.
       StartCoroutine(puntosBoost());

    	 // Speed jumps straight to original_speed + 10 while boosting.
    	 speed = original_speed + 10;

       StartCoroutine(acelerateField());
      

      }
      else{
	      
			if(turbing == cmv){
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

	    // Off turbo, speed decays 10 per second while running on the ground uncrouched; e.g. from
	    // 13 with an original of 3 it takes about a second. The last step may go slightly below
	    // original_speed.
	    if(!(speed <= original_speed))
       if(!saltando)
       if(!isDown)
	    	    speed -= Time.deltaTime*10;
    
      }   

	}else
	{
	       StartCoroutine(decelerateField());
	}




     // Offsets of the rail from the body, along and across the rail's heading.
     float diffJZ = Vector3.Dot(rail.position, rail.forward) - Vector3.Dot(collision_node.position, rail.forward);
     float diffJX = Vector3.Dot(rail.position, rail.right) - Vector3.Dot(collision_node.position, rail.right);

     // grass is true when the body is more than one unit to either side of the rail.
     if(Mathf.Abs(diffJX) > 1)
      grass = true;
     else
      grass = false;
      

     // The rail slows to 0.9 × speed when more than 0.3 ahead of the body and speeds up to 1.1 ×
     // otherwise, keeping the two close; plain speed applies only at exactly 0.3.
     if(diffJZ > 0.3f )
      rail.position = rail.position + (direction_)*0.9f*Time.deltaTime;
     else if(diffJZ < 0.3f )
      rail.position = rail.position + (direction_)*1.1f*Time.deltaTime;
     else
      rail.position = rail.position + (direction_)*Time.deltaTime;



     Vector3 moveDirection;

    if(!deslizando)
     moveDirection = (forward) + direction_;
    else
     moveDirection = (dirDesliz) + direction_;
     
     moveDirection.y = moveDirection.y + velocityJump;
     
 // Check that the foxy is grounded. If not, it will continue to accelerate downwards as it will keep getting pulled down by gravity
   if(!saltando)
     if (moveDirection.y >= 0) moveDirection.y = -0.4f; // Making it stickier to the ground. -0.4f considered a good amount.
     


// While placaje is set, only vertical motion is applied.
if(placaje == cmv){
    moveDirection.x = 0;
    moveDirection.z = 0;
}   
     // Scaled by frame time because every component is a per-second rate.
     controller.Move(moveDirection*Time.deltaTime); 

     trail.position = collision_node.position;

     rail.forward = direction_;
     trail.forward = direction_;

	// While sliding, the body first faces its slide heading. Further turning stops unless
	// horizontal speed is at least speed - 3 (a check skipped while sliding), time is not slowed,
	// and lateral input has changed by 0.1 or more since the last turn.
	Vector3 velocitySpeed = controller.velocity;

    velocitySpeed.y = 0;
    if(deslizando){
      collision_node.forward = dirDesliz + direction_;
      collision_node.forward = collision_node.forward.normalized;
    }else
     if(velocitySpeed.magnitude < speed -3) return;

     if(Time.timeScale < 1) return;

     if(Mathf.Abs(forward.x - previousXdir) < 0.1f) return;        //MOVEX

    // On the ground the body faces its velocity only when moving upward; mid-jump it faces its
    // horizontal velocity.
    if(saltando == default){
     if(controller.velocity.y > 0)
     {
        collision_node.forward = controller.velocity;
        collision_node.forward = collision_node.forward.normalized;
     }
     }else{
      collision_node.forward = velocitySpeed;
      collision_node.forward = collision_node.forward.normalized;
     }

      // Recorded only after a turn, so the 0.1 threshold compares against the input at the last
      // turn.
      previousXdir = forward.x;
	} // YA NO MUEVE EL RAIL CAMERA

       /// <summary>
       /// Waits frame by frame until the turbo start sound ends, then starts the loop only if turbo
       /// is still on.
       /// </summary>
       public virtual IEnumerator waitToPlayLoop () {
       

        
	      while(turboInSound.isPlaying){
	       yield return null;
	      }

	      if(turbing == true)
	       turboLoopSound.Play();
        
       }

    public virtual void move_railCamera () {
    
    }
    
    /// <summary>
    /// Left-pads the number's text with zeros to the given length; e.g. (7, 3) gives "007", and
    /// longer text such as 1234 is returned unchanged.
    /// </summary>
    public virtual string number_zeros (object number, int length) {
    string numberAsString = string.Empty + number;
        
    while (numberAsString.Length < length) {
      numberAsString = "0" + numberAsString;
    }
    return numberAsString;
     }

    /// <summary>
    /// Length of the segment from the current point to the next.
    /// </summary>
    public virtual float getDistance () {
        Vector3 p_i = points.transform.Find("point"+number_zeros(currentNumPoint,3)).position;
        Vector3 p_i1 = points.transform.Find("point"+number_zeros(currentNumPoint+1,3)).position;
    
        return (p_i1 - p_i).magnitude;
    }
     
  public virtual void changeDeslizUP() {
      Physics.IgnoreLayerCollision(8,21, false);
  } 
  /// <summary>
  /// Skipped while placaje is set, so collisions stay on.
  /// </summary>
  public virtual void changeDeslizDOWN() {
   if(placaje)return;
      Physics.IgnoreLayerCollision(8,21, true);
  }   
     
  /// <summary>
  /// With placaje set, it eases field of view down to 60 at 3 per second. Otherwise it raises field
  /// of view by 20 per second, and pitch by 0.3 per second, up to 85 while turbo input or
  /// forceBoost holds. It sets both guard flags, so decelerateField cannot start until it ends, and
  /// clears them when it stops.
  /// </summary>
  public virtual IEnumerator acelerateField () {
   if(placaje){
   while(cam.fieldOfView > 60){
     cam.fieldOfView = cam.fieldOfView - Time.deltaTime*3;
     yield return null;
    }
    cam.fieldOfView = 60;
    yield break;
   }

    if(isAcelerateField)
     yield break;

    isAcelerateField = true;
    isDeAcelerateField = true;

    while(cam.fieldOfView < 85){ /// de 68 a 85
     bool boostState = false;
     if(!isMobile)
          boostState = Input.GetButton("Fire1");
     else
          boostState = controllTouches.boostState;

     if(!boostState)
      if(forceBoost == default)
      break;
     cam.fieldOfView = cam.fieldOfView + 20*Time.deltaTime;

     animScript.pitch = animScript.pitch + Time.deltaTime*0.3f;

     yield return null;
    }

    isAcelerateField = false;
    isDeAcelerateField = false; 
     
  } 
  /// <summary>
  /// Counterpart of acelerateField: lowers field of view by 20 per second and pitch by 0.3 per
  /// second down to 68, then snaps to 68 and resets pitch to 1. Both flags block acelerateField
  /// meanwhile; e.g. from 85 this takes about 0.85 s.
  /// </summary>
  public virtual IEnumerator decelerateField () {
   if(placaje){
   while(cam.fieldOfView > 60){
     cam.fieldOfView = cam.fieldOfView - Time.deltaTime*3;
     yield return null;
    }
    cam.fieldOfView = 60;
    yield break;
   }

    if(isDeAcelerateField)
     yield break;

    isDeAcelerateField = true;
    isAcelerateField = true;

    while(cam.fieldOfView > 68){
     cam.fieldOfView = cam.fieldOfView - Time.deltaTime*20;
     animScript.pitch = animScript.pitch - Time.deltaTime*0.3f;
     yield return null;
    }

    cam.fieldOfView = 68;

     animScript.pitch = 1;

    isDeAcelerateField = false;
    isAcelerateField = false;
  }    
  

  /// <summary>
  /// Adds one point and refreshes the counter every 0.025 s (at most about 40 per second, fewer at
  /// low frame rates) until isSumando is cleared; a second call while the loop runs ends at once.
  /// </summary>
  public IEnumerator puntosBoost () {
   if(isSumando == default){
    isSumando = true;
    while(isSumando){

     scoreLocal.puntuacion = scoreLocal.puntuacion + 1;
       
       if(contadorAvalible)
       contadorZ.updateNumbers();

     yield return new WaitForSeconds(0.025f);
    }
   }
   yield return null;
  }
  

  /// <summary>
  /// Raises saltarB after 0.1 s and clears it one frame later.
  /// </summary>
  public virtual IEnumerator retrasoSalto () {
    yield return new WaitForSeconds(0.1f);
    saltarB = true;
    yield return null;
    saltarB = false;   
  }   

  // Members the endless runner (FoxfRunnerUnl) overrides; the story runner has no such behaviour.
  public virtual void resetScene () { }
  public virtual void _Start () { }
  public virtual void setUpAgility () { }
  public virtual void setUpFantasma () { }
  public virtual IEnumerator setDownFantasma () { yield break; }
  public virtual void setUpBoost () { }
  public virtual IEnumerator setDownBoost () { yield break; }
  public virtual IEnumerator plusFiveSpeed () { yield break; }
  public virtual IEnumerator aumentarVelocidad () { yield break; }
  public virtual IEnumerator CheckMissions () { yield break; }
  public virtual void seeCompletedlogo () { }
  public virtual void activateAgility () { }
  public virtual void DesactivateAgility () { }
}
