/*
 * Loads a scene by name through Application.LoadLevel and holds a public dictionary of non-generic
 * stacks keyed by string.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class NavigationManager {
	public void SwitchSceneAndState(string sceneName, GameManager.GameState state) {
		Application.LoadLevel(sceneName);
	}

    public Dictionary<string, Stack> navigationStacks = new Dictionary<string, Stack>();

}
