/*
 * Gives a MonoBehaviour subclass access to the StateMachineEngine on the same GameObject,
 * forwarding state setup, state queries and state changes to it. The engine is looked up once and
 * cached, and its absence raises an exception.
 */
using UnityEngine;
using System;

namespace StateMachine
{
	[RequireComponent(typeof(StateMachineEngine))]
	public class StateMachineBehaviour : MonoBehaviour {
		
		private StateMachineEngine _stateMachine;
		
		public StateMachineEngine stateMachine
		{
			get
			{
				// Cached after the first successful lookup, so later reads skip GetComponent.
				if (_stateMachine == null)
				{
					_stateMachine = GetComponent<StateMachineEngine>();
				}
				
				if(_stateMachine == null)
				{
					throw new Exception("Please make sure StateMachineEngine is also present on any StateMachineBehaviour objects");
				}
				
				return _stateMachine;
			}
		}

        public Enum GetState()
        {
            return stateMachine.GetState();
        }
		
		protected void Initialize<T>()
		{
			stateMachine.Initialize<T>(this);
		}
		
		public void ChangeState(Enum newState)
		{
			stateMachine.ChangeState(newState);
		}
		
	}
}
