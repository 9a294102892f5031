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
        InvokeRepeating("Blink", 0.5f, 0.5f);
    }

    void Blink()
    {
        this.gameObject.SetActive(!this.gameObject.activeSelf);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
