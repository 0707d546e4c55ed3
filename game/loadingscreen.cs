/*
 * Loads the level given by @global.LoadingLevel on the first OnGUI pass; loadingStarted stops
 * later GUI passes in the same frame or after from loading it again.
 */
using System;
using UnityEngine;

[Serializable]
public class loadingscreen : MonoBehaviour {

	public virtual void Start() {
		loadingStarted = false;
	}

	public virtual void OnGUI() {
		if(loadingStarted == false) {
			loadingStarted = true;
			Application.LoadLevel(@global.LoadingLevel);
		}
	}

	public virtual void Update() {
	}

	public virtual void Main() {
	}

	public Transform barfg;
	AsyncOperation async;
	bool loadingStarted;
}
