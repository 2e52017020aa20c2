/*
 * Loads the MenuScreen scene whenever this component's object is destroyed.
 */
using System;
using UnityEngine;

[Serializable]
public class gotoScene2 : MonoBehaviour
{
    public virtual void OnDestroy()
    {
        Application.LoadLevel("MenuScreen");
    }
}
