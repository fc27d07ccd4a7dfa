/*
 * Serializable parameterless UnityEvent subclass, so Unity can store and edit it.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
[Serializable]
public class CustomEvents : UnityEvent
{
}
