/*
 * Binds the PUBeepers singleton as this object's power-up on start, fires its hit once, and shows
 * or hides the renderer with enable state.
 */
using System;
using UnityEngine;

public class PowerUpCollider : BMB {
	public IPowerUp ThisPowerUp {
		get;
		private set;
	}

    public Renderer ThisRen
    {
        get;
        private set;
    }

    protected override void Awake()
    {
        base.Awake();
        ThisRen = renderer;
    }

	private void Start () {
		SetPowerUp<PUBeepers> ();
		OnTriggerEnter ();
	}

	private void SetPowerUp<T> () where T : MonoBehaviour {
		// The as cast gives null when the singleton lacks IPowerUp, so the check below throws.
		ThisPowerUp = BMBSingleton<T>.I as IPowerUp;

		if (ThisPowerUp == null) {
			throw new InvalidCastException ("SetPowerUp must take an object derived from PowerUp");
		}
    }

    private void OnTriggerEnter () {
		ThisPowerUp.OnHit ();
	}

    protected void OnEnable () {
        renderer.enabled = true;
	}
    protected void OnDisable () {
        renderer.enabled = false;
    }

}
