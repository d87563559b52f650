/*
 * Drives a loading screen. ShowLight activates the light object and sets the Rotate speed to 0.5.
 * ShowFull and HideLight toggle objects. GotoMenu and the Load coroutine each load a scene whose
 * name comes from EncryptManager.decode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rooster;
using UnityEngine;

public class LoadingManager : MonoBase
{
    public GameObject light, full;
    public Rotate rotate;

    private void Start()
    {
    }

    public void ShowLight()
    {
        light.SetActive(true);
        Action();
    }

    public void ShowFull()
    {
        full.SetActive(true);
    }

    public void HideLight()
    {
        light.SetActive(false);
    }

    public void Action()
    {
        rotate.speed = 0.5f;
    }

    public void GotoMenu()
    {
        Application.LoadLevel(EncryptManager.decode("LgoDWzkWCwkJ"));
    }

    public void OnClickSkip()
    {
        StartCoroutine(EncryptManager.decode("LwAMSg=="));
    }

    private IEnumerator Load()
    {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();
        // Yielding places the scene load at least one frame after the activity indicator is
        // started.
        yield return new WaitForSeconds(0);
        Application.LoadLevel(EncryptManager.decode("LgoDWzkWCwkJ"));
    }
}
