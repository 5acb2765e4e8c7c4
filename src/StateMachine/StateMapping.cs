/*
 * Holds one state's enum value and its enter, exit and per-frame update callbacks. Each callback
 * starts as the engine's do-nothing routine, so a state without a handler for a phase still holds
 * a callable delegate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Collections;

namespace StateMachine
{
	public class StateMapping
	{
		public Enum state;
		
		public Func<IEnumerator> Enter = StateMachineEngine.DoNothingCoroutine;
		public Func<IEnumerator> Exit = StateMachineEngine.DoNothingCoroutine;
		public Action Update = StateMachineEngine.DoNothing;
		public Action LateUpdate = StateMachineEngine.DoNothing;
		public Action FixedUpdate = StateMachineEngine.DoNothing;
		
		public StateMapping(Enum state)
		{
			this.state = state;
		}
	}
}
