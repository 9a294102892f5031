using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Blinks its own object on and off every half second.
/// </summary>
public class IndicatorScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        StartCoroutine("Blink");
    }

    IEnumerator Blink()
    {
        yield return new WaitForSeconds(0.5f);
        // Once the object goes inactive its coroutines stop, so a plain restart on an inactive
        // object does not bring it back.
        this.gameObject.SetActive(!this.gameObject.activeSelf);
        StartCoroutine("Blink");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
