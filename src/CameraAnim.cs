/*
 * Turns off the main camera at start, then after 2.3 seconds a coroutine started by name turns off
 * the other camera and re-enables the main one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraAnim : MonoBehaviour
{
    public GameObject MainCamera;
    public GameObject Camera;


    // Use this for initialization
    void Start()
    {
        MainCamera.SetActive(false);
        StartCoroutine("CameraAn", 2.3f);
    }

    IEnumerator CameraAn(float Duration)
    {
        yield return new WaitForSeconds(Duration);
        Camera.SetActive(false);
        MainCamera.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {

    }
}
