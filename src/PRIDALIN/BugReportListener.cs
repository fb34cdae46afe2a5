/*
 * Keeps one listener alive across scene loads and opens the bug reporter on a gesture: four or
 * more touches held for over a second on touch platforms, or the End key elsewhere. Start claims
 * the static slot, calls Init on InputX and destroys any later copies. After opening the reporter,
 * Update disables the component and re-enables it a second later through Invoke. Update does
 * nothing while the reporter is visible.
 */
using UnityEngine;

namespace PRIDALIN
{
    public class BugReportListener : MonoBehaviour
    {


        /// <summary>
        /// Set by the first instance to run Start.
        /// </summary>
        public static BugReportListener Instance;

        public BugReportListener()
        {
        }

        void Start()
        {
            if (Instance == null)
            {
                Instance = this;//if doesn't exist, it will be null

                InputX.Instance.Init();
                DontDestroyOnLoad(gameObject);//don't destroy in the game
            }
            else if (Instance != this)
            {
                Destroy(gameObject);//destroy duplicated instances
            }
        }
        //-----------sensors
        Vector3 _lastAccelerometer;

        float timeAccStarted;
        bool counterStarted = false;

        //------bug reporter
        int _isTouch = 0;
        /// <summary>
        /// Cached result: 0 means not yet checked, 1 means not touch, 2 means touch.
        /// </summary>
        private bool isTouch
        {
            get
            {
                if (_isTouch == 0)
                {
                    RuntimePlatform platform = Application.platform;
                    print(platform);
                    if (platform == RuntimePlatform.Android ||
                       platform == RuntimePlatform.BB10Player ||
                       platform == RuntimePlatform.IPhonePlayer ||
                       platform == RuntimePlatform.WP8Player)
                        _isTouch = 2;
                    else
                        _isTouch = 1;
                }
                return _isTouch == 2;
            }
        }

        private bool isTouchDevice()
        {
            return isTouch;
        }

        void Update()
        {

            if (PRIDALINBugReporter.Instance.isVisible)
                return;

            if (isTouchDevice())
            {
                if (Input.touches.Length >= 4)
                {
                    // Example: four touches first seen at 10.0s start the timer, and the reporter
                    // opens on the first frame after 11.0s with four still held.
                    if (!counterStarted)
                    {
                        timeAccStarted = Time.realtimeSinceStartup;
                        counterStarted = true;
                    }
                    else if (Time.realtimeSinceStartup - timeAccStarted > 1)
                    {
                        PRIDALINBugReporter.Instance.ShowBugReporer();
                        counterStarted = false;
                        enabled = false;
                        // Invoke still fires on a disabled component, so EnableMe runs after one
                        // second.
                        Invoke("EnableMe", 1);
                    }
                }
                else
                {
                    counterStarted = false;
                }
                return;
            }

            // GetKey is true on every frame the key is held, so the disable pause stops the
            // reporter reopening each frame.
            if (Input.GetKey(KeyCode.End))
            {
                PRIDALINBugReporter.Instance.ShowBugReporer();
                counterStarted = false;
                enabled = false;
                Invoke("EnableMe", 1);
            }
        }

        void EnableMe()
        {
            enabled = true;
        }
    }

}
