/*
 * Flies a plane-like object forward each frame: throttle and brake values change a speed that is
 * then eased toward a cap, joystick axes set pitch and roll and turn the heading, and the object
 * moves along its own forward axis. Trigger contacts switch gravity and a grounded flag that
 * freezes roll, while tagged ring and speed-up triggers are used up on entry, the speed-up raising
 * the cap for a timed boost. Static flags and values let UI buttons and other scripts feed input
 * to every instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace EVP
{
    public class EngineScript : MonoBehaviour
    {
        public float health;
        //Brake power on the moment
        public static float brakeValue;
        private bool useAccel = true;
        public float AirFriction = 1.0f;
        public float maxSpeed = 50f;
        public float currentSpeed = 50f;
        /// <summary>
        /// Scales both the throttle gain and the brake loss in Update.
        /// </summary>
        public float scaleAvg = 1f;
        //Gyroscope
        private bool Caliberate = true;
        private float CaliberationX;
        private float CaliberationY;
        private string gyroReadings = string.Empty;
        private string accelReadings = string.Empty;
        // Is Plane close to ground
        private bool isGrounded;
        private bool isLeft;
        private bool isRight;
        // evp Controller UI buttons(Race(Gas), Reverse(Breake))
        public static bool racePressed;
        public static bool reversePressed;
        //Player Plane
        public GameObject playerCar;

        /// <summary>
        /// Shared across all instances; Start resets it to 1, so throttle is fully on unless
        /// something lowers it.
        /// </summary>
        public static float throtleValue = 1.0f;

        /// <summary>
        /// Scales a length laid out for a 480-pixel-wide screen to the current width, e.g. 10 on a
        /// 960-pixel screen gives 20.
        /// </summary>
        private float GetValue(float v)
        {
            return (v * Screen.width) / 480.0f;
        }

        /// <summary>
        /// Shared flag flipped by changeJoyStick, with controlText naming the active side.
        /// </summary>
        public static bool leftControls;
        public Text controlText;

        public void changeJoyStick()
        {

            leftControls = !leftControls;

            if (leftControls)
            {
                controlText.text = "Left Controls";
            }
            else
            {
                controlText.text = "right Controls";
            }
        }
        // Use this for initialization
        void Start()
        {
            isLeft = false;
            racePressed = false;
            reversePressed = false;
            throtleValue = 1;
            // Seeds the angles from playerCar; Update then adds yaw to this value and writes all
            // three angles to this object's own transform.
            eulars = new Vector3(playerCar.transform.localEulerAngles.x, playerCar.transform.localEulerAngles.y, playerCar.transform.localEulerAngles.z);
            // Keeps the device screen from dimming during play.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;
        }
        private Vector3 eulars;
        float inputX;
        float inputY;
        float v;
        RaycastHit hit;
        void OnEnable()
        {
            // Re-reads the angles on each enable and clears the grounded flag so roll follows
            // input again until a trigger contact sets it.
            eulars = new Vector3(playerCar.transform.localEulerAngles.x, playerCar.transform.localEulerAngles.y, playerCar.transform.localEulerAngles.z);
            isGrounded = false;
        }

        void Update()
        {

            if (Input.GetKeyDown(KeyCode.C))
            {
                PlayerPrefs.SetString("mode", "tilt");

            }
            //Gas Break
            if (throtleValue > 0 && currentSpeed < maxSpeed)
            {
                // Throttle adds speed only while below maxSpeed, e.g. throttle 1 and scaleAvg 1 at
                // 60 fps add about 0.17 per frame.
                currentSpeed += Time.deltaTime * throtleValue * 10.0f * scaleAvg;
            }
            if (brakeValue > 0)
            {
                currentSpeed -= Time.deltaTime * brakeValue * 10.0f * scaleAvg;
                // Braking is clamped at zero so this step never leaves a negative speed.
                if (currentSpeed < 0f)
                {
                    currentSpeed = 0.0f;
                }
            }

            if (leftControls)
            {
                inputX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
                inputY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
            }
            else
            {
                inputX = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal");
                inputY = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical");
            }

            gyroReadings = Input.gyro.attitude + string.Empty;
            accelReadings = Input.acceleration.z + string.Empty;

            // Pitch is set outright from the vertical axis, up to 80 degrees either way, while yaw
            // builds up at up to 50 degrees per second, so letting go of the stick levels the nose
            // but keeps the heading.
            eulars.x = 80 * inputY;
            eulars.y += Time.deltaTime * inputX * 50;
            // While grounded, roll keeps its last value instead of following the horizontal axis.
            if (!isGrounded)
                eulars.z = -80 * inputX;
            Vector3 forward = transform.TransformDirection(Vector3.forward) * 20;
            Debug.DrawRay(transform.position, forward, Color.red);


            // Eases speed toward maxSpeed every frame whatever the throttle, e.g. speed 50, cap 90
            // and deltaTime 0.02 give 50 + 0.06 × 40 = 52.4; after a boost ends this also pulls
            // speed back down.
            currentSpeed = Mathf.Lerp(currentSpeed, maxSpeed, Time.deltaTime * 3);
            // With gravity off the object also sinks 2 × (1 − speed/max) units per second, e.g.
            // half the top speed sinks 1 unit per second and full speed sinks none; Translate
            // moves in local space.
            Vector3 moveSpeed = Vector3.forward * currentSpeed * Time.deltaTime - (GetComponent<Rigidbody>().useGravity ? Vector3.zero : 2 * Vector3.up * (1 - currentSpeed / maxSpeed) * Time.deltaTime);
            transform.Translate(moveSpeed);
            // Overwrites the whole rotation each frame, so rotation from physics or other scripts
            // does not last.
            transform.eulerAngles = eulars;
        }
        bool ring1;


        bool OneTime;

        void OnTriggerStay(Collider other)
        {
            if (other.gameObject.CompareTag("ring1"))
            {
                return;
            }
            if (other.gameObject.CompareTag("speedUp"))
            {
                return;
            }
            if (other.gameObject.CompareTag("Bullet"))
            {
                return;
            }
            // Any other overlapping trigger counts as ground and turns gravity on, which also
            // stops the sink term in Update.
            isGrounded = true;
            GetComponent<Rigidbody>().useGravity = true;
        }
        void OnTriggerExit(Collider col)
        {
            // Leaving any trigger, rings and speed-ups included, clears grounded and turns gravity
            // off.
            isGrounded = false;
            GetComponent<Rigidbody>().useGravity = false;
        }

        void RingFalse()
        {
            ring1 = false;
        }
        void OnTriggerEnter(Collider col)
        {
            if (col.gameObject.CompareTag("ring1") && ring1 == false)
            {
                ring1 = true;
                // Stops another ring from counting for one second, until RingFalse clears the
                // flag.
                Invoke("RingFalse", 1);
                print("passed through ring");
                col.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
                // The ring1 collider sits on a child; its parent object is the one removed.
                Destroy(col.gameObject.transform.parent.gameObject);
            }
            if (col.gameObject.CompareTag("speedUp") && OneTime == false)
            {
                OneTime = true;
                // Boost adds 40 for 20 seconds and OneTime blocks stacking. EndBoost then takes the
                // 40 off again.
                maxSpeed = maxSpeed + 40;
                Invoke("EndBoost", 20);
                // The first child is shown for the boost and hidden again in EndBoost.
                gameObject.transform.GetChild(0).gameObject.SetActive(true);
                Destroy(col.gameObject);
            }

        }

        void EndBoost()
        {
            OneTime = false;
            // Lowering the cap lets the lerp in Update ease current speed back down.
            maxSpeed = maxSpeed - 40;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }

        public void race_pressed()
        {

            racePressed = true;
        }

        public void race_released()
        {

            racePressed = false;
        }
        public void reverse_pressed()
        {
            reversePressed = true;
        }
        public void reverse_released()
        {

            reversePressed = false;
        }
        public void left_PlaneButton()
        {
            isLeft = true;
        }
        public void leftReleased_PlaneButton()
        {
            isLeft = false;
        }
        public void right_PlaneButton()
        {
            isRight = true;
        }
        public void rightReleased_PlaneButton()
        {
            isRight = false;
        }
    }
}
