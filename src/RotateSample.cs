/*
 * At start, runs one iTween rotation to the inspector angles, using the configured ease type, loop
 * type, delay and duration.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {
		public float x;
		public float y;
		public float z;
    public float Delay;
    public float TimeCompletion;
    public string EaseType;
    public string loopType;


		void Start () {
        iTween.RotateTo(gameObject, iTween.Hash("x", x, "y", y, "z", z,"easeType", EaseType, "loopType", loopType, "delay", Delay, "time", TimeCompletion));


    }

}
