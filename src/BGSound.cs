/*
 * Keeps a single audio object alive across scene loads and exposes its sources through Instance.
 * Engine sound is four looping sources whose pitch and volume follow CurentSpeed relative to
 * MAXSPEED; another script must write CurentSpeed and IsACCELARATING. The blend only runs between
 * StartCarEngineSound and StopCarEngineSound.
 */
using UnityEngine;

public class BGSound : MonoBehaviour
{
    private static BGSound instance = null;
    public static BGSound Instance
    {
        get{ return instance; }
    }

    public AudioSource sound1, BTSound, playarea, CarSkidMusic, CarCollision;
    public AudioSource HighAcc, LowAcc, HighDicc, LowDicc;
   
    public int MAXSPEED = 270;
    private bool EngineSoundOnOff;

    public float CurentSpeed;
    public bool IsACCELARATING;

  
 
   
    
    void Awake()
    {
        // A later copy destroys itself and returns before DontDestroyOnLoad, so the first instance
        // stays the only one.
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);
    }
    void Start()
    {
        HighAcc.minDistance = 5f;
        LowAcc.minDistance = 5;
        HighDicc.minDistance = 5;
        LowDicc.minDistance=5;
        HighAcc.dopplerLevel = 0;
        LowAcc.dopplerLevel = 0;
        HighDicc.dopplerLevel = 0;
        LowDicc.dopplerLevel = 0;
    }
    void Update()
    {
        if (EngineSoundOnOff)
        {

            // With MAXSPEED 270 and CurentSpeed 54, the low sources play at pitch 1.0 and the high
            // ones at 0.2, and HighAcc fades in to 0.2 while HighDicc fades out to 0.8.
            LowAcc.pitch = CurentSpeed / MAXSPEED * 5f;
            LowDicc.pitch = CurentSpeed / MAXSPEED * 5f;
            HighAcc.pitch = CurentSpeed / MAXSPEED;
            HighDicc.pitch = CurentSpeed / MAXSPEED;
            HighAcc.volume = CurentSpeed / MAXSPEED;
            HighDicc.volume = 1 - CurentSpeed / MAXSPEED;
            
            
            if (IsACCELARATING)
            {
                // MAXSPEED / 5 is integer division (54 for 270); at speed 27 LowAcc is 0.5 and
                // LowDicc 0.5. Above that speed the low volumes keep their last values.
                if (CurentSpeed <= MAXSPEED / 5)
                {
                    LowAcc.volume = CurentSpeed / (MAXSPEED / 5);
                    LowDicc.volume = 1 - (CurentSpeed / (MAXSPEED / 5));
                }
            }
            else
            {
                LowAcc.volume = 0;
                LowDicc.volume = 0;
            }
        }
        
          
    }

   
    public void bgPlay()
    {
        sound1.Play();
    }
    public void bgStop()
    {
        sound1.Stop();
    }
    
  
    public void playAreaPlay()
    {
        playarea.Play();
    }
    public void playAreaStop()
    {
        playarea.Stop();
    }

    public void BTEffect()
    {
        BTSound.Play();
    }

    public void CarCollisionPlay()
    {
        CarCollision.Play();
    }
    public void StartCarEngineSound()
    {
        // Doppler is turned on only while the engine plays; Start and StopCarEngineSound set it to
        // 0.
        HighAcc.dopplerLevel = 1;
        LowAcc.dopplerLevel = 1;
        HighDicc.dopplerLevel = 1;
        LowDicc.dopplerLevel = 1;
        HighAcc.Play();
        LowAcc.Play();
        HighDicc.Play();
        LowDicc.Play();
        EngineSoundOnOff = true;
      
    }
    public void StopCarEngineSound()
    {
        HighAcc.dopplerLevel = 0;
        LowAcc.dopplerLevel = 0;
        HighDicc.dopplerLevel = 0;
        LowDicc.dopplerLevel = 0;
        HighAcc.Stop();
        LowAcc.Stop();
        HighDicc.Stop();
        LowDicc.Stop();
        EngineSoundOnOff = false;
    }
   
    
}
