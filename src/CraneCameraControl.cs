/*
 * Follow camera for the object tagged "Vehicle". Each LateUpdate first turns a one-finger drag
 * that starts in a central screen band into decaying yaw and height offsets. It then eases its
 * height and yaw toward the target, sets itself distance units behind it and looks at it. While
 * islevelFial is true the follow step is skipped and the camera orbits the target instead. The
 * target is found in Awake, and working in LateUpdate places the camera after the target has moved
 * that frame.
 */
using UnityEngine;

public class CraneCameraControl : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start.
    /// </summary>
    public static CraneCameraControl Instance;
    public Transform target;

    /// <summary>
    /// Horizontal gap behind the target along its yaw.
    /// </summary>
    public float distance;

    /// <summary>
    /// Height above the target; touch drags change it within 3.5 to 10.
    /// </summary>
    public float height;

    public Vector3 rotationOffSet;

    /// <summary>
    /// Used as a per-second rate times deltaTime in LerpAngle, so larger values catch up faster.
    /// </summary>
    public float rotationDamping;

    public float heightDamping;

	/// <summary>
	/// Chooses between follow mode and orbit mode in the update; Start resets it to false.
	/// </summary>
	public bool islevelFial;

    /// <summary>
    /// These four limits are overwritten in Start from the screen size, so inspector values are
    /// replaced at runtime.
    /// </summary>
    [SerializeField]
    private float XTouchSwipeLowerLimit;
    [SerializeField]
    private float XTouchSwipeHighrLimit;
    [SerializeField]
    private float YTouchSwipeLowerLimit;
    [SerializeField]
    private float YTouchSwipeHigherLimit;
    private TouchPhase _touchPhaseInScreen;
    private bool _bIsTouch;
    private Vector3 _touchPosInScreen;
    private float mf_TimerForCameraChange;
    private int _icurrentInitialCamera;
    private float mf_TargetTimerForCameraChange = 1.0f;


    void Awake()
    {
        TargetGet();
    }
    void Start()
    {
        Instance = this;
        // On a 1920x1080 screen this gives x between 640 and 960 and y between 135 and 972, so a
        // drag must start between one third and one half of the width.
        XTouchSwipeLowerLimit = Screen.width / 3f;
        XTouchSwipeHighrLimit = Screen.width - (Screen.width / 2f);


        YTouchSwipeLowerLimit = Screen.height / 8f;
        YTouchSwipeHigherLimit = Screen.height - (Screen.height / 10f);

		islevelFial = false;
    }

    void TargetGet()
    {
        // Throws if no object has the "Vehicle" tag when the camera awakes.
        target = GameObject.FindGameObjectWithTag("Vehicle").transform;

    }
    void CheckForTouch()
    {
        // Reduces the first touch to a began/moved/ended record in the fields, and _bIsTouch stops
        // a repeated Began or an Ended without a Began from being recorded.
        if (Input.touchCount > 0)
        {
            Touch[] allTouches = Input.touches;
            if (allTouches[0].phase == TouchPhase.Began && _bIsTouch == false)
            {
                _bIsTouch = true;
                _touchPhaseInScreen = TouchPhase.Began;
                _touchPosInScreen = allTouches[0].position;
            }
            else if ((allTouches[0].phase == TouchPhase.Ended || allTouches[0].phase == TouchPhase.Canceled) && _bIsTouch == true)
            {
                _bIsTouch = false;
                _touchPhaseInScreen = TouchPhase.Ended;
                _touchPosInScreen = allTouches[0].position;
            }
            else if ((allTouches[0].phase == TouchPhase.Moved || allTouches[0].phase == TouchPhase.Stationary) && _bIsTouch == true)
            {
                _touchPhaseInScreen = TouchPhase.Moved;
                _touchPosInScreen = allTouches[0].position;
            }

        }
    }




    void LateUpdate()

    {

        // Offsets are updated before positioning so this frame's drag affects this frame's camera.
        OnFreeHandModeTouch();
        UpdateCameraPositionOnLateUpdateForDriverView();


    }




    [SerializeField]
    float mf_FreeHandResponse = 0.1f;
    private bool isSingleTouch;
    Vector3 mv_InitialPos = Vector3.zero;
    private float xDiff, yDiff, xOffset, yOffset;
    void OnFreeHandModeTouch()
    {

        // Any touch count other than one ends the drag, so a second finger cancels it.
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                // The drag only starts if the touch begins inside the band computed in Start.
                if (Input.mousePosition.x > XTouchSwipeLowerLimit)
                {
                    if (Input.mousePosition.x < XTouchSwipeHighrLimit)
                    {
                        if (Input.mousePosition.y > YTouchSwipeLowerLimit)
                        {
                            if (Input.mousePosition.y < YTouchSwipeHigherLimit)
                            {
                                mv_InitialPos = touch.position;
                                isSingleTouch = true;
                            }
                        }
                    }
                }

            }
            else if (touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended)
            {
                isSingleTouch = false;
            }
        }
        else
        {
            isSingleTouch = false;
        }

        if (isSingleTouch)
        {
            // Measures only the movement since the last frame, because the base point is moved to
            // the current position straight after.
            xDiff = Input.mousePosition.x - mv_InitialPos.x;
            yDiff = Input.mousePosition.y - mv_InitialPos.y;
            mv_InitialPos = Input.mousePosition;

            // Below the threshold the previous offset is kept, so it keeps decaying rather than
            // jumping to zero.
            if (Mathf.Abs(xDiff) > 0.001f)
            {
                xOffset = xDiff * mf_FreeHandResponse;
            }

            if (Mathf.Abs(yDiff) > 0.001f)
            {
                yOffset = yDiff * mf_FreeHandResponse;

            }
        }
        // Decays by 10% per frame whether or not a finger is down: an offset of 5 becomes 4.5,
        // then 4.05, so the rate depends on frame rate.
        xOffset *= 0.9f;
        yOffset *= 0.9f;



        // Pitch is set to 0 right after, so only yaw keeps the drag; dragging right lowers
        // rotationOffSet.y, which the follow step subtracts from the target's yaw.
        rotationOffSet.x -= yOffset;
        rotationOffSet.y -= xOffset;
        rotationOffSet.x = 0f;

        // Dragging up lowers the camera: with height 5 and yOffset 2 the result is 3, which the
        // clamp raises to 3.5.
        height -= yOffset;
        height = Mathf.Clamp(height, 3.5f, 10f);

    }
    /// <summary>
    /// Adds or subtracts 360 once, so 400 becomes 40 but 800 becomes 440.
    /// </summary>
    float clampAngles(float val)
    {
        if (val > 360)
        {
            val -= 360;
        }
        if (val < -360)
        {
            val += 360;
        }
        return val;
    }

    /// <summary>
    /// Yaw comes from the horizontal drag since the touch began, divided by 10 and clamped to plus
    /// or minus limitOnDirection; a 300 pixel drag gives 30, clamped to 20.
    /// </summary>
    void OnDriverModeTouch(TouchPhase _phase, Vector3 _touchPos)
    {
        if (_phase == TouchPhase.Began)
        {
            rotationOffSet = Vector3.zero;
            _startTouchPoint = _touchPos;
        }
        else if (_phase == TouchPhase.Ended || _phase == TouchPhase.Canceled)
        {
            rotationOffSet = Vector3.zero;
            _startTouchPoint = Vector3.zero;
            _currentTouchPoint = Vector3.zero;
        }
        else if (_phase == TouchPhase.Moved)
        {

            // Moves outside the band are ignored, which leaves the last offset in place.
            if (_touchPos.x < XTouchSwipeLowerLimit || _touchPos.x > XTouchSwipeHighrLimit || _touchPos.y < YTouchSwipeLowerLimit || _touchPos.y > YTouchSwipeHigherLimit)
            {
                return;
            }
            _currentTouchPoint = _touchPos;
            rotationOffSet = (_currentTouchPoint - _startTouchPoint);
            rotationOffSet.x = rotationOffSet.x / 10;
            rotationOffSet.y = (Mathf.Clamp(rotationOffSet.x, -limitOnDirection, limitOnDirection));


        }

    }
    Vector3 _startTouchPoint = Vector3.zero;
    Vector3 _currentTouchPoint = Vector3.zero;
    float limitOnDirection = 20.0f;
    void UpdateCameraPositionOnLateUpdateForDriverView()
    {
        if (!target)
            return;

        if (!islevelFial)
        {

            // Calculate the current rotation angles
            float wantedRotationAngle = target.eulerAngles.y - rotationOffSet.y;
            // Only currentRotationAngle goes into the rotation below, so the camera's offset
            // follows the target's yaw alone.
            float wantedRotationAngle2 = target.eulerAngles.x + rotationOffSet.x;


            // Height is relative to the target, so the camera rises and falls with it.
            float wantedHeight = target.position.y + height;
            _newEulerAngles = base.transform.eulerAngles;

            float currentRotationAngle = _newEulerAngles.y;
            float currentRotationAngle2 = _newEulerAngles.x;
            float currentHeight = transform.position.y;

            // Damp the height
            currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
            // Damp the rotation around the y-axis
            currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle,
                                                    rotationDamping * Time.deltaTime);
            currentRotationAngle2 = Mathf.LerpAngle(currentRotationAngle2, wantedRotationAngle2,
                                                    rotationDamping * Time.deltaTime);


            // Convert the angle into a rotation
            Quaternion currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
            // Set the position of the camera on the x-z plane to:
            // distance meters behind the target
            transform.position = target.position;
            // Offsetting along the yaw-only rotation keeps the camera level behind the target
            // whatever its pitch or roll.
            transform.position += currentRotation * new Vector3(0.0f, 0.0f, -distance);
            // Set the height of the camera
            transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

            transform.LookAt(target);
        }
        if (islevelFial) {

			// Orbits about the target's vertical axis at 40 degrees per second, a full turn in 9
			// seconds, keeping the current distance and height.
			this.transform.RotateAround(target.position,Vector3.up,degrees*Time.deltaTime);

			transform.LookAt(target);
		}

    }

    Vector3 _newEulerAngles;
    /// <summary>
    /// Orbit speed in degrees per second for the level-fail view.
    /// </summary>
    private int degrees = 40;

}
