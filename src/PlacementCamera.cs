/*
 * Moves the placement camera. After DelayMovement seconds it eases toward StartPos for totaltime
 * seconds and then enables input. From then on the Horizontal and Vertical axes pan it along world
 * X and Z inside a clamped box, and Vertical 3 moves it along its own forward direction.
 * Initialized starts true, so nothing moves until the coroutine clears it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityStandardAssets;
using UnityEngine.EventSystems;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.UI;
using UnityEngine;

public class PlacementCamera : MonoBehaviour {

    public float MoveSpeed = 1;
    public float RotateSpeed = 1;
    public float DampTime = 1;

    public float xMinLimit;
    public float xMaxLimit;
    public float yMinLimit;
    public float yMaxLimit;
    public float zMinLimit;
    public float zMaxLimit;

    public Transform StartPos;
    public float totaltime;

    private bool Initialized = true;
    public float DelayMovement = 2;
    public float TimeToReach = 0.75f;
    private float TimeDelay;


    private bool startTransformation;

    private Transform Self;

    private float MoveX;
    private float MoveY;
    private float tempMoveX;
    private float tempMoveY;

    private float ForwardX;
    private float tempForwardX;

    void Start()
    {
        Self = GetComponent<Transform>();
        StartCoroutine(ChangeBoolAfterTime(DelayMovement));
    }

    IEnumerator ChangeBoolAfterTime(float time)
    {
       
        yield return new WaitForSeconds(time);
        Initialized = false;
    }

    void Update()
    {
        if (!Initialized)
        {
            if (TimeDelay < totaltime)
            {
                TimeDelay += Time.deltaTime;
                // TimeToReach is a per-second lerp rate, not a duration: at 0.75 and 60 fps each
                // frame closes about 1.25% of the remaining gap.
                Self.position = Vector3.Lerp(Self.position, StartPos.position, TimeToReach * Time.deltaTime);
                Self.rotation = Quaternion.Lerp(Self.rotation, StartPos.rotation, TimeToReach * Time.deltaTime);
            }
            else if (TimeDelay >= totaltime)
            {
                // Setting Initialized back to true ends the ease for good, and startTransformation
                // hands the camera to input from then on.
                Initialized = true;
                startTransformation = true;
            }
        }

        if (startTransformation)
        {
            tempMoveX = CrossPlatformInputManager.GetAxis("Vertical") * MoveSpeed;
            tempMoveY = CrossPlatformInputManager.GetAxis("Horizontal") * MoveSpeed;

            MoveX = Mathf.Lerp(MoveX, tempMoveX, DampTime * Time.deltaTime);
            MoveY = Mathf.Lerp(MoveY, tempMoveY, DampTime * Time.deltaTime);

            // The smoothed Horizontal value is passed as x and Vertical as y. MoveCamera negates
            // both, so positive Horizontal moves toward -X and positive Vertical moves toward -Z.
            MoveCamera(MoveY, MoveX);


            tempForwardX = CrossPlatformInputManager.GetAxis("Vertical 3") * MoveSpeed;

            ForwardX = Mathf.Lerp(ForwardX, tempForwardX, DampTime * Time.deltaTime);

            MoveForward(ForwardX);
        }
    }

    private void MoveCamera(float x, float y)
    {
        Self.Translate(-x * Time.deltaTime, 0, -y * Time.deltaTime, Space.World);
        Self.position = new Vector3(Mathf.Clamp(Self.position.x, xMinLimit, xMaxLimit), Mathf.Clamp(Self.position.y, yMinLimit, yMaxLimit), Mathf.Clamp(Self.position.z, zMinLimit, zMaxLimit));
    }

    private void MoveForward(float x)
    {
        Self.Translate(0, 0, x * Time.deltaTime, Space.Self);
    }
}
