/*
 * Calls PressDelegate repeatedly while a button is held, speeding up over time. A PRESS schedules
 * the first repeat after timeToRepetitionOfPressed seconds, and each NO_CHANGE event fires it when
 * due. Every timeAcelerationRepetition seconds the interval drops by 0.1 s. For example, with 0.5
 * and 1, repeats come every 0.5 s, then every 0.4 s after one second, then every 0.3 s after two.
 */
using UnityEngine;
using System;
using Talvania.Utils;

public class InputUtils 
{
	private float delayTime;
	private float timeElapsed;
	private float acelerationRepetition;
	private float timeAceleration;
	private float timeToRepetitionOfPressed;
	private float timeAcelerationRepetition = 1f;
	public Action PressDelegate {get;set;}

	public void SetUp(UIButtonBase button, float timeToRepetitionOfPressed, float timeAcelerationRepetition)
	{
		this.timeToRepetitionOfPressed = timeToRepetitionOfPressed; 
		this.timeAcelerationRepetition = timeAcelerationRepetition;
		// SetUp must run before any repetition can happen, since it is what hooks the handler to
		// the button.
		button.AddInputDelegate(KeepButtonPress);
	}

	private void KeepButtonPress(ref POINTER_INFO ptr)
	{
		if(ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS)
		{
			delayTime = timeToRepetitionOfPressed;
			timeElapsed = Time.time + timeToRepetitionOfPressed;
			timeAceleration = Time.time + timeAcelerationRepetition;
			acelerationRepetition = 0;

		}
		else if(ptr.evt == POINTER_INFO.INPUT_EVENT.NO_CHANGE && ptr.evt != POINTER_INFO.INPUT_EVENT.MOVE_OFF)
		{
			if(timeAceleration - Time.time <=0 && timeToRepetitionOfPressed-acelerationRepetition >= 0.1f)
			{
				acelerationRepetition += 0.1f;

				delayTime =  timeToRepetitionOfPressed-acelerationRepetition;
				timeAceleration = Time.time + timeAcelerationRepetition;
			}
			
			if(timeElapsed - Time.time <= 0)
			{
				if(PressDelegate != null)
					PressDelegate();
				// A shortened delayTime only takes effect from the next scheduled firing, because
				// each firing reschedules with the current delay.
				timeElapsed = Time.time + delayTime;
			}						
		}							
	}		
}
