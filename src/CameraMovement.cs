/*
 * Controls the battle camera. For the first 2.5 seconds it eases toward StartPos while input is
 * already read. Each normal frame it smooths CrossPlatformInput axes, then translates and rotates
 * the camera inside a clamped box and records the position as the shake origin. CameraShake
 * switches Update into jittering around that origin until shakeDuration runs out.
 */
using UnityStandardAssets;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public static CameraMovement Instance { get; private set; }

    private float MoveX;
    private float MoveY;
    private float tempMoveX;
    private float tempMoveY;
    private float LookX;
    private float LookY;
    private float tempLookX;
    private float tempLookY;

    public float MoveSpeed = 1;
    public float RotateSpeed = 1;
    public float DampTime = 3;

    public float xMinLimit;
    public float xMaxLimit;
    public float yMinLimit;
    public float yMaxLimit;
    public float zMinLimit;
    public float zMaxLimit;

    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;
    public bool shaketrue;
    public float shakeDuration;

    private Transform Self;

    private bool Initialized;
    public Transform StartPos;

    private Vector3 originalPos;

    // Use this for initialization
    private void Awake()
    {
        // Only the first CameraMovement to wake becomes Instance; later ones keep running but
        // cannot be reached through it.
        if (Instance != null)
        {
            return;
        }
        Instance = this;
    }
    void Start()
    {
        Self = GetComponent<Transform>();
    }

    // Update is called once per frame
    float TimeDelay;
    void Update()
    {
        if (!Initialized)
        {
            if (TimeDelay < 2.5)
            {
                TimeDelay += Time.deltaTime;
                // A lerp factor of 2*deltaTime closes that fraction of the remaining gap each
                // frame (2*0.016, or 3.2%, at 60 fps), so the approach slows near StartPos.
                Self.position = Vector3.Lerp(Self.position, StartPos.position, 2 * Time.deltaTime);
                Self.rotation = Quaternion.Lerp(Self.rotation, StartPos.rotation, 2 * Time.deltaTime);
            }
            else if (TimeDelay >= 2.5)
                Initialized = true;
        }

        if (shaketrue)
        {
            // If shakeDuration is zero, the first shake frame only resets it to 1 and stops, and
            // the next shake then lasts 1/decreaseFactor seconds.
            if (shakeDuration > 0)
            {
                Self.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;
                shakeDuration -= Time.deltaTime * decreaseFactor;
            }
            else
            {
                shakeDuration = 1f;
                Self.localPosition = originalPos;
                shaketrue = false;
            }
        }
        else
        {
            tempMoveX = CrossPlatformInputManager.GetAxis("Vertical 1") * MoveSpeed;
            tempMoveY = CrossPlatformInputManager.GetAxis("Horizontal 1") * MoveSpeed;

            tempLookX = CrossPlatformInputManager.GetAxis("Mouse X") * RotateSpeed;
            tempLookY = CrossPlatformInputManager.GetAxis("Mouse Y") * RotateSpeed;

            MoveX = Mathf.Lerp(MoveX, tempMoveX, DampTime * Time.deltaTime);
            MoveY = Mathf.Lerp(MoveY, tempMoveY, DampTime * Time.deltaTime);

            LookX = Mathf.Lerp(LookX, tempLookX, DampTime * Time.deltaTime);
            LookY = Mathf.Lerp(LookY, tempLookY, DampTime * Time.deltaTime);

            MoveCamera(MoveX, MoveY);
            RotateCamera(LookX, LookY);
            // Saved after each input move, so a shake jitters around the last user-chosen position
            // and returns to it.
            originalPos = Self.localPosition;
        }


    }

    private void MoveCamera(float x, float y)
    {
        Self.Translate(y * Time.deltaTime, 0, x * Time.deltaTime, Space.Self);
        Self.position = new Vector3(Mathf.Clamp(Self.position.x, xMinLimit, xMaxLimit), Mathf.Clamp(Self.position.y, yMinLimit, yMaxLimit), Mathf.Clamp(Self.position.z, zMinLimit, zMaxLimit));
    }

    private void RotateCamera(float x, float y)
    {
        // Yawing around world up and pitching around local right keeps the horizon level.
        Self.Rotate(0, x * Time.deltaTime, 0, Space.World);
        Self.Rotate(-y * Time.deltaTime, 0, 0, Space.Self);
    }
    public void CameraShake()
    {
        shaketrue = true;

    }
}
