using UnityEngine;

/// <summary>
/// Holds the particle effects that menus show and hide.
/// </summary>
public class ParticleManager : Singleton<ParticleManager>
{
    public GameObject LevelCompleted;
}
